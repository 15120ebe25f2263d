/*
 * Builds a read-only record of an ARB waveform sync pattern from a response that has already been
 * split into fields. The fields are a mode token, a quoted file name, a group number and a length,
 * in that order.
 */
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Holds the ARB waveform sync pattern information.</summary>
    [TypeConverter(typeof(ArbWaveformSyncPatternInfoTypeConverter))]
    public class ArbWaveformSyncPatternInfo
    {
        #region Constructors

        internal ArbWaveformSyncPatternInfo(string[] values)
        {
            // The switch compares case-sensitively, and the default label sits beside MASTER. Any
            // unrecognised or lower-case token therefore becomes Master instead of throwing.
            switch (values[0])
            {
                case "MASTER":
                default:
                    SyncMode = ArbWaveformSyncMode.Master;
                    break;
                case "INTSLAVE":
                    SyncMode = ArbWaveformSyncMode.IntSlave;
                    break;
                case "EXTSLAVE":
                    SyncMode = ArbWaveformSyncMode.ExtSlave;
                    break;
                case "PAIRMASTER":
                    SyncMode = ArbWaveformSyncMode.PairMaster;
                    break;
                case "PAIRINTSLAVE":
                    SyncMode = ArbWaveformSyncMode.PairIntSlave;
                    break;
            }

            // Trim strips double quotes only from the ends of the name; quotes or spaces inside it
            // stay.
            Filename = values[1].Trim('"');
            // int.Parse throws FormatException on a non-numeric group or length. An array with
            // fewer than four entries throws IndexOutOfRangeException.
            GroupNumber = int.Parse(values[2]);
            Length = int.Parse(values[3]);
        }

        #endregion

        #region Public Properties

        public ArbWaveformSyncMode SyncMode { get; private set; }
        public string Filename { get; private set; }
        public int GroupNumber { get; private set; }
        public int Length { get; private set; }

        #endregion
    }
}
