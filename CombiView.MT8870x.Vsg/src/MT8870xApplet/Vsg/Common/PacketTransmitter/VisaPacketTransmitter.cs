/*
 * Sends SCPI commands over the shared VISA session to set up the instrument's signal generator:
 * initial CW output at minimum level, loading or generating a named ARB waveform, and reading back
 * the frequency and the output port. The methods are static and keep no state of their own; every
 * call goes through VisaMain.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.PacketTransmitter
{
    internal class VisaPacketTransmitter
    {
        public const string InitilLevl = " MIN";

        /// <summary>
        /// Set the initial setting value ponits.
        /// </summary>
        public static void InitSetting()
        {
            // Sends four commands in order: normal mode, level MIN, output on, and CW baseband.
            VisaMain.Write(
                ":SOUR:GPRF:GEN:MODE NORMAL",
                ":SOUR:GPRF:GEN:RFS:LEV  MIN",
                ":SOUR:GPRF:GEN:STAT ON",
                ":SOUR:GPRF:GEN:BBM CW");
        }

        public static void LoadZeroWaveform(double sampleRateHz, double point, string zeroWaveform)
        {
            VisaMain.Write(":SOUR:GPRF:GEN:MODE NORMAL");

            string s = string.Format(":SOURce:GPRF:GENerator:ARB:FILE:LOAD? '{0}'", zeroWaveform);
            // The returned code selects the next step; 1 loads the named file, 3 generates it from
            // the sample rate and point count, codes 2 and 4 to 8 show a message, and 0 or any
            // other code does nothing more.
            int errorcode = VisaMain.QueryInt(s);

            switch (errorcode)
            {
                case 0:
                    break;

                case 1:
                    s = string.Format(":SOUR:GPRF:GEN:ARB:FILE:LOAD '{0}';*wai", zeroWaveform);
                    VisaMain.Write(s);
                    break;

                case 2:
                    {
                        string msg = string.Format("Licence is not found.[{0}]", zeroWaveform);
                        InfoMsgBox.Show(msg);
                    }
                    break;

                case 3:
                    // For example, 160000000 Hz and 1000 points give "...ZVSP
                    // 'name',160000000HZ,1000;*wai".
                    s = string.Format(":SOUR:GPRF:GEN:ARB:WAV:GEN:ZVSP '{0}',{1}HZ,{2};*wai", zeroWaveform, sampleRateHz, point);
                    VisaMain.Write(s);
                    break;

                case 4:
                case 5:
                    InfoMsgBox.Show("[ARB memory] is full.");
                    break;

                case 6:
                    InfoMsgBox.Show("waveform error.");
                    break;

                case 7:
                case 8:
                    InfoMsgBox.Show("[ARB memory] manager is busy.");
                    break;
            }
        }

        public static double GetFrequency()
        {
            return VisaMain.QueryDouble(":SOURce:GPRF:GENerator:RFSettings:FREQuency?");
        }

        public static int GetOutputPort()
        {
            // A reply such as "PORT1,PORT3" splits into two tokens; the second, with its first
            // four characters removed, gives "3", which ExString.ToInt converts. Any reply without
            // exactly two tokens gives 2, and a second token shorter than four characters makes
            // Substring throw.
            string[] token = VisaMain.Query(":ROUTe:PORT:CONNect:DIRection?").Split(new char[] { ',' });
            return 2 == token.Length
               ? ExString.ToInt((token[1].Substring(4))) : 2;    //eg. PORT3
        }

    }
}
