/*
 * Builds the LTE panel's setting controls and turns LTE downlink channel numbers into frequencies.
 * _InitPanel creates each combo box and fills it with fixed choices. How many choices some boxes
 * get depends on the application version from checkAplVer and on RESTRICT. It then selects the
 * entry that VisaLte currently reports, while plain values such as channels, levels and RB counts
 * are copied straight from VisaLte. Secondary-carrier (SCC1) values and several other selections
 * are read back only from VER_02_08_37B on, and the method ends by handing the panel to
 * VisaLte.LoadTddItem and applying port settings. DLChToFreq reads no panel state: it maps a
 * downlink channel to its paired uplink channel, both frequencies and FDD or TDD.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte
    : BasePanel
    {
        #region Method Area
        /// <summary>
        /// The version is read once into cVer, so every check below compares against the same
        /// value. Each combo box is created and filled before any Select call runs on it, because a
        /// selection can only be matched against items that are already present.
        /// </summary>
        private void _InitPanel() 
        {
            int cVer = checkAplVer();
            string[] chCodArray = { "RMC", "RMC_UL_CA" };
            ChCoding = Ar2ComboBox.Create("Channel Coding", null);
            ExSpecificAnalysisControl.Fill(ChCoding, chCodArray);
            // Channel coding is read back from VisaLte only on VER_02_08_37B or later. On older
            // versions the box is filled here but no selection is made.
            if (cVer >= VER_02_08_37B)
            {
                ExSpecificAnalysisControl.SelectItemByDisplayText(ChCoding, VisaLte.GetChCoding());
            }
            string[] MeasurementCarrierArray = { "PCC", "SCC1" };
            MeasurementCarrier = Ar2ComboBox.Create("Measurement Carrier", null);
            ExSpecificAnalysisControl.Fill(MeasurementCarrier, MeasurementCarrierArray);
            // Each row pairs the display text with a numeric value. The later
            // SelectItemByDisplayText call matches what GetChannelBandWidth returns against the
            // left column, such as "10MHz", and not against the number.
            object[,] channelBandWidthArray = {
                {"1.4MHz", 7.4},
                {"3MHz", 15.1},
                {"5MHz", 25.17},
                {"10MHz", 40},
                    {"15MHz", 55.01},
                    {"20MHz", 70.03}
                };
            Cbw = Ar2ComboBox.Create("Channel BandWidth(MHz)", null);
            ExSpecificAnalysisControl.Fill(Cbw, channelBandWidthArray);
            ExSpecificAnalysisControl.SelectItemByDisplayText(Cbw, VisaLte.GetChannelBandWidth());
            // The SCC-1 bandwidth uses the same rows as the primary carrier. Its selection is made
            // only inside the version block further down, so before VER_02_08_37B nothing is
            // selected for it here.
            object[,] Cbw_SCC1Array = {
                {"1.4MHz", 7.4},
                {"3MHz", 15.1},
                {"5MHz", 25.17},
                {"10MHz", 40},
                    {"15MHz", 55.01},
                    {"20MHz", 70.03}
                };
            Cbw_SCC1 = Ar2ComboBox.Create("SCC-1 Channel BandWidth(MHz)", null);
            ExSpecificAnalysisControl.Fill(Cbw_SCC1, Cbw_SCC1Array);
            // FrameStructure_SCC1 follows the same pattern: it is filled now and selected only in
            // the version block.
            string[] framestructArray = { "FDD", "TDD" };
            FrameStructure = Ar2ComboBox.Create("Frame Structure", null);
            ExSpecificAnalysisControl.Fill(FrameStructure, framestructArray);
            ExSpecificAnalysisControl.SelectItemByDisplayText(FrameStructure, VisaLte.GetFrameType());
            string[] framestruct_SCC1Array = { "FDD", "TDD" };
            FrameStructure_SCC1 = Ar2ComboBox.Create("SCC-1 Frame Structure", null);
            ExSpecificAnalysisControl.Fill(FrameStructure_SCC1, framestruct_SCC1Array);
            UlRmcConfiguration = Ar2ComboBox.Create("Uplink RMC Configuration", null);
            // AddItems fills the box with items whose display text is the only value, so the
            // string from GetUlRmcConfiguration must read "PUSCH" or "PUCCH" to be matched.
            ExSpecificAnalysisControl.AddItems(UlRmcConfiguration, "PUSCH", "PUCCH");
            ExSpecificAnalysisControl.SelectItemByDisplayText(UlRmcConfiguration, VisaLte.GetUlRmcConfiguration());
            UlRmcModulation = Ar2ComboBox.Create("Uplink RMC Modulation", null);


            // The modulation list grows with the version. Before VER_02_08_37B it holds QPSK and
            // 16QAM. From VER_02_08_37B up to, but not including, VER_02_10_28B it adds 64QAM.
            // From VER_02_10_28B on it also adds 256QAM. The first test has an upper bound, so the
            // else-if that follows only catches the newest versions.
            if (cVer >= VER_02_08_37B && cVer < VER_02_10_28B)
            {
                ExSpecificAnalysisControl.AddItems(UlRmcModulation, "QPSK", "16QAM", "64QAM");
            }
            else if (cVer >= VER_02_10_28B)
            {
                ExSpecificAnalysisControl.AddItems(UlRmcModulation, "QPSK", "16QAM", "64QAM", "256QAM");
            }
            else
            {
                ExSpecificAnalysisControl.AddItems(UlRmcModulation, "QPSK", "16QAM");
            }

            // The selection runs after the version-dependent items exist, so a reported "64QAM"
            // can only be matched on VER_02_08_37B or later.
            ExSpecificAnalysisControl.SelectItemByDisplayText(UlRmcModulation, VisaLte.GetUlRmcModulation());
            UlRmcNumberOfRB = VisaLte.GetUlRmcNumberofRB();
            UlRmcModulation_SCC1 = Ar2ComboBox.Create("SCC-1 Uplink RMC Modulation", null);
            // The SCC-1 modulation uses the same three version tiers as the primary carrier. Its
            // selection waits for the version block further down.
            if (cVer >= VER_02_08_37B && cVer < VER_02_10_28B)
            {
                ExSpecificAnalysisControl.AddItems(UlRmcModulation_SCC1, "QPSK", "16QAM", "64QAM");
            }
            else if (cVer >= VER_02_10_28B)
            {
                ExSpecificAnalysisControl.AddItems(UlRmcModulation_SCC1, "QPSK", "16QAM", "64QAM", "256QAM");
            }
            else
            {
                ExSpecificAnalysisControl.AddItems(UlRmcModulation_SCC1, "QPSK", "16QAM");
            }
            UlRmcStartingRB = VisaLte.GetULRB_START();

            NrbCqi = VisaLte.GetNRBCQI();
            // The symbol position offers the integers 0 to 6. It starts on the first item and is
            // not read back from VisaLte.
            SCFDMASymbolPosition = Ar2ComboBox.CreateIntSelector("SC-FDMA Symbol Position", 0, 6);
            ExSpecificAnalysisControl.SelectFirstItem(SCFDMASymbolPosition);
            LongSpanSearch = VisaLte.GetLongSpanSearch();
            GroupHopping = VisaLte.GetGroupHopping();
            FrequencyErrorRange = Ar2ComboBox.Create("Frequency Error Range", null);
            ExSpecificAnalysisControl.AddItems(FrequencyErrorRange, "NORMAL", "NARROW");
            // Trigger level and timeout also start on their first item rather than on an
            // instrument reading.
            TriggerLevel = TriggerUtil.CreateLevelSelector(null);
            ExSpecificAnalysisControl.SelectFirstItem(TriggerLevel);
            TriggerTimeout = TriggerUtil.CreateTimeoutSelector();
            ExSpecificAnalysisControl.SelectFirstItem(TriggerTimeout);
            DeltaSS = VisaLte.GetDeltaSS();
            UlAdditionalSpectrumEmission = Ar2ComboBox.Create("additional Spectrum Emission", null);
            // All 32 NS_xx values are listed in order as plain display text. The reported value is
            // then matched by that text.
            ExSpecificAnalysisControl.AddItems(UlAdditionalSpectrumEmission, "NS_01", "NS_02", "NS_03", "NS_04", "NS_05", "NS_06", "NS_07", "NS_08", "NS_09", "NS_10", "NS_11", "NS_12", "NS_13", "NS_14", "NS_15", "NS_16", "NS_17", "NS_18", "NS_19", "NS_20", "NS_21", "NS_22", "NS_23", "NS_24", "NS_25", "NS_26", "NS_27", "NS_28", "NS_29", "NS_30", "NS_31", "NS_32");
            ExSpecificAnalysisControl.SelectItemByDisplayText(UlAdditionalSpectrumEmission, VisaLte.GetUlAdditionalSpectrumEmission());
            // RESTRICT is tested before the version, so a restricted build offers AUTO and FIX1
            // whatever cVer is. Otherwise VER_02_08_37B adds FIX1 to On and Off. Each row pairs a
            // display label with the value string.
            if (RESTRICT)
            {
                CyclicShift = Ar2ComboBox.Create("Cyclic Shift", new[,]{
                {"On","ON"}, {"Off", "OFF"}, {"FIX1","FIX1"},{"Auto","AUTO"}
                }, null);
            }
            else if (cVer >= VER_02_08_37B)
            {
                CyclicShift = Ar2ComboBox.Create("Cyclic Shift", new[,]{
                {"On","ON"}, {"Off", "OFF"}, {"FIX1","FIX1"}
                }, null);
            }
            else
            {
                CyclicShift = Ar2ComboBox.Create("Cyclic Shift", new[,]{
                {"On","ON"}, {"Off", "OFF"}
                }, null);
            }
            // Whichever list was built, the first row is "On", so Cyclic Shift always starts on
            // On.
            ExSpecificAnalysisControl.SelectFirstItem(CyclicShift);
            OperationBand = VisaLte.GetOperationBand();
            TestEnvironment = Ar2ComboBox.Create("Test Environment", new[]{
                "NORMAL", "EXTREME"
            }, null);
            ExSpecificAnalysisControl.SelectItemByDisplayText(TestEnvironment, VisaLte.GetTestEnvironment());
            // The leakage frequency rows pair labels with codes. This box is selected later by
            // value (CFR or CCC), unlike most boxes here, and only inside the version block.
            FrequencyInbandLeak = Ar2ComboBox.Create("In-Band Emissions Carrier Leakage Frequency", new string[,]{
                    {"at Carrier Frequency", "CFR"},
                    {"at Each CC Center", "CCC"}
                }, null);
            TemplateInbandLeak = Ar2ComboBox.Create("In-Band Emissions Carrier Leakage Template", new string[,]{
                        {"0dBm", "0DBM"},
                        {"30dBm", "30DBM"},
                        {"40dBm", "40DBM"}
                }, null);
            // The template is matched by its display text such as "30dBm", not by the value
            // "30DBM".
            ExSpecificAnalysisControl.SelectItemByDisplayText(TemplateInbandLeak, VisaLte.GetInBandECarrierLeakageTemp());
            TemplateInbandLeak_SCC1 = Ar2ComboBox.Create("SCC-1 In-Band Emissions Carrier Leakage Template", new string[,]{
                        {"0dBm", "0DBM"},
                        {"30dBm", "30DBM"},
                        {"40dBm", "40DBM"}
                }, null);
            // Freerun is offered only from VER_02_10_28B. This method makes no selection for the
            // trigger source.
            if (cVer >= VER_02_10_28B)
            {
                TriggerSource = Ar2ComboBox.Create("Trigger Source", new[,]{
                {"Power","PWR"},
                {"Frame","FRAME"},
                    {"Freerun","FREERUN"}
                }, null);
            }
            else
            {
                TriggerSource = Ar2ComboBox.Create("Trigger Source", new[,]{
                {"Power","PWR"},
                {"Frame","FRAME"}                
                }, null);
            }
            // The uplink-downlink configuration offers 0 to 6 and starts on its first item.
            UplinkDownlinkConfiguration = Ar2ComboBox.CreateIntSelector("Uplink Downlink Configuration", 0, 6);
            ExSpecificAnalysisControl.SelectFirstItem(UplinkDownlinkConfiguration);
            // The SCC-1 loss table offers 0 to 16. It is selected only in the version block, from
            // an integer turned into text.
            LossTable_SCC1 = Ar2ComboBox.CreateIntSelector("SCC-1 Loss Table", 0, 16);
            UpLinkChannel = VisaLte.GetULChannel();
            DownlinkChannel = VisaLte.GetDLChannel();
            InputLevel = VisaLte.GetInputLevel();
            // The reading is divided by one million, so for example 1950000000 becomes 1950.0.
            Frequency = VisaLte.GetFrequency() / 1000000.0d;
            // All SCC-1 values, and the carrier, error-range, leakage and loss-table selections,
            // are read only on VER_02_08_37B or later. On older versions those fields keep
            // whatever they held before, and the boxes keep no selection made here.
            if (cVer >= VER_02_08_37B)
            {
                ExSpecificAnalysisControl.SelectItemByDisplayText(MeasurementCarrier, VisaLte.GetMeasurementCarrier());
                UpLinkChannel_SCC1 = VisaLte.GetULChannel_SCC1();
                InputLevel_SCC1 = VisaLte.GetInputLevel_SCC1();
                // The SCC-1 frequency uses the same division by one million as the primary
                // frequency.
                Frequency_SCC1 = VisaLte.GetFrequency_SCC1() / 1000000.0d;
                ExSpecificAnalysisControl.SelectItemByDisplayText(Cbw_SCC1, VisaLte.GetChannelBandWidth_SCC1());
                ExSpecificAnalysisControl.SelectItemByDisplayText(FrameStructure_SCC1, VisaLte.GetFrameType_SCC1());
                ExSpecificAnalysisControl.SelectItemByDisplayText(UlRmcModulation_SCC1, VisaLte.GetUlRmcModulation_SCC1());
                UlRmcNumberOfRB_SCC1 = VisaLte.GetUlRmcNumberofRB_SCC1();
                UlRmcStartingRB_SCC1 = VisaLte.GetULRB_START_SCC1();
                ExSpecificAnalysisControl.SelectItemByDisplayText(FrequencyErrorRange, VisaLte.GetFrequencyErrorRange());
                ExSpecificAnalysisControl.SelectItemByDisplayText(TemplateInbandLeak_SCC1, VisaLte.GetInBandECarrierLeakageTemp_SCC1());
                OperationBand_SCC1 = VisaLte.GetOperationBand_SCC1();
                // This is matched by value, so GetInBandECarrierLeakageFreq must return a code
                // such as "CFR" rather than the label.
                ExSpecificAnalysisControl.SelectItemByValue(FrequencyInbandLeak, VisaLte.GetInBandECarrierLeakageFreq());
                // GetLossTable_SCC1 yields a number. ToString turns it into the text the integer
                // selector shows, for example 3 becomes "3".
                ExSpecificAnalysisControl.SelectItemByDisplayText(LossTable_SCC1, VisaLte.GetLossTable_SCC1().ToString());
            }
            // This runs only after every control above has been assigned, since it receives the
            // panel itself.
            VisaLte.LoadTddItem(this);
            // Port settings are applied last, after the measurement controls are in place.
            LoadPortSetting();
        }
        /// <summary>
        /// The action depends on MODEL_NUMBER. Any model not named here leads to no call at all.
        /// </summary>
        private void LoadPortSetting()
        {
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                int osm;
                int Opt;
                string RfOutLosstable;
                VisaLte.GetPort(out osm, out Opt, out RfOutLosstable);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                int osm;
                int Opt;
                string RfOutLosstable;
                VisaLte.GetPort(out osm, out Opt, out RfOutLosstable);
                // The loss-table name gets a leading comma before it goes to the output-port form,
                // so "ABC" becomes ",ABC". cmd is passed by ref, so the form may change it.
                string cmd = "," + RfOutLosstable;
                SegPort.OutputPortForm.Set_OutputPort(ref cmd);
            }
        }
        /// <summary>
        /// This maps a downlink channel number to its range by testing the ranges in ascending
        /// order. Each range sets a downlink base and start channel. Paired ranges also set the
        /// uplink channel offset, uplink base and uplink start. Both frequencies are then derived
        /// with one shared formula at the end. It returns true when ch falls in a known range and
        /// false otherwise, so callers should check the result before trusting the outputs.
        /// </summary>
        private bool DLChToFreq(int ch, out int Couple_ch, out double chFreq, out double UlchFreq, out string FStructure)
        {
            double fBase = 0.0d;
            double UlfBase = 0.0d;
            int nOffs = 0;
            int UlnOffs = 0;
            // The outputs get defaults first because C# requires every out parameter to be
            // assigned on all paths. Ranges that never set Couple_ch leave it at -1.
            Couple_ch = -1;
            chFreq = 0.0d;
            FStructure = "";
            bool bRv = false;
            if (0 <= ch && ch < 600)
            {
                bRv = true;
                fBase = 2110.0d;
                nOffs = 0;
                // FDD ranges below 9770 pair the uplink channel at downlink + 18000, and the paired
                // ranges from 9770 on at + 17890. For example, ch 300 gives Couple_ch 18300, chFreq
                // 2110 + 0.1*300 = 2140.0, and UlchFreq 1920 + 0.1*(18300 - 18000) = 1950.0.
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1920.0d;
                UlnOffs = 18000;

            }
            else if (600 <= ch && ch < 1200)
            {
                bRv = true;
                fBase = 1930.0d;
                nOffs = 600;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1850.0d;
                UlnOffs = 18600;

            }
            else if (1200 <= ch && ch < 1950)
            {
                bRv = true;
                fBase = 1805.0d;
                nOffs = 1200;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1710.0d;
                UlnOffs = 19200;

            }
            else if (1950 <= ch && ch < 2400)
            {
                bRv = true;
                fBase = 2110.0d;
                nOffs = 1950;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1710.0d;
                UlnOffs = 19950;

            }
            else if (2400 <= ch && ch < 2650)
            {
                bRv = true;
                fBase = 869.0d;
                nOffs = 2400;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 824.0d;
                UlnOffs = 20400;
            }
            else if (2650 <= ch && ch < 2750)
            {
                bRv = true;
                fBase = 875.0d;
                nOffs = 2650;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 830.0d;
                UlnOffs = 20650;
            }
            else if (2750 <= ch && ch < 3450)
            {
                bRv = true;
                fBase = 2620.0d;
                nOffs = 2750;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 2500.0d;
                UlnOffs = 20750;

            }
            else if (3450 <= ch && ch < 3800)
            {
                bRv = true;
                fBase = 925.0d;
                nOffs = 3450;
                Couple_ch = ch + 18000;
                UlfBase = 880.0d;
                UlnOffs = 21450;
                FStructure = "FDD";
            }
            else if (3800 <= ch && ch < 4150)
            {
                bRv = true;
                fBase = 1844.9d;
                nOffs = 3800;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1749.9d;
                UlnOffs = 21800;

            }
            else if (4150 <= ch && ch < 4750)
            {
                bRv = true;
                fBase = 2110.0d;
                nOffs = 4150;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1710.0d;
                UlnOffs = 22150;

            }
            else if (4750 <= ch && ch < 4950)
            {
                bRv = true;
                fBase = 1475.9d;
                nOffs = 4750;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1427.9d;
                UlnOffs = 22750;

            }
            else if (5010 <= ch && ch < 5180)
            {
                bRv = true;
                fBase = 729.0d;
                nOffs = 5010;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 699.0d;
                UlnOffs = 23010;

            }
            else if (5180 <= ch && ch < 5280)
            {
                // In this range and in 5280 to 5379, 6150 to 6449 and 7700 to 8039, the uplink
                // base is above the downlink base. Here UlchFreq comes out higher than chFreq: ch
                // 5200 gives 746 + 2.0 = 748.0 downlink and 777 + 2.0 = 779.0 uplink.
                bRv = true;
                fBase = 746.0d;
                nOffs = 5180;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 777.0d;
                UlnOffs = 23180;

            }
            else if (5280 <= ch && ch < 5380)
            {
                bRv = true;
                fBase = 758.0d;
                nOffs = 5280;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 788.0d;
                UlnOffs = 23280;

            }
            else if (5730 <= ch && ch < 5850)
            {
                bRv = true;
                fBase = 734.0d;
                nOffs = 5730;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 704.0d;
                UlnOffs = 23730;

            }
            else if (5850 <= ch && ch < 6000)
            {
                bRv = true;
                fBase = 860.0d;
                nOffs = 5850;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 815.0d;
                UlnOffs = 23850;

            }
            else if (6000 <= ch && ch < 6150)
            {
                bRv = true;
                fBase = 875.0d;
                nOffs = 6000;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 830.0d;
                UlnOffs = 24000;

            }
            else if (6150 <= ch && ch < 6450)
            {
                bRv = true;
                fBase = 791.0d;
                nOffs = 6150;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 832.0d;
                UlnOffs = 24150;

            }
            else if (6450 <= ch && ch < 6600)
            {
                bRv = true;
                fBase = 1495.9d;
                nOffs = 6450;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1447.9d;
                UlnOffs = 24450;


            }
            else if (6600 <= ch && ch < 7400)
            {
                bRv = true;
                fBase = 3510.0d;
                nOffs = 6600;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 3410.0d;
                UlnOffs = 24600;

            }
            else if (7500 <= ch && ch < 7700)
            {
                bRv = true;
                fBase = 2180.0d;
                nOffs = 7500;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 2000.0d;
                UlnOffs = 25500;

            }
            else if (7700 <= ch && ch < 8040)
            {
                bRv = true;
                fBase = 1525.0d;
                nOffs = 7700;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1626.5d;
                UlnOffs = 25700;

            }
            else if (8040 <= ch && ch < 8690)
            {
                bRv = true;
                fBase = 1930.0d;
                nOffs = 8040;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 1850.0d;
                UlnOffs = 26040;

            }
            else if (8690 <= ch && ch < 9040)
            {
                bRv = true;
                fBase = 859.0d;
                nOffs = 8690;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 814.0d;
                UlnOffs = 26690;

            }
            else if (9040 <= ch && ch < 9210)
            {
                bRv = true;
                fBase = 852.0d;
                nOffs = 9040;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 807.0d;
                UlnOffs = 27040;

            }
            else if (9210 <= ch && ch < 9660)
            {
                bRv = true;
                fBase = 758.0d;
                nOffs = 9210;
                Couple_ch = ch + 18000;
                FStructure = "FDD";
                UlfBase = 703.0d;
                UlnOffs = 27210;

            }
            else if (9660 <= ch && ch < 9770)
            {
                // This range sets no pairing, so Couple_ch stays -1 and the uplink base and start
                // stay 0. A caller can spot such downlink-only ranges by Couple_ch being -1. The
                // same holds for 9920 to 10359, 67336 to 67535 and the two ranges from 255144 up.
                bRv = true;
                fBase = 717.0d;
                nOffs = 9660;
                FStructure = "FDD";
            }
            else if (9770 <= ch && ch < 9870)
            {
                bRv = true;
                fBase = 2350.0d;
                nOffs = 9770;
                Couple_ch = ch + 17890;
                FStructure = "FDD";
                UlfBase = 2305.0d;
                UlnOffs = 27660;
            }
            else if (9870 <= ch && ch < 9920)
            {
                bRv = true;
                fBase = 462.5d;
                nOffs = 9870;
                Couple_ch = ch + 17890;
                FStructure = "FDD";
                UlfBase = 452.5d;
                UlnOffs = 27760;

            }
            else if (9920 <= ch && ch < 10360)
            {
                bRv = true;
                fBase = 1452.0d;
                nOffs = 9920;
                FStructure = "FDD";
            }
            else if (36000 <= ch && ch < 36200)
            {
                // In TDD ranges the uplink is the same channel. The uplink base and start equal
                // the downlink ones, so UlchFreq equals chFreq. For example, ch 38000 falls in
                // 37750 to 38249 and gives 2570 + 0.1*250 = 2595.0 for both.
                bRv = true;
                fBase = 1900.0d;
                nOffs = 36000;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 1900.0d;
                UlnOffs = 36000;


            }
            else if (36200 <= ch && ch < 36350)
            {
                bRv = true;
                fBase = 2010.0d;
                nOffs = 36200;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 2010.0d;
                UlnOffs = 36200;
            }
            else if (36350 <= ch && ch < 36950)
            {
                bRv = true;
                fBase = 1850.0d;
                nOffs = 36350;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 1850.0d;
                UlnOffs = 36350;

            }
            else if (36950 <= ch && ch < 37550)
            {
                bRv = true;
                fBase = 1930.0d;
                nOffs = 36950;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 1930.0d;
                UlnOffs = 36950;
            }
            else if (37550 <= ch && ch < 37750)
            {
                bRv = true;
                fBase = 1910.0d;
                nOffs = 37550;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 1910.0d;
                UlnOffs = 37550;

            }
            else if (37750 <= ch && ch < 38250)
            {
                bRv = true;
                fBase = 2570.0d;
                nOffs = 37750;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 2570.0d;
                UlnOffs = 37750;

            }
            else if (38250 <= ch && ch < 38650)
            {
                bRv = true;
                fBase = 1880.0d;
                nOffs = 38250;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 1880.0d;
                UlnOffs = 38250;

            }
            else if (38650 <= ch && ch < 39650)
            {
                bRv = true;
                fBase = 2300.0d;
                nOffs = 38650;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 2300.0d;
                UlnOffs = 38650;

            }
            else if (39650 <= ch && ch < 41590)
            {
                bRv = true;
                fBase = 2496.0d;
                nOffs = 39650;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 2496.0d;
                UlnOffs = 39650;

            }
            else if (41590 <= ch && ch < 43590)
            {
                bRv = true;
                fBase = 3400.0d;
                nOffs = 41590;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 3400.0d;
                UlnOffs = 41590;

            }
            else if (43590 <= ch && ch < 45590)
            {
                bRv = true;
                fBase = 3600.0d;
                nOffs = 43590;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 3600.0d;
                UlnOffs = 43590;

            }
            else if (45590 <= ch && ch < 46590)
            {
                bRv = true;
                fBase = 703.0d;
                nOffs = 45590;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 703.0d;
                UlnOffs = 45590;
            }
            else if (46590 <= ch && ch < 46790)
            {
                bRv = true;
                fBase = 1447.0d;
                nOffs = 46590;
                Couple_ch = ch;
                FStructure = "TDD";
                UlfBase = 1447.0d;
                UlnOffs = 46590;


            }
            else if (65536 <= ch && ch < 66436)
            {
                // Channels from 65536 up pair their uplink at downlink + 65536. For example, ch
                // 65636 gives chFreq 2110 + 0.1*100 = 2120.0, Couple_ch 131172 and UlchFreq 1920 +
                // 0.1*(131172 - 131072) = 1930.0.
                bRv = true;
                fBase = 2110.0d;
                nOffs = 65536;
                Couple_ch = ch + 65536;
                FStructure = "FDD";
                UlfBase = 1920.0d;
                UlnOffs = 131072;

            }
            else if (66436 <= ch && ch < 67336)
            {
                bRv = true;
                fBase = 2110.0d;
                nOffs = 66436;
                Couple_ch = ch + 65536;
                FStructure = "FDD";
                UlfBase = 1710.0d;
                UlnOffs = 131972;

            }
            else if (67336 <= ch && ch < 67536)
            {
                bRv = true;
                fBase = 738.0d;
                nOffs = 67336;
                FStructure = "FDD";
            }
            else if (255144 <= ch && ch < 256144)
            {
                // The two top ranges only set a downlink base and FDD, with no uplink pairing.
                bRv = true;
                fBase = 5150.0d;
                nOffs = 255144;
                FStructure = "FDD";
            }
            else if (260894 <= ch && ch < 262144)
            {
                bRv = true;
                fBase = 5725.0d;
                nOffs = 260894;
                FStructure = "FDD";
            }
            else
            {
                // This branch covers negative channels, values at or above 262144, and the gaps
                // between ranges, such as 4950 to 5009, 5380 to 5729, 7400 to 7499 and 10360 to
                // 35999. FStructure stays empty and the result is false.
                bRv = false;
                fBase = 0.0d;
                nOffs = -1;
                Couple_ch = -1;
                chFreq = 0.0d;
                UlfBase = 0.0d;
            }
            // The downlink frequency is the range base plus 0.1 per channel above the range start.
            // For example, ch 1300 lies in 1200 to 1949 and gives 1805 + 0.1*100 = 1815.0.
            chFreq = fBase + 0.1d * (ch - nOffs);
            // In every range that sets Couple_ch, UlnOffs equals nOffs plus the amount added to
            // ch. So this reduces to UlfBase + 0.1*(ch - nOffs): the uplink sits at the same step
            // within its band as the downlink does within its own.
            UlchFreq = UlfBase + 0.1d * (Couple_ch - UlnOffs);
            return bRv;

        }
        #endregion Method Area
    }
}
