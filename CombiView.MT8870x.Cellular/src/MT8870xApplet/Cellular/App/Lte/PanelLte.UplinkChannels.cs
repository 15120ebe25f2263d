/*
 * Converts uplink channel numbers to uplink and downlink frequencies, ranks the instrument
 * application version against fixed thresholds, and builds the LTE panel's segments and
 * fundamental-result sections at setup. ULChToFreq stands alone: a chain of half-open channel
 * ranges picks a start frequency, start channel, paired-channel offset and duplex label, and one
 * linear formula turns them into frequencies. checkAplVer reads ApplicationVersion, and
 * _InitSegments uses its result to choose how the SEM segment loads. The fundamentals initializers
 * file result items into named sections and sub-sections. _FindSection creates a hidden section
 * when none exists, and the SEM initializers rebuild result lists held in fields before
 * registering them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;

#region // fundamental result item objects
using _FundamentalResult_Std = Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.FundamentalResult;
#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte : BasePanel
    {
        /// <summary>
        /// Maps an uplink channel number to its uplink frequency chFreq, paired downlink frequency
        /// DlchFreq, paired channel number Couple_ch and duplex label FStructure ("FDD" or "TDD").
        /// It returns true only when ch lies in one of the listed ranges. Each range supplies
        /// start, startCh, DLstart and the Couple_ch offset, and both frequencies come from one
        /// formula: start plus 0.1 per channel above startCh. Example: ch 18300 gives chFreq 1920 +
        /// 0.1 × 300 = 1950, DlchFreq 2110 + 30 = 2140, Couple_ch 300 and "FDD".
        /// </summary>
        bool ULChToFreq(int ch, out int Couple_ch, out double chFreq, out double DlchFreq, out string FStructure)
        {
            // Every branch of the chain below assigns start and startCh, which C# definite
            // assignment requires before the shared formula reads them.
            double start;
            // DLstart alone is initialized here because the fallback branch never sets it; for an
            // unmatched ch it stays 0.
            double DLstart = 0;
            int startCh;
            // The out parameters get values up front, so FStructure stays empty and Couple_ch
            // stays -1 unless a range overrides them.
            Couple_ch = -1;
            chFreq = 0;
            FStructure = "";
            bool flag = false;
            // Ranges are tested in ascending order and are half-open: the lower bound is included
            // and the upper bound excluded. Each ch therefore matches at most one branch. For
            // example, 18600 belongs to the second range, not the first, and anything below 18000
            // matches none.
            if ((ch >= 18000) && (ch < 18600))
            {
                flag = true;
                start = 1920;
                startCh = 18000;
                // For every FDD range below 27660 the paired channel is ch minus 18000, e.g. ch
                // 19000 gives Couple_ch 1000; startCh changes per range but this offset does not.
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 2110;
            }
            else if ((ch >= 18600) && (ch < 19200))
            {
                flag = true;
                start = 1850;
                startCh = 18600;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 1930;
            }
            else if ((ch >= 19200) && (ch < 19950))
            {
                flag = true;
                start = 1710;
                startCh = 19200;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 1805;
            }
            else if ((ch >= 19950) && (ch < 20400))
            {
                flag = true;
                start = 1710;
                startCh = 19950;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 2110;
            }
            else if ((ch >= 20400) && (ch < 20650))
            {
                flag = true;
                start = 824;
                startCh = 20400;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 869;
            }
            else if ((ch >= 20650) && (ch < 20750))
            {
                flag = true;
                start = 830;
                startCh = 20650;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 875;
            }
            else if ((ch >= 20750) && (ch < 21450))
            {
                flag = true;
                start = 2500;
                startCh = 20750;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 2620;
            }
            else if ((ch >= 21450) && (ch < 21800))
            {
                flag = true;
                start = 880;
                startCh = 21450;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 925;
            }
            else if ((ch >= 21800) && (ch < 22150))
            {
                flag = true;
                start = 1749.9;
                startCh = 21800;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 1844.9;
            }
            else if ((ch >= 22150) && (ch < 22750))
            {
                flag = true;
                start = 1710;
                startCh = 22150;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 2110;
            }
            else if ((ch >= 22750) && (ch < 22950))
            {
                flag = true;
                start = 1427.9;
                startCh = 22750;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 1475.9;
            }
            else if ((ch >= 23010) && (ch < 23180))
            {
                // Channels 22950 to 23009 match no branch, since the previous range ends before
                // 22950 and this one starts at 23010.
                flag = true;
                start = 699;
                startCh = 23010;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 729;
            }
            else if ((ch >= 23180) && (ch < 23280))
            {
                // Here DLstart is below start, as also in the 23280, 24150 and 25700 ranges, so
                // DlchFreq comes out lower than chFreq; the formula makes no assumption about
                // which side is higher.
                flag = true;
                start = 777;
                startCh = 23180;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 746;
            }
            else if ((ch >= 23280) && (ch < 23380))
            {
                flag = true;
                start = 788;
                startCh = 23280;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 758;
            }
            else if ((ch >= 23730) && (ch < 23850))
            {
                // Channels 23380 to 23729 are not covered: the previous range ends before 23380
                // and this one starts at 23730.
                flag = true;
                start = 704;
                startCh = 23730;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 734;
            }
            else if ((ch >= 23850) && (ch < 24000))
            {
                flag = true;
                start = 815;
                startCh = 23850;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 860;
            }
            else if ((ch >= 24000) && (ch < 24150))
            {
                flag = true;
                start = 830;
                startCh = 24000;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 875;
            }
            else if ((ch >= 24150) && (ch < 24450))
            {
                flag = true;
                start = 832;
                startCh = 24150;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 791;
            }
            else if ((ch >= 24450) && (ch < 24600))
            {
                flag = true;
                start = 1447.9;
                startCh = 24450;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 1495.9;
            }
            else if ((ch >= 24600) && (ch < 25400))
            {
                flag = true;
                start = 3410;
                startCh = 24600;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 3510;
            }
            else if ((ch >= 25500) && (ch < 25700))
            {
                // Channels 25400 to 25499 lie between this range and the previous one and are
                // reported as unmatched.
                flag = true;
                start = 2000;
                startCh = 25500;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 2180;
            }
            else if ((ch >= 25700) && (ch < 26040))
            {
                flag = true;
                start = 1626.5;
                startCh = 25700;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 1525;
            }
            else if ((ch >= 26040) && (ch < 26690))
            {
                flag = true;
                start = 1850;
                startCh = 26040;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 1930;
            }
            else if ((ch >= 26690) && (ch < 27040))
            {
                flag = true;
                start = 814;
                startCh = 26690;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 859;
            }
            else if ((ch >= 27040) && (ch < 27210))
            {
                flag = true;
                start = 807;
                startCh = 27040;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 852;
            }                        
            else if ((ch >= 27210) && (ch < 27660))
            {
                flag = true;
                start = 703;
                startCh = 27210;
                Couple_ch = ch - 18000;
                FStructure = "FDD";
                DLstart = 758;
            }
            else if ((ch >= 27660) && (ch < 27760))
            {
                flag = true;
                start = 2305;
                startCh = 27660;
                // In this range and the next the paired channel uses offset 17890 instead of
                // 18000, so ch 27700 gives Couple_ch 9810 and chFreq 2305 + 0.1 × 40 = 2309.
                Couple_ch = ch - 17890;
                FStructure = "FDD";
                DLstart = 2350;
            }
            else if ((ch >= 27760) && (ch < 27810))
            {
                flag = true;
                start = 452.5;
                startCh = 27760;
                Couple_ch = ch - 17890;
                FStructure = "FDD";
                DLstart = 462.5;
            }
            else if ((ch >= 36000) && (ch < 36200))
            {
                // From here through 46789 every range is marked "TDD". Couple_ch is ch itself and
                // DLstart equals start, so DlchFreq always equals chFreq. Channels 27810 to 35999
                // match no branch.
                flag = true;
                start = 1900;
                startCh = 36000;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 1900;
            }
            else if ((ch >= 36200) && (ch < 36350))
            {
                flag = true;
                start = 2010;
                startCh = 36200;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 2010;
            }
            else if ((ch >= 36350) && (ch < 36950))
            {
                flag = true;
                start = 1850;
                startCh = 36350;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 1850;
            }
            else if ((ch >= 36950) && (ch < 37550))
            {
                flag = true;
                start = 1930;
                startCh = 36950;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 1930;
            }
            else if ((ch >= 37550) && (ch < 37750))
            {
                flag = true;
                start = 1910;
                startCh = 37550;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 1910;
            }
            else if ((ch >= 37750) && (ch < 38250))
            {
                flag = true;
                start = 2570;
                startCh = 37750;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 2570;
            }
            else if ((ch >= 38250) && (ch < 38650))
            {
                flag = true;
                start = 1880;
                startCh = 38250;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 1880;
            }
            else if ((ch >= 38650) && (ch < 39650))
            {
                flag = true;
                start = 2300;
                startCh = 38650;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 2300;
            }
            else if ((ch >= 39650) && (ch < 41590))
            {
                flag = true;
                start = 2496;
                startCh = 39650;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 2496;
            }
            else if ((ch >= 41590) && (ch < 43590))
            {
                flag = true;
                start = 3400;
                startCh = 41590;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 3400;
            }
            else if ((ch >= 43590) && (ch < 45590))
            {
                flag = true;
                start = 3600;
                startCh = 43590;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 3600;
            }
            else if ((ch >= 45590) && (ch < 46590))
            {
                flag = true;
                start = 703;
                startCh = 45590;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 703;
            }
            else if ((ch >= 46590) && (ch < 46790))
            {
                flag = true;
                start = 1447;
                startCh = 46590;
                Couple_ch = ch;
                FStructure = "TDD";
                DLstart = 1447;
            }
            else if ((ch >= 131072 + 0 * 0) && (ch < 131072 + 900))
            {
                // The last two ranges start at 131072, leaving 46790 to 131071 unmatched. Their
                // paired channel subtracts 65536, so ch 131172 gives Couple_ch 65636 and chFreq
                // 1920 + 0.1 × 100 = 1930.
                flag = true;
                start = 1920;
                startCh = 131072;
                Couple_ch = ch - 65536;
                FStructure = "FDD";
                DLstart = 2110;
            }
            else if ((ch >= 131072 + 900) && (ch < 131072 + 1600))
            {
                flag = true;
                start = 1710;
                // startCh is 131072 + 900 = 131972, so ch 131972 maps to exactly 1710; channels
                // from 131072 + 1600 = 132672 upward match nothing.
                startCh = 131072 + 900;
                Couple_ch = ch - 65536;
                FStructure = "FDD";
                DLstart = 2110;
            }
            else
            {
                // No range matched, so the method returns false with Couple_ch -1 and FStructure
                // empty; only the returned flag tells whether ch was recognized.
                flag = false;
                start = 0.0;
                startCh = -1;
                Couple_ch = -1;
                chFreq = 0.0;
            }
            // Every range uses the same step of 0.1 per channel above startCh, for uplink and
            // downlink alike. Because the arithmetic is done in double with 0.1, results may carry
            // a tiny binary rounding error, so compare them with a tolerance.
            chFreq = start + 0.1 * (ch - startCh);
            DlchFreq = DLstart + 0.1 * (ch - startCh);
            return flag;
        }

        private string GetAplVersion()
        {
            // Fetches the application version string from VisaLte.GetLTEVersion and passes it back
            // unchanged.
            string retvalue = "";
            retvalue = VisaLte.GetLTEVersion();
            return retvalue;
        }

        /// <summary>
        /// Returns a check version.
        /// </summary>
        public int checkAplVer()
        {
            // The result is one plus the index of the last apllist entry that ApplicationVersion
            // reaches. It is 0 when no entry is reached or ApplicationVersion is empty. With the
            // list in ascending order, this equals the number of thresholds passed.
            int retValue = 0;

            // Thresholds in ascending order, each a dotted number with an optional trailing
            // letter; the loop below depends on that order, because each later entry that is
            // reached overwrites retValue.
            string[] apllist = new string[]{"02.08.37b", "02.10.28b"};

            Version[] aplVers = new Version[apllist.Length];
            string aplVer = "";
            string aplVerch = "";

            // Holds the stripped trailing letters by apllist index. Its fixed length of 2 must
            // match apllist.Length. An entry without a letter leaves its slot null.
            string[] aplVer_char = new string[2];

            for (int i = 0; i < apllist.Length; i++)
            {
                // A trailing letter is split off into aplVer_char and removed, so "02.08.37b"
                // becomes "02.08.37" plus "b"; System.Version cannot parse the letter.
                if(Regex.IsMatch(apllist[i].Substring(apllist[i].Length - 1, 1), @"^[a-zA-Z]+")){
                    aplVer_char[i] = apllist[i].Substring(apllist[i].Length - 1, 1);
                    apllist[i] = apllist[i].Substring(0, apllist[i].Length - 1);
                }

                // Version parses each part as an integer, so leading zeros drop: "02.08.37"
                // compares as 2.8.37, and "02.10.28" ranks above it because 10 > 8.
                aplVers[i] = new Version(apllist[i]);
            }

            if (ApplicationVersion != "")
            {
                // The version under test gets the same suffix split; without a trailing letter
                // aplVerch stays empty and the whole string is parsed.
                if(Regex.IsMatch(ApplicationVersion.Substring(ApplicationVersion.Length - 1, 1), @"^[a-zA-Z]+")){
                    aplVerch = ApplicationVersion.Substring(ApplicationVersion.Length - 1, 1);
                    aplVer = ApplicationVersion.Substring(0, ApplicationVersion.Length - 1);
                }else{
                    aplVer = ApplicationVersion;
                }
                
                // If the remaining text is not a valid dotted version, this constructor throws,
                // and nothing here catches it.
                Version aplver_target = new Version(aplVer);

                // Every threshold is checked with no early exit, so the last one reached decides
                // retValue. Example: "02.09.01" is above 2.8.37, giving 1, but below 2.10.28, so
                // the result stays 1; "02.10.28c" reaches both, giving 2.
                foreach (var _lc in aplVers.Select((value, index) => new { value, index }))
                {
                    if (aplver_target > _lc.value)
                    {
                        retValue = _lc.index + 1;
                    }else if(aplver_target == _lc.value && (aplVerch.CompareTo(aplVer_char[_lc.index]) >= 0))
                    {
                        // Equal numbers fall back to comparing the letters as strings. "02.08.37b"
                        // and "02.08.37c" reach the first threshold, while "02.08.37a" and a bare
                        // "02.08.37" do not, since an empty aplVerch sorts before "b". A null slot
                        // in aplVer_char sorts below any string, so there only the number matters.
                        retValue = _lc.index + 1;
                    }
                }
            }
            return retValue;
        }

        private void _InitSegments()
        {
            // The first two model strings use SegPort00 and the third uses SegPort; any other
            // MODEL_NUMBER gets no port segment at all.
            if(MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if(MODEL_NUMBER == "MU887002A")
            {
                SegPort.LoadInstrumentInfo();
                Add(SegPort);
            }

            SegVsg.LoadInstrumentInfo();
            Add(SegVsg);
            SegAvg.LoadInstrumentInfo();
            Add(SegAvg);

            // checkAplVer reads ApplicationVersion as it stands now, so that value must be set
            // before this runs. At or above VER_02_08_37B, SegSem loads through
            // LoadInstrumentInfo_ULCA; below it, through LoadInstrumentInfo. Either way it is
            // loaded before it is added.
            if(checkAplVer () >= VER_02_08_37B)
            {
                SegSem.LoadInstrumentInfo_ULCA();
            }else
            {
                SegSem.LoadInstrumentInfo();
            }

            Add(SegSem);

            Add(SegMa);
            SegMa.LoadSettings();

            SegObw.LoadInstrumentInfo();
            Add(SegObw);

            // These two segments are created new on each call, unlike the segments held in fields
            // above.
            Add(new SegmentCommonControl());
            Add(new SegmentTestCommand());
        }

        #region Fundamentals

        private void _InitFundamentalsPowerMeasurement()
        {
            
            // Power measurement gets three sub-sections under one section name: the plain one, PCC
            // and SCC-1. ACLR and OBW follow the same three-way pattern, while modulation
            // analysis, in-band emissions and spectrum flatness have only a plain and an SCC-1
            // sub-section.
            AddFundamentalResultsEx("Power Measurement", "Power Measurement", new _FundamentalResult_Std[] {
                _FdmtlPm_TxPower,
            });
            AddFundamentalResultsEx("Power Measurement", "Power Measurement (PCC)", new _FundamentalResult_Std[] {
                _FdmtlPm_TxPower_PCC,
                _FdmtlPm_ChannelPower_PCC,
            });
            AddFundamentalResultsEx("Power Measurement", "Power Measurement (SCC-1)", new _FundamentalResult_Std[] {
                _FdmtlPm_TxPower_SCC1,
                 _FdmtlPm_ChannelPower_SCC1,
            });
        }
        
        private void _InitFundamentalsModulationAnalysis()
        {
            AddFundamentalResultsEx("Modulation Analysis", "Modulation Analysis", new _FundamentalResult_Std[] {
                _FdmtlMa_CarrierFrequency,
                _FdmtlMa_CarrierFrequencyError_ppm,
                _FdmtlMa_CarrierFrequencyError_Hz,
                _FdmtlMa_WorstCarrierFrequencyError_ppm,
                _FdmtlMa_WorstCarrierFrequencyError_Hz,
                _FdmtlMa_EVM,
                _FdmtlMa_ReferenceSignalEVM,
                _FdmtlMa_PeakVectorError,
                _FdmtlMa_PhaseError,
                _FdmtlMa_MagnitudeError,
                _FdmtlMa_Rho,
                _FdmtlMa_CarrierLeakage,
                _FdmtlMa_IQImbalanceDb,
            });
            // The SCC-1 list mirrors the main list item for item, in the same order, 13 items
            // each.
            AddFundamentalResultsEx("Modulation Analysis", "Modulation Analysis (SCC-1)", new _FundamentalResult_Std[] {
                _FdmtlMa_CarrierFrequency_SCC1,
                _FdmtlMa_CarrierFrequencyError_ppm_SCC1,
                _FdmtlMa_CarrierFrequencyError_Hz_SCC1,
                _FdmtlMa_WorstCarrierFrequencyError_ppm_SCC1,
                _FdmtlMa_WorstCarrierFrequencyError_Hz_SCC1,
                _FdmtlMa_EVM_SCC1,
                _FdmtlMa_ReferenceSignalEVM_SCC1,
                _FdmtlMa_PeakVectorError_SCC1,
                _FdmtlMa_PhaseError_SCC1,
                _FdmtlMa_MagnitudeError_SCC1,
                _FdmtlMa_Rho_SCC1,
                _FdmtlMa_CarrierLeakage_SCC1,
                _FdmtlMa_IQImbalanceDb_SCC1,
            });
        }

        private void _InitFundamentalsInbandEmissions()
        {
            // Eight in-band emission items for the main carrier, followed below by their SCC-1
            // counterparts in the same order, each list ending with the judgement item.
            AddFundamentalResultsEx("In-Band Emissions", "In-Band Emissions", new _FundamentalResult_Std[] {
                _FdmtlIme_General,
                _FdmtlIme_IQImage,
                _FdmtlIme_CarrierLeakage,
                _FdmtlIme_LimitWorstGeneral,
                _FdmtlIme_LimitWorstIqImage,
                _FdmtlIme_LimitWorstCarrierLeakage,
                _FdmtlIme_Margin,
                _FdmtlIme_Judgement,
            });
            AddFundamentalResultsEx("In-Band Emissions", "In-Band Emissions (SCC-1)", new _FundamentalResult_Std[] {
                _FdmtlIme_General_SCC1,
                _FdmtlIme_IQImage_SCC1,
                _FdmtlIme_CarrierLeakage_SCC1,
                _FdmtlIme_LimitWorstGeneral_SCC1,
                _FdmtlIme_LimitWorstIqImage_SCC1,
                _FdmtlIme_LimitWorstCarrierLeakage_SCC1,
                _FdmtlIme_Margin_SCC1,
                _FdmtlIme_Judgement_SCC1,
            });
        }

        private void _InitFundamentalsSpectrumFlatness()
        {
            // The main and SCC-1 lists each hold eleven items in matching order, ending with the
            // judgement item.
            AddFundamentalResultsEx("Spectrum Flatness", "Spectrum Flatness", new _FundamentalResult_Std[] {
                _FdmtlSf_SpectrumFlatness3MHzR1P,
                _FdmtlSf_SpectrumFlatness3MHzR1M,
                _FdmtlSf_SpectrumFlatness3MHzWorst,
                _FdmtlSf_SpectrumFlatness3MHzR2P,
                _FdmtlSf_SpectrumFlatness3MHzR2M,
                _FdmtlSf_SpectrumFlatness3MHzLtWorst,
                _FdmtlSf_SpectrumFlatness3MHzRP1,
                _FdmtlSf_SpectrumFlatness3MHzRP2,
                _FdmtlSf_SpectrumFlatnessRP12,
                _FdmtlSf_SpectrumFlatnessRP21,
                _FdmtlSf_Judgement,
            });
            AddFundamentalResultsEx("Spectrum Flatness", "Spectrum Flatness (SCC-1)", new _FundamentalResult_Std[] {
                _FdmtlSf_SpectrumFlatness3MHzR1P_SCC1,
                _FdmtlSf_SpectrumFlatness3MHzR1M_SCC1,
                _FdmtlSf_SpectrumFlatness3MHzWorst_SCC1,
                _FdmtlSf_SpectrumFlatness3MHzR2P_SCC1,
                _FdmtlSf_SpectrumFlatness3MHzR2M_SCC1,
                _FdmtlSf_SpectrumFlatness3MHzLtWorst_SCC1,
                _FdmtlSf_SpectrumFlatness3MHzRP1_SCC1,
                _FdmtlSf_SpectrumFlatness3MHzRP2_SCC1,
                _FdmtlSf_SpectrumFlatnessRP12_SCC1,
                _FdmtlSf_SpectrumFlatnessRP21_SCC1,
                _FdmtlSf_Judgement_SCC1,
            });
        }

        private void _InitFundamentalsACLR()
        {
            // Each of the three ACLR sub-sections lists the same six items in the same order: two
            // E-UTRA items, then four UTRA items.
            AddFundamentalResultsEx("ACLR", "ACLR", new _FundamentalResult_Std[] {
                _FdmtlAcp_E_UTRA_ACLR_LOW,
                _FdmtlAcp_E_UTRA_ACLR_UP,
                _FdmtlAcp_UTRA_ACLR2_LOW,
                _FdmtlAcp_UTRA_ACLR1_LOW,
                _FdmtlAcp_UTRA_ACLR1_UP,
                _FdmtlAcp_UTRA_ACLR2_UP,
            });
            AddFundamentalResultsEx("ACLR", "ACLR (PCC)", new _FundamentalResult_Std[] {
                _FdmtlAcp_E_UTRA_ACLR_LOW_PCC,
                _FdmtlAcp_E_UTRA_ACLR_UP_PCC,
                _FdmtlAcp_UTRA_ACLR2_LOW_PCC,
                _FdmtlAcp_UTRA_ACLR1_LOW_PCC,
                _FdmtlAcp_UTRA_ACLR1_UP_PCC,
                _FdmtlAcp_UTRA_ACLR2_UP_PCC,
            });
            AddFundamentalResultsEx("ACLR", "ACLR (SCC-1)", new _FundamentalResult_Std[] {
                _FdmtlAcp_E_UTRA_ACLR_LOW_SCC1,
                _FdmtlAcp_E_UTRA_ACLR_UP_SCC1,
                _FdmtlAcp_UTRA_ACLR2_LOW_SCC1,
                _FdmtlAcp_UTRA_ACLR1_LOW_SCC1,
                _FdmtlAcp_UTRA_ACLR1_UP_SCC1,
                _FdmtlAcp_UTRA_ACLR2_UP_SCC1,
            });
        }

        private void _InitFundamentalsOBW()
        {
            // Each of the three OBW sub-sections registers occupied bandwidth, upper frequency,
            // lower frequency and center, in that order.
            AddFundamentalResultsEx("OBW", "OBW", new _FundamentalResult_Std[] {
                _FdmtlObw_OccupiedBandwidth,
                _FdmtlObw_UpperFrequency,
                _FdmtlObw_LowerFrequency,
                _FdmtlObw_Center,
            });
            AddFundamentalResultsEx("OBW", "OBW (PCC)", new _FundamentalResult_Std[] {
                _FdmtlObw_OccupiedBandwidth_PCC,
                _FdmtlObw_UpperFrequency_PCC,
                _FdmtlObw_LowerFrequency_PCC,
                _FdmtlObw_Center_PCC,
            });
            AddFundamentalResultsEx("OBW", "OBW (SCC-1)", new _FundamentalResult_Std[] {
                _FdmtlObw_OccupiedBandwidth_SCC1,
                _FdmtlObw_UpperFrequency_SCC1,
                _FdmtlObw_LowerFrequency_SCC1,
                _FdmtlObw_Center_SCC1,
            });
        }

        private T _FindSubSection<T>(String sectionName, String subSectionName)
        {
            // _FindSection creates a missing section instead of returning null, so the dereference
            // below cannot fail. What comes back for a missing sub-section is up to
            // FindSubSection; _AddFundamentalResultsEx treats null as missing.
            var section = this._FindSection(sectionName);
            return section.FindSubSection<T>(subSectionName);
        }

        private void _AddFundamentalResultsEx(String sectionName, string subSectionName, List<SpectrumEmissionMaskMHzResult> results)
        {
            // Finds the named SEM sub-section container, creating it in the named section when the
            // lookup yields null, then appends each item of results in list order. Nothing is
            // removed from the container first.
            SpectrumEmissionMaskResultMHzContainer container
                = this._FindSubSection<SpectrumEmissionMaskResultMHzContainer>(sectionName, subSectionName);
            // A null lookup means no container of this type and name exists yet; the section
            // fetched next is the same one the lookup searched, or the one it just created.
            if (container == null)
            {
                FundamentalSection section = this._FindSection(sectionName);
                container = new SpectrumEmissionMaskResultMHzContainer(subSectionName);
                section.AddContainer(container);
            }
            foreach (var result in results)
            {
                container.Add(result);
            }
        }

        private FundamentalSection _FindSection(string sectionName)
        {
            // Returns the first FundamentalSection in Tests whose Name equals sectionName exactly,
            // or else creates one, adds it to the panel and hides it.
            FundamentalSection section = null;
            foreach (ITestConfiguration test in this.Tests)
            {
                // The type test comes first so the cast below cannot fail; tests of other types
                // that happen to share the name are skipped.
                if (test is FundamentalSection
                    && test.Name.Equals(sectionName))
                {
                    section = (FundamentalSection)test;
                    break;
                }
            }

            // A section created on demand starts with IsVisible false, and because it is now in
            // Tests, a later lookup with the same name finds it instead of creating another.
            if (section == null)
            {
                section = new FundamentalSection(sectionName);
                this.Add(section);
                section.IsVisible = false;
            }

            return section;
        }

        private void _InitFundamentalsSEM2()
        {
            // Builds every sub-section of "Spectrum Emission Mask". This call order is the order
            // in which the sub-sections are added. For main, PCC and SCC-1 in turn, the judgement
            // comes first and its band list second. The three detail lists follow.
            this._InitFundamentalsSEMJudge();
            this._InitFundamentalsSem();
            this._InitFundamentalsSEMJudgePCC();
            this._InitFundamentalsSemPCC();
            this._InitFundamentalsSEMJudgeSCC();
            this._InitFundamentalsSemSCC();
            this._InitFundamentalsSEMDetail();
            this._InitFundamentalsSEMDetailPCC();
            this._InitFundamentalsSEMDetailSCC();
        }

        private void _InitFundamentalsSEMJudge()
        {
            // The single SEM judgement item goes through AddFundamentalResultsEx, not the local
            // _AddFundamentalResultsEx that the band lists use.
            AddFundamentalResultsEx("Spectrum Emission Mask", "Judgement", new _FundamentalResult_Std[] {
                _FdmtlSem_Judgement,
            });
        }

        private void _InitFundamentalsSEMJudgePCC()
        {
            AddFundamentalResultsEx("Spectrum Emission Mask", "Judgement (PCC)", new _FundamentalResult_Std[] {
                _FdmtlSemPCC_Judgement,
            });
        }

        private void _InitFundamentalsSEMJudgeSCC()
        {
            AddFundamentalResultsEx("Spectrum Emission Mask", "Judgement (SCC-1)", new _FundamentalResult_Std[] {
                _FdmtlSemSCC_Judgement,
            });
        }

        private void _InitFundamentalsSem()
        {
            int cnt = 0;
            // The list is rebuilt as 12 entries: F1(Lower) to F6(Lower) at indices 0 to 5, then
            // F1(Upper) to F6(Upper) at 6 to 11. Clear must come first, because the index
            // arithmetic assumes each loop appends to a list that began empty.
            _LteSpectrumEmissionMaskResult.Clear();
            for (cnt = 1; cnt <= 6; cnt++)
            {
                _LteSpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Lower)", cnt)));
                // Each new entry starts with the fixed values 999.99, 999.99 and 99999.999 passed
                // to SetResultsMHz.
                _LteSpectrumEmissionMaskResult[cnt - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            for (cnt = 1; cnt <= 6; cnt++)
            {
                _LteSpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Upper)", cnt)));
                // cnt + 6 - 1 skips past the six lower entries, so cnt 1 writes index 6, the first
                // upper entry.
                _LteSpectrumEmissionMaskResult[cnt + 6 - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask", _LteSpectrumEmissionMaskResult);
        }

        private void _InitFundamentalsSemPCC()
        {
            int cnt = 0;
            // Same layout as the main SEM list, 6 lower then 6 upper, built in the PCC list field
            // and registered under the PCC sub-section.
            _LteSpectrumEmissionMaskPCCResult.Clear();
            for (cnt = 1; cnt <= 6; cnt++)
            {
                _LteSpectrumEmissionMaskPCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Lower)", cnt)));
                _LteSpectrumEmissionMaskPCCResult[cnt - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            for (cnt = 1; cnt <= 6; cnt++)
            {
                _LteSpectrumEmissionMaskPCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Upper)", cnt)));
                _LteSpectrumEmissionMaskPCCResult[cnt + 6 - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask (PCC)", _LteSpectrumEmissionMaskPCCResult);
        }

        private void _InitFundamentalsSemSCC()
        {
            int cnt = 0;
            // Same 12-entry layout again, kept in the SCC field and registered under the SCC-1
            // sub-section.
            _LteSpectrumEmissionMaskSCCResult.Clear();
            for (cnt = 1; cnt <= 6; cnt++)
            {
                _LteSpectrumEmissionMaskSCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Lower)", cnt)));
                _LteSpectrumEmissionMaskSCCResult[cnt - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            for (cnt = 1; cnt <= 6; cnt++)
            {
                _LteSpectrumEmissionMaskSCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Upper)", cnt)));
                _LteSpectrumEmissionMaskSCCResult[cnt + 6 - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask (SCC-1)", _LteSpectrumEmissionMaskSCCResult);
        }

        private void _InitFundamentalsSEMDetail()
        {
            int cnt = 0;
            // The detail list uses maxf 12 per side, 24 entries in all: F1(Lower) to F12(Lower) at
            // 0 to 11, then F1(Upper) to F12(Upper) at 12 to 23.
            int maxf = 12;
            _LteSpectrumEmissionMaskDetailResult.Clear();
            for (cnt = 1; cnt <= 0 + maxf; cnt++)
            {
                _LteSpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Lower)", cnt)));
                _LteSpectrumEmissionMaskDetailResult[cnt - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }

            for (cnt = 1; cnt <= 0 + maxf; cnt++)
            {
                _LteSpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Upper)", cnt)));
                // cnt + maxf - 1 places the upper entries after all lower ones; maxf drives both
                // loop bounds and this offset, so changing it keeps them consistent.
                _LteSpectrumEmissionMaskDetailResult[cnt + maxf - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail", _LteSpectrumEmissionMaskDetailResult);
        }

        private void _InitFundamentalsSEMDetailPCC()
        {
            int cnt = 0;
            // The PCC detail list uses maxf 9, so it holds 18 entries, with the upper ones
            // starting at index 9.
            int maxf = 9;
            _LteSpectrumEmissionMaskDetailPCCResult.Clear();
            for (cnt = 1; cnt <= 0 + maxf; cnt++)
            {
                _LteSpectrumEmissionMaskDetailPCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Lower)", cnt)));
                _LteSpectrumEmissionMaskDetailPCCResult[cnt - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }

            for (cnt = 1; cnt <= 0 + maxf; cnt++)
            {
                _LteSpectrumEmissionMaskDetailPCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Upper)", cnt)));
                _LteSpectrumEmissionMaskDetailPCCResult[cnt + maxf - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail PCC", _LteSpectrumEmissionMaskDetailPCCResult);
        }

        private void _InitFundamentalsSEMDetailSCC()
        {
            int cnt = 0;
            // The SCC detail list matches the PCC one: maxf 9, 18 entries, registered under the
            // SCC-1 detail sub-section.
            int maxf = 9;
            _LteSpectrumEmissionMaskDetailSCCResult.Clear();
            for (cnt = 1; cnt <= 0 + maxf; cnt++)
            {
                _LteSpectrumEmissionMaskDetailSCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Lower)", cnt)));
                _LteSpectrumEmissionMaskDetailSCCResult[cnt - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }

            for (cnt = 1; cnt <= 0 + maxf; cnt++)
            {
                _LteSpectrumEmissionMaskDetailSCCResult.Add(new SpectrumEmissionMaskMHzResult(string.Format("F{0}(Upper)", cnt)));
                _LteSpectrumEmissionMaskDetailSCCResult[cnt + maxf - 1].SetResultsMHz(999.99, 999.99, 99999.999);
            }
            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail (SCC-1)", _LteSpectrumEmissionMaskDetailSCCResult);
        }
        #endregion
    }
}
