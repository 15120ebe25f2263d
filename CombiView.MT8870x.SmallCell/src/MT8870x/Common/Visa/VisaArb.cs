/*
 * Sends SCPI commands for the instrument's ARB waveform generator through VisaMain: loading a
 * waveform package, selecting a pattern, and reading or setting the subsection switch. Names go
 * inside double-quoted arguments after EscapeQuotes doubles any quote in them. LoadWaveform waits
 * for the waveform count to rise after a load. It then records the package in the static
 * PackageName and sets IsUpdate when the package changed; both fields are shared by every caller.
 */
using System;
using System.Linq;
using System.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    internal class VisaArb
    {
        static public string PackageName = "";
        static public bool IsUpdate = true;

        static string EscapeQuotes(string value)
        {
            // Doubles each quote so a name stays one quoted string argument; null stays null.
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// The parameter PackageName hides the static field; the reply goes to Pattern, and Query's
        /// success flag is returned.
        /// </summary>
        static public bool GetPatternName(string PackageName, int GroupNo, out string Pattern)
        {
            return VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:NAME? \"" + EscapeQuotes(PackageName) + "\"," + GroupNo, out Pattern);
        }

        static public string GetSubSectionSwitch()
        {
            bool result = true;
            string subsection = "";
            result= VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch?", out subsection);
            if (result)
            {
                // Only the first comma-separated field of the reply is returned; if the query
                // fails, subsection is returned unsplit.
                string[] subsectionArray = subsection.Split(',');
                if (subsectionArray.Count()>0)
                {
                    subsection = subsectionArray[0];
                }
            }
            return subsection;
        }

        static public bool LoadWaveform(string waveform, MessageWindow pbw)
        {
            int r = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:FILE:LOAD? \"" + EscapeQuotes(waveform) + "\"");
            // A LOAD? reply of 0 returns true with no load and no change to PackageName; 1 loads
            // and waits; any other reply fails.
            switch (r)
            {
                case 0:
                    return true;
                case 1:
                    // Read before the write, so completion shows as the count rising by exactly
                    // one.
                    int wc = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
                    if (!VisaMain.Write(":SOURce:GPRF:GENerator:ARB:FILE:LOAD \"" + EscapeQuotes(waveform) + "\""))
                    {
                        return false;
                    }
                    
                    // 3000 polls with 100 ms sleeps give up after about 300 s.
                    int nwc = 0, wait = 100, maxPolls = 3000;
                    try
                    {
                        // The count is polled every 100 ms. The loop ends when the count
                        // reaches wc + 1, when maxPolls polls have passed, or when a query throws an exception.
                        int polls = 0;
                        while (true)
                        {
                            nwc = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
                            if (wc + 1 == nwc)
                            {
                                break;
                            }
                            if (++polls >= maxPolls)
                            {
                                return false;
                            }
                            Thread.Sleep(wait);
                        }
                    }
                    catch (Exception ex)
                    {
                        VisaMain.IsConnect = false;
                        ErrMsgBox.Show(ex.Message);
                        return false;
                    }
                    // IsUpdate is false only when the same package was loaded last time, e.g.
                    // loading "A" twice in a row.
                    IsUpdate = PackageName == waveform ? false : true;
                    PackageName = waveform;
                    return true;
                     
                default: 
                    return false;
            }
        }

        static public bool SetPattern(string Package, int PatternNo)
        {
            bool cc = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:SELect \"" + EscapeQuotes(Package) + "\"," + PatternNo);
            return cc;
        }

        static public bool SetSubSectionSwitch(string SubsectionSw)
        {
            bool cc = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch " + SubsectionSw );
            return cc;
        }
    }
}
