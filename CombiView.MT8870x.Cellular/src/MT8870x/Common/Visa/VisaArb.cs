/*
 * Static SCPI helpers for the ARB generator: pattern names and selection, the subsection switch,
 * and loading a waveform file. LoadWaveform writes the load command and then polls the waveform
 * count until it rises by one. It records the loaded name in the shared static PackageName and
 * sets IsUpdate when that name changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    internal class VisaArb
    {
        /// <summary>
        /// 波形npbの取得
        /// </summary>
        public static bool GetPatternName(string PackageName, int GroupNo, out string Pattern)
        {
            // The package name is sent in quotes, followed by a comma and the group number. The
            // reply goes to Pattern, and the method returns the query's success flag.
            return VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:NAME? \"" + PackageName + "\"," + GroupNo, out Pattern);
        }

        /// <summary>
        /// 波形のサブセクションスイッチの取得
        /// </summary>
        public static string GetSubSectionSwitch()
        {
            bool bRet = true;
            string strSubsectionSw = "";
            bRet = VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch?", out strSubsectionSw);
            if (bRet)
            {
                string[] arrayData = strSubsectionSw.Split(',');

                if (arrayData.Count() > 0)
                {
                    strSubsectionSw = arrayData[0];
                }
            }

            return strSubsectionSw;
        }


        /// <summary>
        /// A LOAD? reply of 0 returns true without writing anything, and a reply other than 0 or 1
        /// returns false. With 1, the count is read before the load write, so success is measured
        /// as exactly one more waveform. For example, a count of 4 means success once it reads 5.
        /// The pbw argument is not used here.
        /// </summary>
        public static bool LoadWaveform(string waveform, Common.UI.MessageWindow pbw)
        {
            int nCount = 0;
            int nCount1 = 0;

            int count = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:FILE:LOAD?" + " " + "\"" + waveform + "\"");

            switch (count)
            {
                case 0: return true;
                case 1:
                    nCount = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");

                    bool bRet = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:FILE:LOAD" + " " + "\"" + waveform + "\"");
                    if (!bRet)
                    {
                        return false;
                    }

                    nCount1 = 0;
                    // Polls are 100 ms apart, so 3000 polls give up after about 300 seconds.
                    int nTime = 100, nMaxPolls = 3000;

                    try
                    {
                        // This loop exits when the count rises by one, after nMaxPolls polls, or
                        // when a query throws.
                        int nPolls = 0;
                        while (true)
                        {
                            nCount1 = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");

                            if (nCount + 1 == nCount1)
                            {
                                break;
                            }
                            if (++nPolls >= nMaxPolls)
                            {
                                return false;
                            }
                            System.Threading.Thread.Sleep(nTime);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A query that throws marks the connection as lost. BaseSegmentArb checks
                        // that flag after loading and does not show a second error.
                        VisaMain.IsConnect = false;
                        Common.UI.ErrMsgBox.Show(ex.Message);
                        return false; ;
                    }

                    // IsUpdate becomes true only when the loaded name differs from the last one
                    // recorded.
                    IsUpdate = PackageName == waveform ? false : true;
                    PackageName = waveform;
                    return true;
                default: return false;
            }
        }


        /// <summary>
        /// Package 名とPattern番号からPatternを有効にする
        /// </summary>
        public static bool SetPattern(string Package, int PatternNo)
        {
            bool bRet = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:SELect " + "\"" + Package + "\"" + "," + PatternNo);
            return bRet;
        }

        public static bool SetSubSectionSwitch(string SubsectionSw)
        {
            bool bRet = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch " + SubsectionSw);
            return bRet;
        }

        /// <summary>
        /// Shared process-wide by every caller. LoadWaveform changes them only after a successful
        /// load.
        /// </summary>
        public static string PackageName = "";
        public static bool IsUpdate = true;
    }
}
