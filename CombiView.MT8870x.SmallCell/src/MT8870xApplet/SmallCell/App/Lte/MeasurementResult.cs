using System;
using System.Globalization;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
{
    /// <summary>
    /// Contains measurement results. Whether the measurement is performed or not is managed by the above flag and is regarded as invalid if the flag is false.
    /// </summary>
    class MeasurementResult
    {
        /// <summary>
        /// Whether the modulation accuracy measurement is performed or not
        /// </summary>
        public bool Modulation_Analysis_ONOFF = false;
        /// <summary>
        /// Whether the occcupied band measurement is performed or not
        /// </summary>
        public bool OccupiedBandwidth_ONOFF = false;
        /// <summary>
        /// Whether the adjacent leak power measurement is performed or not
        /// </summary>
        public bool ACLR_ONOFF = false;
        /// <summary>
        /// Whether the denial of spurious emission measurement is performed or not
        /// </summary>
        public bool OBUE_ONOFF = false;
        /// <summary>
        /// Average value of frequency error (Hz)
        /// </summary>
        public double Frequency_Error_Hz_ave = 0;
        /// <summary>
        /// Maximum of frequency erro (Hz)
        /// </summary>
        public double Frequency_Error_Hz_max = 0;
        /// <summary>
        /// Average value of frequency error (ppm)
        /// </summary>
        public double Frequency_Error_ppm_ave = 0;
        /// <summary>
        /// Maximum of frequency erro (ppm)
        /// </summary>
        public double Frequency_Error_ppm_max = 0;
        /// <summary>
        /// PDSCH EVM average value
        /// </summary>
        public double PDSCH_EVM_ave = 0;
        /// <summary>
        /// PDSCH EVM maximum value
        /// </summary>
        public double PDSCH_EVM_max = 0;
        /// <summary>
        /// PDSCH QPSK EVM average value
        /// </summary>
        public double PDSCH_QPSK_EVM_ave = 0;
        /// <summary>
        /// PDSCH QPSK EVM maximum value
        /// </summary>
        public double PDSCH_QPSK_EVM_max = 0;
        /// <summary>
        /// PDSCH 16QAM EVM average value
        /// </summary>
        public double PDSCH_16QAM_EVM_ave = 0;
        /// <summary>
        /// PDSCH 16QAM EVM maximum value
        /// </summary>
        public double PDSCH_16QAM_EVM_max = 0;
        /// <summary>
        /// PDSCH 64QAM EVM avaeraget value
        /// </summary>
        public double PDSCH_64QAM_EVM_ave = 0;
        /// <summary>
        /// PDSCH 64QAM EVM maximum value
        /// </summary>
        public double PDSCH_64QAM_EVM_max = 0;
        /// <summary>
        /// Average of transmitted power
        /// </summary>
        public double Tx_Power_dBm_ave = 0;
        /// <summary>
        /// Maximum of transmittd power
        /// </summary>
        public double Tx_Power_dBm_max = 0;
        /// <summary>
        /// Minimum value of transmittd power
        /// </summary>
        public double Tx_Power_dBm_min = 0;
        /// <summary>
        /// Current value of transmittd power
        /// </summary>
        public double Tx_Power_UnSync_dBm_cur;
        /// <summary>
        /// RS Power Average value
        /// </summary>
        public double RS_Power_dBm_ave = 0;
        /// <summary>
        /// RS Power maximum value
        /// </summary>
        public double RS_Power_dBm_max = 0;
        /// <summary>
        /// RS Power minimum value
        /// </summary>
        public double RS_Power_dBm_min = 0;
        /// <summary>
        /// OSTP Power average value
        /// </summary>
        public double OSTPTx_Power_dBm_ave = 0;
        /// <summary>
        /// OSTP power maximum value
        /// </summary>
        public double OSTP_Power_dBm_max = 0;
        /// <summary>
        /// OSTP power minimum value
        /// </summary>
        public double OSTP_Power_dBm_min = 0;

        /// <summary>
        /// Occupied bandwidth (MHz)
        /// </summary>
        public double Occupied_Bandwidth_MHz = 0;
        /// <summary>
        /// Lower 2nd Adjacent channel leakage power
        /// </summary>
        public double ACLR_E_Utra_L2_dB = 0;
        /// <summary>
        /// Lower 1st Adjacent channel leakage power
        /// </summary>
        public double ACLR_E_Utra_L1_dB = 0;
        /// <summary>
        /// Higher 1st Adjacent channel leakage power
        /// </summary>
        public double ACLR_E_Utra_U1_dB = 0;
        /// <summary>
        /// Higher 2nd Adjacent channel leakage power
        /// </summary>
        public double ACLR_E_Utra_U2_dB = 0;
        /// <summary>
        /// Lower 2nd Adjacent channel leakage power ratio
        /// </summary>
        public double ACLR_Utra_L2_dB = 0;
        /// <summary>
        /// Lower 1st Adjacent channel leakage power ratio
        /// </summary>
        public double ACLR_Utra_L1_dB = 0;
        /// <summary>
        /// Higher 1st Adjacent channel leakage power ratio
        /// </summary>
        public double ACLR_Utra_U1_dB = 0;
        /// <summary>
        /// higher 2nd Adjacent channel leakage power ratio
        /// </summary>
        public double ACLR_Utra_U2_dB = 0;

        /// <summary>
        /// OBUE margin value
        /// </summary>
        public double OBUE_Margin_dB = 0;
        /// <summary>
        /// OBUE Peak Absolute Level
        /// </summary>
        public double OBUE_Peak_Abs_Level_dBm = 0;
        /// <summary>
        /// OBUE peak frequency （MHz）
        /// </summary>
        public double OBUE_Peak_Frequency_MHz = 0;
        /// <summary>
        /// OBUE judgement
        /// </summary>
        public string OBUE_Pass_Fail = "-";

        /// <summary>
        /// NS_01/Region 0 lower side margin ratio
        /// </summary>
        public double OBUE_R0_L_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 0 lower side peak absolute level
        /// </summary>
        public double OBUE_R0_L_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 0 lower side peak frequency
        /// </summary>
        public double OBUE_R0_L_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 0 lower side judgement resut
        /// </summary>
        public string OBUE_R0_L_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 0 higher side margin value
        /// </summary>
        public double OBUE_R0_U_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 0 higher side peak absolute level
        /// </summary>
        public double OBUE_R0_U_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 0 higher side peak frequency
        /// </summary>
        public double OBUE_R0_U_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 0 higher side judgment resut
        /// </summary>
        public string OBUE_R0_U_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 1 lower side margin value
        /// </summary>
        public double OBUE_R1_L_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 1 lower side peak absolute level
        /// </summary>
        public double OBUE_R1_L_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 1 lower side peak frequency
        /// </summary>
        public double OBUE_R1_L_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 1 lower side judgment result
        /// </summary>
        public string OBUE_R1_L_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 1 higher side margin value
        /// </summary>
        public double OBUE_R1_U_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 1 higher side peak absolute level
        /// </summary>
        public double OBUE_R1_U_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 1 higher side peak frequency
        /// </summary>
        public double OBUE_R1_U_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 1 higher side judgment result
        /// </summary>
        public string OBUE_R1_U_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 2 lower side margin value
        /// </summary>
        public double OBUE_R2_L_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 2 lower side peak absolute level
        /// </summary>
        public double OBUE_R2_L_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 2 lower side peak frequency
        /// </summary>
        public double OBUE_R2_L_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 2 lower side judgment result
        /// </summary>
        public string OBUE_R2_L_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 2 higher side margin value
        /// </summary>
        public double OBUE_R2_U_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 2 higher side peak absolute level
        /// </summary>
        public double OBUE_R2_U_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 2 higher side peak frequency
        /// </summary>
        public double OBUE_R2_U_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 2 higher side judgment result
        /// </summary>
        public string OBUE_R2_U_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 3 lower side margin value
        /// </summary>
        public double OBUE_R3_L_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 3 lower side peak absolute level
        /// </summary>
        public double OBUE_R3_L_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 3 lower side peak frequency
        /// </summary>
        public double OBUE_R3_L_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 3 lower side judgment result
        /// </summary>
        public string OBUE_R3_L_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 3 higher side margin value
        /// </summary>
        public double OBUE_R3_U_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 3 higher side peak absolute level
        /// </summary>
        public double OBUE_R3_U_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 3 higher side peak frequency
        /// </summary>
        public double OBUE_R3_U_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 3 higher side judgment result
        /// </summary>
        public string OBUE_R3_U_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 4 lower side margin value
        /// </summary>
        public double OBUE_R4_L_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 4 lower side peak absolute level
        /// </summary>
        public double OBUE_R4_L_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 4 lower side peak frequency
        /// </summary>
        public double OBUE_R4_L_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 4 lower side judgment result
        /// </summary>
        public string OBUE_R4_L_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 4 higher side margin value
        /// </summary>
        public double OBUE_R4_U_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 4 higher side peak absolute level
        /// </summary>
        public double OBUE_R4_U_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 4 higher side peak frequency
        /// </summary>
        public double OBUE_R4_U_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 4 higher side judgment result
        /// </summary>
        public string OBUE_R4_U_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 5 lower side margin value
        /// </summary>
        public double OBUE_R5_L_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 5 lower side peak absolute level
        /// </summary>
        public double OBUE_R5_L_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 5 lower side peak frequency
        /// </summary>
        public double OBUE_R5_L_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 5 lower side judgment result
        /// </summary>
        public string OBUE_R5_L_Pass_Fail_Norm = "-";
        /// <summary>
        /// NS_01/Region 5 higher side margin value
        /// </summary>
        public double OBUE_R5_U_Mar_Norm_db = 0;
        /// <summary>
        /// NS_01/Region 5 higher side peak absolute level
        /// </summary>
        public double OBUE_R5_U_PeakAbs_Norm_dBm = 0;
        /// <summary>
        /// NS_01/Region 5 higher side peak frequency
        /// </summary>
        public double OBUE_R5_U_PeakFreq_Norm_MHz = 0;
        /// <summary>
        /// NS_01/Region 5 higher side pass or fail judgement result
        /// </summary>
        public string OBUE_R5_U_Pass_Fail_Norm = "-";

        /// <summary>
        /// NS_01/Region 0 lower side margin value
        /// </summary>
        public double OBUE_R0_L_Mar_Addi_db = 0;
        /// <summary>
        /// NS_01/Region 0 lower side peak absolute level value
        /// </summary>
        public double OBUE_R0_L_PeakAbs_Addi_dBm = 0;
        /// <summary>
        /// NS_01/Region 0 lower side peak frequency
        /// </summary>
        public double OBUE_R0_L_PeakFreq_Addi_MHz = 0;
        /// <summary>
        /// NS_01/Region 0 lower side pass or fail judgment resulgt
        /// </summary>
        public string OBUE_R0_L_Pass_Fail_Addi = "-";
        /// <summary>
        /// NS_01/Region 0 higher side margin value
        /// </summary>
        public double OBUE_R0_U_Mar_Addi_db = 0;
        /// <summary>
        /// NS_01/Region 0 high side peak absolute level value
        /// </summary>
        public double OBUE_R0_U_PeakAbs_Addi_dBm = 0;
        /// <summary>
        /// NS_01/Region 0 higher side peak frequency
        /// </summary>
        public double OBUE_R0_U_PeakFreq_Addi_MHz = 0;
        /// <summary>
        /// NS_01/ Region 0 higher judgment result
        /// </summary>
        public string OBUE_R0_U_Pass_Fail_Addi = "-";

        /// <summary>
        /// Response parameter of the all mode measurement mode
        /// </summary>
        public enum eALLMEASResponse
        {
            Modulation_Analysis_ONOFF,
            Frequency_Error_Hz_ave,
            Frequency_Error_Hz_max,
            PDSCH_EVM_ave,
            PDSCH_EVM_max,
            Tx_Power_dBm_ave,
            Tx_Power_dBm_max,
            Tx_Power_dBm_min,
            RS_Power_dBm_ave,
            RS_Power_dBm_max,
            RS_Power_dBm_min,
            OSTPTx_Power_dBm_ave,
            OSTP_Power_dBm_max,
            OSTP_Power_dBm_min,
        }
        /// <summary>
        /// Response parameter of the all mode measurement mode（Band Part）
        /// </summary>
        public enum eALLMEASResponseBand
        {
            OccupiedBandwidth_ONOFF,
            Occupied_Bandwidth_MHz,
            ACLR_E_Utra_L2_dB,
            ACLR_E_Utra_L1_dB,
            ACLR_E_Utra_U1_dB,
            ACLR_E_Utra_U2_dB,
            ACLR_Utra_L2_dB,
            ACLR_Utra_L1_dB,
            ACLR_Utra_U1_dB,
            ACLR_Utra_U2_dB,
            OBUE_Margin_dB,
            OBUE_Peak_Abs_Level_dBm,
            OBUE_Peak_Frequency_MHz,
        }
        /// <summary>
        /// Converts a measurement result to a MeasurementResult class
        /// </summary>
        /// <param name="visaResult1">Response message 1</param>
        /// <param name="visaResult2">Response message 2</param>
        /// <param name="visaResult3">Response message 3</param>
        /// <param name="visaResult4">Response message 4</param>
        /// <param name="BandNo">Band No.(0=Low Band,1=Mid Band, 2=High Band)</param>
        public MeasurementResult(string visaResult1, string visaResult2, string visaResult3, string visaResult4, int BandNo)
        {
            // Both resets run before parsing so that any field not parsed below keeps its zero or
            // "-" default. Neither reset touches Tx_Power_UnSync_dBm_cur, but this constructor
            // always assigns it below.
            Initialize();
            Initialize(BandNo);

            // Double.Parse uses the invariant culture. A non-numeric field throws FormatException,
            // and a short response throws IndexOutOfRangeException. A null response throws at
            // Split before any parsing. In every one of these cases the object is not created.
            int index = 1;

            // Responses of ALL Measuremnt
            string[] resultStr = visaResult1.Split(',');
            // Slot 0 of response 1 is never read. Parsing starts at slot 1 with the frequency
            // error, which matches eALLMEASResponse.Frequency_Error_Hz_ave = 1.
            Frequency_Error_Hz_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);      //1.[Frequency_Error_Hz_ave]
            index++;
            Frequency_Error_Hz_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);      //1.[Frequency_Error_Hz_max]
            index++;
            PDSCH_EVM_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);               //2.[PDSCH_EVM_ave]
            index++;
            PDSCH_EVM_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);               //2.[PDSCH_EVM_max]
            index++;
            // The jump lands on slot 8 (RS_Power_dBm_ave), so slots 5 to 7 are skipped here.
            // Transmitted power is not taken from those slots but from much further down the
            // response. The RS, OSTP, per-modulation EVM and ppm values then follow in order
            // through slot 21.
            index = (int)eALLMEASResponse.RS_Power_dBm_ave;
            RS_Power_dBm_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);            //3.[RS_Power_dBm_ave]
            index++;
            RS_Power_dBm_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);            //3.[RS_Power_dBm_max]
            index++;
            RS_Power_dBm_min = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);            //3.[RS_Power_dBm_min]
            index++;
            OSTPTx_Power_dBm_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);        //3.[OSTT_Power_dBm_ave]
            index++;
            OSTP_Power_dBm_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);          //3.[OSTT_Power_dBm_max]
            index++;
            OSTP_Power_dBm_min = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);          //3.[OSTT_Power_dBm_min]
            index++;
            PDSCH_QPSK_EVM_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);          //4.[QPSK_Av]
            index++;
            PDSCH_QPSK_EVM_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);          //4.[QPSK_Mx]
            index++;
            PDSCH_16QAM_EVM_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);         //4.[16QAM_Av]
            index++;
            PDSCH_16QAM_EVM_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);         //4.[16QAM_Mx]
            index++;
            PDSCH_64QAM_EVM_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);         //4.[64QAM_Av]
            index++;
            PDSCH_64QAM_EVM_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);         //4.[64QAM_Mx]
            index++;
            Frequency_Error_ppm_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);     //7.[Frequency_Error_ppm_ave]
            index++;
            Frequency_Error_ppm_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);     //7.[Frequency_Error_ppm_max]
            index++;

            // Transmitted power sits at a fixed offset from the enum value. Here 5 + 89 = 94, so
            // the average, maximum and minimum come from slots 94, 95 and 96. If the response
            // layout changes, this offset must move with it.
            index = (int)eALLMEASResponse.Tx_Power_dBm_ave + 89;
            Tx_Power_dBm_ave = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);            //5.Average power[Tx_Power_dBm_ave]
            index++;
            Tx_Power_dBm_max = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);            //5.Average power[Tx_Power_dBm_max]
            index++;
            Tx_Power_dBm_min = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);            //5.Average power[Tx_Power_dBm_min]
            index++;

            // The unsynchronised current power comes from slot 5 + 168 = 173. The response must
            // therefore have at least 174 fields, or this read throws IndexOutOfRangeException.
            index = (int)eALLMEASResponse.Tx_Power_dBm_ave + 168;
            Tx_Power_UnSync_dBm_cur = Double.Parse(resultStr[index], CultureInfo.InvariantCulture);     //5.Average power[Tx_Power_UnSync_dBm_cur]

            // Responses of Band Part
            string[] resultStr2 = visaResult2.Split(',');
            // Each band occupies a block of 13 fields after the leading field. Band 0 reads slots
            // 1 to 12, band 1 reads 14 to 25 and band 2 reads 27 to 38. A BandNo outside 0 to 2
            // would point past these blocks.
            index = (BandNo * 13) + 1;
            Occupied_Bandwidth_MHz = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);    //Occupied Bandwidth[OBW_MHz]
            index++;
            ACLR_E_Utra_L2_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);         //ACLR[ACLR_E_Utra_L2]
            index++;
            ACLR_E_Utra_L1_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);         //ACLR[ACLR_E_Utra_L1]
            index++;
            ACLR_E_Utra_U1_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);         //ACLR[ACLR_E_Utra_U1]
            index++;
            ACLR_E_Utra_U2_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);         //ACLR[ACLR_E_Utra_U2]
            index++;
            ACLR_Utra_L2_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);           //ACLR[ACLR_Utra_L2]
            index++;
            ACLR_Utra_L1_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);           //ACLR[ACLR_Utra_L1]
            index++;
            ACLR_Utra_U1_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);           //ACLR[ACLR_Utra_U1]
            index++;
            ACLR_Utra_U2_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);           //ACLR[ACLR_Utra_U2]
            index++;
            OBUE_Margin_dB = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);            //OBUE[OBUE_Margin]
            index++;
            OBUE_Peak_Abs_Level_dBm = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);   //OBUE[OBUE_Peak_Abs_Level]
            index++;
            OBUE_Peak_Frequency_MHz = Double.Parse(resultStr2[index], CultureInfo.InvariantCulture);   //OBUE[OBUE_Peak_Frequency]
            index++;
            // This slot does not depend on BandNo. It is 12 + 13 * 2 + 6 = 44, so response 2 must
            // have at least 45 fields even when band 0 is requested. Trim removes the padding
            // spaces around the judgement text.
            OBUE_Pass_Fail = resultStr2[(int)eALLMEASResponseBand.OBUE_Peak_Frequency_MHz + (13 * 2) + 6].Trim();


            // Responses of OBUE NS_01_	
            string[] resultStr3 = visaResult3.Split(',');

            // Unlike responses 1 and 2, the NS_01 response has no leading field to skip. It is
            // read from slot 0 as six regions (0 to 5). Each region has a lower side and a higher
            // side, and each side has four values: margin, peak level, peak frequency and
            // judgement. That makes 48 fields, slots 0 to 47.
            index = 0;
            OBUE_R0_L_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_L_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_L_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            // Judgement fields are kept as trimmed strings rather than parsed, so any text the
            // instrument sends is stored as it arrives.
            OBUE_R0_L_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;
            OBUE_R0_U_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_U_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_U_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_U_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;

            OBUE_R1_L_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R1_L_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R1_L_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R1_L_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;
            OBUE_R1_U_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R1_U_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R1_U_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R1_U_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;

            OBUE_R2_L_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R2_L_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R2_L_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R2_L_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;
            OBUE_R2_U_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R2_U_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R2_U_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R2_U_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;

            OBUE_R3_L_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R3_L_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;

            OBUE_R3_L_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R3_L_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;
            OBUE_R3_U_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R3_U_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R3_U_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R3_U_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;

            OBUE_R4_L_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R4_L_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R4_L_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R4_L_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;
            OBUE_R4_U_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R4_U_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R4_U_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R4_U_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;

            OBUE_R5_L_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R5_L_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R5_L_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R5_L_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;
            OBUE_R5_U_Mar_Norm_db = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R5_U_PeakAbs_Norm_dBm = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R5_U_PeakFreq_Norm_MHz = Double.Parse(resultStr3[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R5_U_Pass_Fail_Norm = resultStr3[index].Trim();
            index++;

            // Responses of OBUE ADD_01_	
            string[] resultStr4 = visaResult4.Split(',');

            // The additional-requirement response is also read from slot 0. It holds only region
            // 0, lower then higher side, in slots 0 to 7.
            index = 0;
            OBUE_R0_L_Mar_Addi_db = Double.Parse(resultStr4[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_L_PeakAbs_Addi_dBm = Double.Parse(resultStr4[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_L_PeakFreq_Addi_MHz = Double.Parse(resultStr4[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_L_Pass_Fail_Addi = resultStr4[index].Trim();
            index++;
            OBUE_R0_U_Mar_Addi_db = Double.Parse(resultStr4[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_U_PeakAbs_Addi_dBm = Double.Parse(resultStr4[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_U_PeakFreq_Addi_MHz = Double.Parse(resultStr4[index], CultureInfo.InvariantCulture);
            index++;
            OBUE_R0_U_Pass_Fail_Addi = resultStr4[index].Trim();
            index++;

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public MeasurementResult()
        {
            // The parameterless form gives a record holding only the defaults: zeros, "-"
            // judgements and all measurement flags false.
            Initialize();
            Initialize(0);
        }

        /// <summary>
        /// Initializes the modulation analysis and power results
        /// </summary>
        public void Initialize()
        {
            // This reset covers only the modulation and power part. Tx_Power_UnSync_dBm_cur is not
            // in it, so a reused instance keeps its last value.
            Modulation_Analysis_ONOFF = false;
            Frequency_Error_Hz_ave = 0;
            Frequency_Error_Hz_max = 0;
            PDSCH_EVM_ave = 0;
            PDSCH_EVM_max = 0;
            PDSCH_QPSK_EVM_ave = 0;
            PDSCH_QPSK_EVM_max = 0;
            PDSCH_16QAM_EVM_ave = 0;
            PDSCH_16QAM_EVM_max = 0;
            PDSCH_64QAM_EVM_ave = 0;
            PDSCH_64QAM_EVM_max = 0;
            Tx_Power_dBm_ave = 0;
            Tx_Power_dBm_max = 0;
            Tx_Power_dBm_min = 0;
            RS_Power_dBm_ave = 0;
            RS_Power_dBm_max = 0;
            RS_Power_dBm_min = 0;
            OSTPTx_Power_dBm_ave = 0;
            OSTP_Power_dBm_max = 0;
            OSTP_Power_dBm_min = 0;
        }

        /// <summary>
        /// Initializes the band part results
        /// </summary>
        /// <param name="Band"></param>
        public void Initialize(int Band)
        {
            // The three band flags are cleared here. The parsing constructor never sets them, so a
            // record built from responses still has them false.
            OccupiedBandwidth_ONOFF = false;
            ACLR_ONOFF = false;
            OBUE_ONOFF = false;
            Occupied_Bandwidth_MHz = 0;
            ACLR_E_Utra_L2_dB = 0;
            ACLR_E_Utra_L1_dB = 0;
            ACLR_E_Utra_U1_dB = 0;
            ACLR_E_Utra_U2_dB = 0;
            ACLR_Utra_L2_dB = 0;
            ACLR_Utra_L1_dB = 0;
            ACLR_Utra_U1_dB = 0;
            ACLR_Utra_U2_dB = 0;
            OBUE_Pass_Fail = "-";
            OBUE_Margin_dB = 0;
            OBUE_Peak_Abs_Level_dBm = 0;
            OBUE_Peak_Frequency_MHz = 0;
            OBUE_R0_L_Mar_Norm_db = 0;
            OBUE_R0_L_PeakAbs_Norm_dBm = 0;
            OBUE_R0_L_PeakFreq_Norm_MHz = 0;
            OBUE_R0_L_Pass_Fail_Norm = "-";
            OBUE_R0_U_Mar_Norm_db = 0;
            OBUE_R0_U_PeakAbs_Norm_dBm = 0;
            OBUE_R0_U_PeakFreq_Norm_MHz = 0;
            OBUE_R0_U_Pass_Fail_Norm = "-";
            OBUE_R1_L_Mar_Norm_db = 0;
            OBUE_R1_L_PeakAbs_Norm_dBm = 0;
            OBUE_R1_L_PeakFreq_Norm_MHz = 0;
            OBUE_R1_L_Pass_Fail_Norm = "-";
            OBUE_R1_U_Mar_Norm_db = 0;
            OBUE_R1_U_PeakAbs_Norm_dBm = 0;
            OBUE_R1_U_PeakFreq_Norm_MHz = 0;
            OBUE_R1_U_Pass_Fail_Norm = "-";
            OBUE_R2_L_Mar_Norm_db = 0;
            OBUE_R2_L_PeakAbs_Norm_dBm = 0;
            OBUE_R2_L_PeakFreq_Norm_MHz = 0;
            OBUE_R2_L_Pass_Fail_Norm="-";
            OBUE_R2_U_Mar_Norm_db = 0;
            OBUE_R2_U_PeakAbs_Norm_dBm = 0;
            OBUE_R2_U_PeakFreq_Norm_MHz = 0;
            OBUE_R2_U_Pass_Fail_Norm ="-";
            OBUE_R3_L_Mar_Norm_db = 0;
            OBUE_R3_L_PeakAbs_Norm_dBm = 0;
            OBUE_R3_L_PeakFreq_Norm_MHz = 0;
            OBUE_R3_L_Pass_Fail_Norm ="-";
            OBUE_R3_U_Mar_Norm_db = 0;
            OBUE_R3_U_PeakAbs_Norm_dBm = 0;
            OBUE_R3_U_PeakFreq_Norm_MHz = 0;
            OBUE_R3_U_Pass_Fail_Norm ="-";
            OBUE_R4_L_Mar_Norm_db = 0;
            OBUE_R4_L_PeakAbs_Norm_dBm = 0;
            OBUE_R4_L_PeakFreq_Norm_MHz = 0;
            OBUE_R4_L_Pass_Fail_Norm ="-";
            OBUE_R4_U_Mar_Norm_db = 0;
            OBUE_R4_U_PeakAbs_Norm_dBm = 0;
            OBUE_R4_U_PeakFreq_Norm_MHz = 0;
            OBUE_R4_U_Pass_Fail_Norm ="-";
            OBUE_R5_L_Mar_Norm_db = 0;
            OBUE_R5_L_PeakAbs_Norm_dBm = 0;
            OBUE_R5_L_PeakFreq_Norm_MHz = 0;
            OBUE_R5_L_Pass_Fail_Norm ="-";
            OBUE_R5_U_Mar_Norm_db = 0;
            OBUE_R5_U_PeakAbs_Norm_dBm = 0;
            OBUE_R5_U_PeakFreq_Norm_MHz = 0;
            OBUE_R5_U_Pass_Fail_Norm ="-";
            OBUE_R0_L_Mar_Addi_db = 0;
            OBUE_R0_L_PeakAbs_Addi_dBm = 0;
            OBUE_R0_L_PeakFreq_Addi_MHz = 0;
            OBUE_R0_L_Pass_Fail_Addi ="-";
            OBUE_R0_U_Mar_Addi_db = 0;
            OBUE_R0_U_PeakAbs_Addi_dBm = 0;
            OBUE_R0_U_PeakFreq_Addi_MHz = 0;
            OBUE_R0_U_Pass_Fail_Addi ="-";
        }
    }
}
