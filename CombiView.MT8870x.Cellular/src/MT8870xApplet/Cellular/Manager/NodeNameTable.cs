/*
 * Holds the display names of the cellular nodes and of the applet itself as string constants, one
 * per node, in a single class.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel.Composition;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Manager
{
    internal class NodeNameTable
    {
        public const string CDMA2000 = "CDMA2000";
        public const string Evdo = "EV-DO";
        public const string Gsm = "GSM";
        public const string LteFdd = "LTE";
        public const string SpectrumMonitor = "Spectrum Monitor";
        public const string Wcdma = "WCDMA";
        public const string TdScdma = "TD-SCDMA";
        public const string NR = "NR";
        public const string NBiot = "NB-IoT";
        public const string CatM = "Category M";
        public const string Ltev2x = "LTEV2X";
        public const string Applet = "Cellular Applet";
    }
}
