/*
 * Sends SCPI commands for the generator's ARB waveform: reading a pattern name and the subsection
 * switch, selecting a pattern, setting the switch and loading a waveform file. The static
 * PackageName and IsUpdate are shared by all callers; after a load through the polling path,
 * PackageName holds the waveform name and IsUpdate tells whether that name differs from the one
 * before. LoadWaveform first asks for the file's load state and only issues the load and waits
 * when that answer is 1.
 */
using System.Linq;
using System.Threading;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    /// <summary>
    /// ARBに関するVisa管理クラス
    /// </summary>
    internal class VisaArb
    {
        public static string PackageName = "";
        public static bool IsUpdate = true;

        /// <summary>
        /// The PackageName parameter hides the static field, so the caller's value goes into the
        /// quoted command. The result flag comes from Query and the reply goes to Pattern.
        /// </summary>
        public static bool GetPatternName(string PackageName, int GroupNo, out string Pattern)
        {
            return VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:NAME? \"" + PackageName + "\"," + GroupNo, out Pattern);
        }

        /// <summary>
        /// サブセクションスイッチを取得する
        /// </summary>
        public static string GetSubSectionSwitch()
        {
            bool Result = true;
            string Value = "";

            // When the query reports failure the split is skipped and Value is returned as Query
            // left it.
            Result = VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch?", out Value);

            if (Result)
            {
                string[] str = Value.Split(',');
                if (str.Count() > 0)
                {
                    // Only the first comma-separated field of the reply is kept.
                    Value = str[0];
                }
            }
            return Value;
        }

        public static bool LoadWaveform(string waveform, MessageWindow pbw)
        {
            // Fileの取得
            int result = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:FILE:LOAD? \"" + waveform + "\"");
            // A reply of 0 returns true without loading and leaves PackageName and IsUpdate
            // unchanged; any reply other than 0 or 1 returns false.
            switch (result)
            {
                case 0:
                    // 取得完了
                    return true;

                case 1:
                    // 生成中
                    int idx = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
                    if (!VisaMain.Write(":SOURce:GPRF:GENerator:ARB:FILE:LOAD \"" + waveform + "\""))
                    {
                        return false;
                    }

                    int now = 0;
                    // At 100 ms per poll and 3000 polls, the wait lasts about 300 seconds before
                    // giving up with false.
                    int STEP_WAIT = 100, MAX_POLLS = 3000;
                    try
                    {
                        // Polls every STEP_WAIT ms until the count reaches idx + 1, at most
                        // MAX_POLLS times.
                        int polls = 0;
                        while (true)
                        {
                            now = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
                            if (idx + 1 == now)
                            {
                                break;
                            }
                            if (++polls >= MAX_POLLS)
                            {
                                return false;
                            }
                            Thread.Sleep(STEP_WAIT);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure while polling marks the connection as lost and shows the
                        // message before returning false.
                        VisaMain.IsConnect = false;
                        ErrMsgBox.Show(ex.Message);
                        return false;
                    }
                    // Loading the same name again sets IsUpdate false; a different name sets it
                    // true and becomes the new PackageName.
                    IsUpdate = PackageName == waveform ? false : true;
                    PackageName = waveform;
                    return true;
            }
            return false;
        }

        public static bool SetPattern(string Package, int PatternNo)
        {
            bool ret = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:SELect \"" + Package + "\"," + PatternNo);
            return ret;
        }

        /// <summary>
        /// サブセクションスイッチを設定する
        /// </summary>
        public static bool SetSubSectionSwitch(string SubsectionSw)
        {
            // The value is appended after a space, unquoted.
            bool ret = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch " + SubsectionSw);
            return ret;
        }
    }
}
