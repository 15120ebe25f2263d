/*
 * Collects the fixed strings of the small-cell applet. Most settings have a pair of constants
 * matched by the rest of their names: the _VISA_ form for instrument commands and replies, and the
 * _DISP_ form for on-screen text. Two dictionaries map display text directly to command tokens,
 * one for channel detection and one for the SEM template type. Some pairs are identical and others
 * differ only in case or spelling, so converting between the two forms needs the matching constant
 * rather than the text itself.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Dictionary of visa command and screen show.
    /// </summary>
    internal static class StringResources
    {
        #region Start frame trigger
        /// <summary>
        /// trigger mode 
        /// </summary>
        public const string TRIGGER_VISA_FREE = "FREE";

        /// <summary>
        /// trigger mode 
        /// </summary>
        public const string TRIGGER_DISP_FREERUN = "Free Run";

        /// <summary>
        /// trigger mode 
        /// </summary>
        public const string TRIGGER_VISA_EXT = "EXT";

        /// <summary>
        /// trigger mode 
        /// </summary>
        public const string TRIGGER_DISP_EXTERNAL = "External";

        /// <summary>
        /// trigger edge 
        /// </summary>
        public const string TRIGGEREDGE_VISA_RISE = "RISE";

        /// <summary>
        /// trigger edge 
        /// </summary>
        public const string TRIGGEREDGE_DISP_RISE = "Rise";

        /// <summary>
        /// trigger edge 
        /// </summary>
        public const string TRIGGEREDGE_VISA_FALL = "FALL";

        /// <summary>
        /// trigger edge 
        /// </summary>
        public const string TRIGGEREDGE_DISP_FALL = "Fall";

        /// <summary>
        /// enable or disable the Trigger of Measurements
        /// </summary>
        public const string TRIGGER_SWITCH_VISA_OFF = "0";

        /// <summary>
        /// enable or disable the Trigger of Measurements
        /// </summary>
        public const string TRIGGER_SWITCH_VISA_ON = "1";



        /// <summary>
        /// select the Trigger Source
        /// </summary>
        public const string TRIGGER_SOURCE_VISA_EXTERNAL = "EXT";

        /// <summary>
        /// select the Trigger Source
        /// </summary>
        public const string TRIGGER_SOURCE_VISA_IMMEDIATEL = "IMM";

        /// <summary>
        /// select the Trigger Source
        /// </summary>
        public const string TRIGGER_SOURCE_DISP_EXTERNAL = "External";

        /// <summary>
        /// select the Trigger Source
        /// </summary>
        public const string TRIGGER_SOURCE_DISP_IMMEDIATEL = "Immediate";
        #endregion

        #region Select the Trigger Slope for External Trigger Source
        /// <summary>
        /// select the Trigger Slope for External Trigger Source
        /// </summary>
        public const string TRIGGER_SLOPE_VISA_POSITIVE = "POS";

        /// <summary>
        /// select the Trigger Slope for External Trigger Source
        /// </summary>
        public const string TRIGGER_SLOPE_VISA_NEGATIVE = "NEG";


        /// <summary>
        /// select the Trigger Slope for External Trigger Source
        /// </summary>
        public const string TRIGGER_SLOPE_DISP_POSITIVE = "Positive";

        /// <summary>
        /// select the Trigger Slope for External Trigger Source
        /// </summary>
        public const string TRIGGER_SLOPE_DISP_NEGATIVE = "Negative"; 
        #endregion

        #region Band and OBUE Standard
        
        /// <summary>
        /// Band and OBUE standard command tokens; each pairs with the BAND_OBUE_STANDARD_DISP_
        /// constant of the same suffix in the next region, e.g. WIDE_A_U1G with "Wide Area BS
        /// Category A &lt;1G".
        /// </summary>
        public const string BAND_OBUE_STANDARD_VISA_WIDE_A_U1G = "WIDE_A_U1G";

        public const string BAND_OBUE_STANDARD_VISA_WIDE_A_O1G_U3G = "WIDE_A_O1G_U3G";
        
        public const string BAND_OBUE_STANDARD_VISA_WIDE_A_O3G = "WIDE_A_O3G";

        public const string BAND_OBUE_STANDARD_VISA_WIDE_B1_U1G = "WIDE_B1_U1G";

        public const string BAND_OBUE_STANDARD_VISA_WIDE_B1_O1G_U3G = "WIDE_B1_O1G_U3G";
        
        public const string BAND_OBUE_STANDARD_VISA_WIDE_B1_O3G = "WIDE_B1_O3G";

        /// <summary>
        /// WIDE_B2 has no frequency split, unlike the Category A and B Option 1 entries, which come
        /// in three ranges each.
        /// </summary>
        public const string BAND_OBUE_STANDARD_VISA_WIDE_B2 = "WIDE_B2";

        /// <summary>
        /// The Local, Home and both Medium entries split at 3G only, into an _U3G (&lt;=3G) and an
        /// _O3G (&gt;3G) form.
        /// </summary>
        public const string BAND_OBUE_STANDARD_VISA_LOCAL_U3G = "LOCAL_U3G";

        public const string BAND_OBUE_STANDARD_VISA_LOCAL_O3G = "LOCAL_O3G";

        public const string BAND_OBUE_STANDARD_VISA_HOME_U3G = "HOME_U3G";

        public const string BAND_OBUE_STANDARD_VISA_HOME_O3G = "HOME_O3G";

        public const string BAND_OBUE_STANDARD_VISA_MEDIUM1_U3G = "MEDIUM1_U3G";

        public const string BAND_OBUE_STANDARD_VISA_MEDIUM1_O3G = "MEDIUM1_O3G";

        public const string BAND_OBUE_STANDARD_VISA_MEDIUM2_U3G = "MEDIUM2_U3G";

        public const string BAND_OBUE_STANDARD_VISA_MEDIUM2_O3G = "MEDIUM2_O3G";
        #endregion

        #region Band and OBUE Standard
        
        /// <summary>
        /// Display texts spell out the category and frequency limits, so none of them equals its
        /// token; a text has to be converted through its pair before it is sent.
        /// </summary>
        public const string BAND_OBUE_STANDARD_DISP_WIDE_A_U1G = "Wide Area BS Category A <1G";

        public const string BAND_OBUE_STANDARD_DISP_WIDE_A_O1G_U3G = "Wide Area BS Category A 1-3G";
        
        public const string BAND_OBUE_STANDARD_DISP_WIDE_A_O3G = "Wide Area BS Category A >3G";

        public const string BAND_OBUE_STANDARD_DISP_WIDE_B1_U1G = "Wide Area BS Category B Option 1 <1G";

        public const string BAND_OBUE_STANDARD_DISP_WIDE_B1_O1G_U3G = "Wide Area BS Category B Option 1 1-3G";
        
        public const string BAND_OBUE_STANDARD_DISP_WIDE_B1_O3G = "Wide Area BS Category B Option 1 >3G";

        public const string BAND_OBUE_STANDARD_DISP_WIDE_B2 = "Wide Area BS Category B Option 2";

        public const string BAND_OBUE_STANDARD_DISP_LOCAL_U3G = "Local Area BS <=3G";

        public const string BAND_OBUE_STANDARD_DISP_LOCAL_O3G = "Local Area BS >3G";

        public const string BAND_OBUE_STANDARD_DISP_HOME_U3G = "Home BS <=3G";

        public const string BAND_OBUE_STANDARD_DISP_HOME_O3G = "Home BS >3G";

        /// <summary>
        /// The two Medium entries differ by power class in the text: MEDIUM1 covers 31 &lt;P
        /// &lt;=38dBm and MEDIUM2 covers P &lt;=31dBm.
        /// </summary>
        public const string BAND_OBUE_STANDARD_DISP_MEDIUM1_U3G = "Medium Range BS <=3G, 31 <P <=38dBm";

        public const string BAND_OBUE_STANDARD_DISP_MEDIUM1_O3G = "Medium Range BS >3G, 31 <P <=38dBm";

        public const string BAND_OBUE_STANDARD_DISP_MEDIUM2_U3G = "Medium Range BS <=3G, P <=31dBm";

        public const string BAND_OBUE_STANDARD_DISP_MEDIUM2_O3G = "Medium Range BS >3G, P <=31dBm";
        #endregion

        #region Carrier Bandwidth

        /// <summary>
        /// Bandwidth tokens and texts are the same strings for 20, 15, 10, 5 and 3.
        /// </summary>
        public const string CC_BANDWIDTH_VISA_20 = "20";

        public const string CC_BANDWIDTH_VISA_15 = "15";

        public const string CC_BANDWIDTH_VISA_10 = "10";

        public const string CC_BANDWIDTH_VISA_5 = "5";

        public const string CC_BANDWIDTH_VISA_3 = "3";

        /// <summary>
        /// Only the smallest bandwidth differs between the forms: the token is "1M4" while the text
        /// is "1.4".
        /// </summary>
        public const string CC_BANDWIDTH_VISA_1_4 = "1M4";


        public const string CC_BANDWIDTH_DISP_20 = "20";

        public const string CC_BANDWIDTH_DISP_15 = "15";

        public const string CC_BANDWIDTH_DISP_10 = "10";

        public const string CC_BANDWIDTH_DISP_5 = "5";

        public const string CC_BANDWIDTH_DISP_3 = "3";

        public const string CC_BANDWIDTH_DISP_1_4 = "1.4";
        #endregion

        #region Test Model

        /// <summary>
        /// Test model tokens use underscores (TM1_1), while the texts use an E-TM prefix and a dot
        /// (E-TM1.1), so the two forms differ for every entry, including OFF against Off.
        /// </summary>
        public const string CC_TEST_MODEL_VISA_OFF = "OFF";

        public const string CC_TEST_MODEL_VISA_TM1_1 = "TM1_1";

        public const string CC_TEST_MODEL_VISA_TM1_2 = "TM1_2";

        public const string CC_TEST_MODEL_VISA_TM2 = "TM2";

        public const string CC_TEST_MODEL_VISA_TM3_1 = "TM3_1";

        public const string CC_TEST_MODEL_VISA_TM3_2 = "TM3_2";

        public const string CC_TEST_MODEL_VISA_TM3_3 = "TM3_3";


        public const string CC_TEST_MODEL_DISP_OFF = "Off";

        public const string CC_TEST_MODEL_DISP_TM1_1 = "E-TM1.1";

        public const string CC_TEST_MODEL_DISP_TM1_2 = "E-TM1.2";

        public const string CC_TEST_MODEL_DISP_TM2 = "E-TM2";

        public const string CC_TEST_MODEL_DISP_TM3_1 = "E-TM3.1";

        public const string CC_TEST_MODEL_DISP_TM3_2 = "E-TM3.2";

        public const string CC_TEST_MODEL_DISP_TM3_3 = "E-TM3.3"; 
        #endregion

        #region Synchrnization Mode

        /// <summary>
        /// Synchronization mode tokens and texts are the same strings, RS and SS.
        /// </summary>
        public const string CC_SYNCHRONIZATION_MODE_VISA_RS = "RS";

        public const string CC_SYNCHRONIZATION_MODE_VISA_SS = "SS";


        public const string CC_SYNCHRONIZATION_MODE_DISP_RS = "RS";

        public const string CC_SYNCHRONIZATION_MODE_DISP_SS = "SS";

        #endregion

        #region Reference Signal Mode

        /// <summary>
        /// Reference signal mode differs only in letter case: CELL/Cell and AUTO/Auto.
        /// </summary>
        public const string CC_REFRENCE_SIGNAL_MODE_VISA_CELL = "CELL";

        public const string CC_REFRENCE_SIGNAL_MODE_VISA_AUTO = "AUTO";


        public const string CC_REFRENCE_SIGNAL_MODE_DISP_CELL = "Cell";

        public const string CC_REFRENCE_SIGNAL_MODE_DISP_AUTO = "Auto";

        #endregion

        #region Reference Signal Antenna Number
        
        /// <summary>
        /// Antenna numbers 1, 2 and 4 are the same in both forms; there is no entry for 3.
        /// </summary>
        public const string CC_REFERENCE_SIGNAL_ANTENNA_NUMBER_VISA_1 = "1";

        public const string CC_REFERENCE_SIGNAL_ANTENNA_NUMBER_VISA_2 = "2";

        public const string CC_REFERENCE_SIGNAL_ANTENNA_NUMBER_VISA_4 = "4";


        public const string CC_REFERENCE_SIGNAL_ANTENNA_NUMBER_DISP_1 = "1";

        public const string CC_REFERENCE_SIGNAL_ANTENNA_NUMBER_DISP_2 = "2";

        public const string CC_REFERENCE_SIGNAL_ANTENNA_NUMBER_DISP_4 = "4";

        #endregion

        #region PDSCH Modulation Scheme

        /// <summary>
        /// For PDSCH modulation, QPSK is identical in both forms. 16QAM and 64QAM are sent as 16Q
        /// and 64Q but shown as 16Qam and 64Qam, and AUTO is shown as Auto.
        /// </summary>
        public const string CC_PDSCH_MODULATION_SCHEME_VISA_QPSK = "QPSK";

        public const string CC_PDSCH_MODULATION_SCHEME_VISA_16QAM = "16Q";

        public const string CC_PDSCH_MODULATION_SCHEME_VISA_64QAM = "64Q";

        public const string CC_PDSCH_MODULATION_SCHEME_VISA_AUTO = "AUTO";


        public const string CC_PDSCH_MODULATION_SCHEME_DISP_QPSK = "QPSK";

        public const string CC_PDSCH_MODULATION_SCHEME_DISP_16QAM = "16Qam";

        public const string CC_PDSCH_MODULATION_SCHEME_DISP_64QAM = "64Qam";

        public const string CC_PDSCH_MODULATION_SCHEME_DISP_AUTO = "Auto";
        #endregion

        #region PBCH Presence

        /// <summary>
        /// PBCH presence tokens and texts are identical and all upper case: OFF, ON, PBCH and SS.
        /// </summary>
        public const string CC_PBCH_PRESENCE_VISA_OFF = "OFF";

        public const string CC_PBCH_PRESENCE_VISA_ON = "ON";

        public const string CC_PBCH_PRESENCE_VISA_PBCH = "PBCH";

        public const string CC_PBCH_PRESENCE_VISA_SS = "SS";


        public const string CC_PBCH_PRESENCE_DISP_OFF = "OFF";

        public const string CC_PBCH_PRESENCE_DISP_ON = "ON";

        public const string CC_PBCH_PRESENCE_DISP_PBCH = "PBCH";

        public const string CC_PBCH_PRESENCE_DISP_SS = "SS";
        #endregion

        #region Band & OBUE Standard Additional

        /// <summary>
        /// Additional band tokens are OFF and the digits 1 to 3, while the texts name band lists,
        /// e.g. token "2" shows as "Band 2,4,10,23,25,35,36,41".
        /// </summary>
        public const string BAND_OBUE_STD_ADDI_VISA_OFF = "OFF";

        public const string BAND_OBUE_STD_ADDI_VISA_1 = "1";

        public const string BAND_OBUE_STD_ADDI_VISA_2 = "2";

        public const string BAND_OBUE_STD_ADDI_VISA_3 = "3";


        public const string BAND_OBUE_STD_ADDI_DISP_OFF = "Off";

        public const string BAND_OBUE_STD_ADDI_DISP_1 = "Band 5";

        public const string BAND_OBUE_STD_ADDI_DISP_2 = "Band 2,4,10,23,25,35,36,41";

        public const string BAND_OBUE_STD_ADDI_DISP_3 = "Band 12,13,14,17"; 
        #endregion

        #region switch

        /// <summary>
        /// The generic switch tokens "0" and "1" have the same values as TRIGGER_SWITCH_VISA_OFF
        /// and TRIGGER_SWITCH_VISA_ON, with Off and On as their texts.
        /// </summary>
        public const string SWITCH_VISA_OFF = "0";

        public const string SWITCH_VISA_ON = "1";


        public const string SWITCH_DISP_OFF = "Off";

        public const string SWITCH_DISP_ON = "On";
        #endregion

        #region PDCCH Mapping

        /// <summary>
        /// PDCCH mapping tokens are upper case (AUTO, FULL, EASY) and their texts are capitalised
        /// (Auto, Full, Easy).
        /// </summary>
        public const string CC_PDCCH_MAPPING_VISA_AUTO = "AUTO";

        public const string CC_PDCCH_MAPPING_VISA_FULL = "FULL";

        public const string CC_PDCCH_MAPPING_VISA_EASY = "EASY";


        public const string CC_PDCCH_MAPPING_DISP_AUTO = "Auto";

        public const string CC_PDCCH_MAPPING_DISP_FULL = "Full";

        public const string CC_PDCCH_MAPPING_DISP_EASY = "Easy";

        #endregion

        #region PDCCH Mapping Format

        /// <summary>
        /// PDCCH mapping format values 0 to 3 are the same digits in both forms.
        /// </summary>
        public const string CC_PDCCH_MAPPING_FORMAT_VISA_0 = "0";

        public const string CC_PDCCH_MAPPING_FORMAT_VISA_1 = "1";

        public const string CC_PDCCH_MAPPING_FORMAT_VISA_2 = "2";

        public const string CC_PDCCH_MAPPING_FORMAT_VISA_3 = "3";


        public const string CC_PDCCH_MAPPING_FORMAT_DISP_0 = "0";

        public const string CC_PDCCH_MAPPING_FORMAT_DISP_1 = "1";

        public const string CC_PDCCH_MAPPING_FORMAT_DISP_2 = "2";

        public const string CC_PDCCH_MAPPING_FORMAT_DISP_3 = "3"; 
        #endregion

        #region PHICH Ng

        /// <summary>
        /// PHICH Ng tokens spell the ratio as R1BY6, R1BY2, R1 and R2, and the texts show the same
        /// values as Ng 1/6, Ng 1/2, Ng 1 and Ng 2.
        /// </summary>
        public const string CC_PHICH_NG_VISA_R1BY6 = "R1BY6";

        public const string CC_PHICH_NG_VISA_R1BY2 = "R1BY2";

        public const string CC_PHICH_NG_VISA_R1 = "R1";

        public const string CC_PHICH_NG_VISA_R2 = "R2";



        public const string CC_PHICH_NG_DISP_R1BY6 = "Ng 1/6";

        public const string CC_PHICH_NG_DISP_R1BY2 = "Ng 1/2";

        public const string CC_PHICH_NG_DISP_R1 = "Ng 1";

        public const string CC_PHICH_NG_DISP_R2 = "Ng 2";
        #endregion

        #region PHICH Duration

        /// <summary>
        /// PHICH duration uses NORM and EXT. EXT is also the value of TRIGGER_VISA_EXT and
        /// TRIGGER_SOURCE_VISA_EXTERNAL, so the same string means different things depending on the
        /// command it goes with.
        /// </summary>
        public const string CC_PHICH_DURATION_VISA_NORMAL = "NORM";

        public const string CC_PHICH_DURATION_VISA_EXTENDED = "EXT";


        public const string CC_PHICH_DURATION_DISP_NORMAL = "Normal";

        public const string CC_PHICH_DURATION_DISP_EXTENDED = "Extended"; 
        #endregion

        #region Test Model Disable

        /// <summary>
        /// Message text and title for the case where the test model is not OFF; unlike most
        /// constants here, they have no token counterpart.
        /// </summary>
        public const string CC_TEST_MODEL_DISABLE_ERRMSG = "Test Model is not OFF";

        public const string CC_TEST_MODEL_DISABLE_TITLE = "CombiView SmallCell";
        #endregion

        #region Result Pass Fail

        /// <summary>
        /// Pass/fail result strings have only a token form: "-" for no measurement, then PASS and
        /// FAIL.
        /// </summary>
        public const string CC_RESULT_PASS_FAIL_VISA_NOMEAS = "-";

        public const string CC_RESULT_PASS_FAIL_VISA_PASS = "PASS";

        public const string CC_RESULT_PASS_FAIL_VISA_FAIL = "FAIL"; 
        #endregion

        #region scrambling code sync

        /// <summary>
        /// For scrambling code sync, AUTO is shown as Auto and USER is shown as User Define.
        /// </summary>
        public const string SCRAMBLINGCODESYNC_VISA_AUTO = "AUTO";

        public const string SCRAMBLINGCODESYNC_DISP_AUTO = "Auto";

        public const string SCRAMBLINGCODESYNC_VISA_USER = "USER";

        public const string SCRAMBLINGCODESYNC_DISP_USERDEFINE = "User Define";
        #endregion

        #region SEM Template Type
        
        /// <summary>
        /// SEM template pairs list the display text first. By power, P&lt;31 dBm pairs with DNLNK,
        /// 31 to 39 dBm with DNLNK3, 39 to 43 dBm with DNLNK2, and &gt;=43 dBm with DNLNK1. The
        /// numbering does not follow the power order, so conversion has to go through the pairs.
        /// </summary>
        public const string SEM_TEMPLATETYPE_DISP_AUTO = "Auto";

        public const string SEM_TEMPLATETYPE_VISA_AUTO = "AUTO";


        public const string SEM_TEMPLATETYPE_DISP_AUTO_ADDITIONAL = "Auto(Additional)";

        public const string SEM_TEMPLATETYPE_VISA_AUTO_ADDITIONAL = "AUTOADD";


        public const string SEM_TEMPLATETYPE_DISP_AUTO_UNDER31 = "P<31 dBm";
        
        public const string SEM_TEMPLATETYPE_VISA_AUTO_UNDER31 = "DNLNK";

        public const string SEM_TEMPLATETYPE_DISP_AUTO_OVER43 = "P>=43 dBm";

        public const string SEM_TEMPLATETYPE_VISA_AUTO_OVER43 = "DNLNK1";

        public const string SEM_TEMPLATETYPE_DISP_AUTO_BET39AND43 = "39 dBm <= P < 43 dBm";

        public const string SEM_TEMPLATETYPE_VISA_AUTO_BET39AND43 = "DNLNK2";

        public const string SEM_TEMPLATETYPE_DISP_AUTO_BET31AND39 = "31 dBm <= P < 39 dBm";

        public const string SEM_TEMPLATETYPE_VISA_AUTO_BET31AND39 = "DNLNK3";
        #endregion

        #region SEM Range Mode

        /// <summary>
        /// Range mode pairs are Absolute/ABS and Relative/REL.
        /// </summary>
        public const string SEM_RANGEMODE_DISP_ABSOLUTE = "Absolute";

        public const string SEM_RANGEMODE_VISA_ABSOLUTE = "ABS";

        public const string SEM_RANGEMODE_DISP_RELATIVE = "Relative";

        public const string SEM_RANGEMODE_VISA_RELATIVE = "REL";
        #endregion

        #region CH Detection

        /// <summary>
        /// Keys are display texts and values are command tokens, so a text maps to its token with
        /// one lookup, while finding the text for a token needs a search of the values. The
        /// collection initializer calls Add, so a duplicate key makes the type initializer throw.
        /// Lookups use the default case-sensitive comparison, so "auto" finds nothing. Static
        /// readonly fixes the reference but not the contents.
        /// </summary>
        public static readonly Dictionary<string, string> CHDetectionDict = new Dictionary<string, string>()
            {
                { "Auto", "AUTO" },
                { "Test Model1 16DPCH", "T11" },
                { "Test Model1 32DPCH", "T12" },
                { "Test Model1 64DPCH", "T13"  },
                { "Test Model1 4DPCH", "T14" },
                { "Test Model1 8DPCH", "T15"},
                { "Test Model2", "T21"},
                { "Test Model3 16DPCH", "T31" },
                { "Test Model3 32DPCH", "T32" },
                { "Test Model3 4DPCH", "T33"  },
                { "Test Model3 8DPCH", "T34" },
                { "Test Model4", "T41"},
                { "Test Model4 include CPICH", "T42"},
                { "Test Model5 6DPCH 2HS-PDSCH", "T51" },
                { "Test Model5 14DPCH 4HS-PDSCH", "T52" },
                { "Test Model5 30DPCH 8HS-PDSCH", "T53" },
                { "Test Model5 4DPCH 4HS-PDSCH", "T54" },
                { "Test Model6 30DPCH 8HS-PDSCH", "T61"},
                { "Test Model6 4DPCH 4HS-PDSCH", "T62" },
            };

        #endregion

        /// <summary>
        /// Built from the SEM_TEMPLATETYPE constants rather than literals, so each of the six
        /// display texts maps to exactly the token its constant pair holds; the same duplicate-key
        /// rule applies.
        /// </summary>
        public static readonly Dictionary<string, string> SEMTemplateTypeDict = new Dictionary<string, string>()
        {
            { SEM_TEMPLATETYPE_DISP_AUTO, SEM_TEMPLATETYPE_VISA_AUTO },
            { SEM_TEMPLATETYPE_DISP_AUTO_ADDITIONAL, SEM_TEMPLATETYPE_VISA_AUTO_ADDITIONAL },
            { SEM_TEMPLATETYPE_DISP_AUTO_UNDER31, SEM_TEMPLATETYPE_VISA_AUTO_UNDER31 },
            { SEM_TEMPLATETYPE_DISP_AUTO_OVER43, SEM_TEMPLATETYPE_VISA_AUTO_OVER43 },
            { SEM_TEMPLATETYPE_DISP_AUTO_BET39AND43, SEM_TEMPLATETYPE_VISA_AUTO_BET39AND43 },
            { SEM_TEMPLATETYPE_DISP_AUTO_BET31AND39, SEM_TEMPLATETYPE_VISA_AUTO_BET31AND39 },
        };

       
    }
}
