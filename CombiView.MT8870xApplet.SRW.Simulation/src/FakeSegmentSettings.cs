/*
 * Holds the settings of one simulated capture segment as strings, with presets that a new instance
 * starts from. The id constructor overrides a few of those presets so that numbered segments
 * differ from one another. Nearly all values pass through their properties or public fields
 * unchanged, with no parsing or validation. The one computed value is SegmentName, which is
 * rebuilt from segmentType on each read. Instances share no state, and there is no required call
 * order, except that SegmentType must be set before SegmentName reports a standard.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation
{
    /// <summary>
    /// This class is a model for the settings of an individual capture segment.
    /// </summary>
    public class FakeSegmentSettings
    {
        /// <summary>
        /// Starts at the enum's default value until SegmentType is assigned, and it is the only
        /// input SegmentName reads.
        /// </summary>
        private WirelessStandard segmentType;

        /// <summary>
        /// Defaults to false, and no other member of this class reads or changes it, so it only
        /// reflects what the MimoConnected setter last stored.
        /// </summary>
        private bool mimoConnected;


        #region Preset Values

        // general measurement settings
        private String frequency = "2402000000";
        /// <summary>
        /// The general settings are kept as the literal strings shown, so a caller that needs
        /// numbers must parse them itself. The id constructor overwrites this field, frequency and
        /// numberOfPackets for ids 1 to 4 only.
        /// </summary>
        private String power = "-10";
        /// <summary>
        /// Both captureTime and numberOfPackets are stored and returned whatever this mode is,
        /// because nothing in the class picks between them.
        /// </summary>
        private String captureMode = "TIME";
        // TIME CAPTURE MODE
        private String captureTime = "0.004";
        // NUMBER OF PACKETS CAPTURE MODE
        private String numberOfPackets = "10";
        private String numberOfPacketsToSkip = "0";
        private String minimumPacketLength = "0.000020";
        private String settlingTime = "0";
        private String settlingTimePacketSync = "0";
        private String triggerMode = "IMMEDIATE";
        private String triggerDelay = "0";
        private String triggerLevel = "-40";
        private String packetDetectorThreshold = "-20";
        private String downconversionMethod = "AUTOMATIC";
        /// <summary>
        /// Preset port, a "PORTn" token as the driver writes and reads it.
        /// </summary>
        private String segmentIpPort = "PORT1";
        /// <summary>
        /// The id constructor never touches this field, so every segment starts with the same
        /// address until IpAddr is set.
        /// </summary>
        private String ipAddr = "0.0.0.0";
        // A segment is on until SEGM:STAT turns it off.
        public String segmentState = "ON";

        // protocol-specific settings
        // BT
        public String btMode = "SPEED";
        /// <summary>
        /// The protocol-specific values below are public fields with no accessors, so callers read
        /// and write them directly, with nothing checked on assignment.
        /// </summary>
        public String btPacketType = "DH1";
        public String btPayloadType = "PRBS9";
        public String btPayloadLength = "27";
        public String btFrequencyRangeThreshold = "-35";

        // BLE
        public String bleMode = "SPEED";
        public String blePayloadType = "PRBS9";
        public String blePayloadLength = "27";
        public String bleCTEType = "AOA";
        public String bleCTELength = "2";

        // WLAN
        // measurement setup
        public String WlanDsssEvmAnalysisLengthMode = "FULLPACKET";
        /// <summary>
        /// The constructor leaves every WLAN field alone, so all instances start with these values
        /// whatever id they get.
        /// </summary>
        public String WlanDsssEvmAnalysisLength = "1000";
        public String WlanDsssEvmChipClockAnalysisLength = "5500";
        public String WlanDsssEvmCalculationMethod = "USER";
        public String WlanOfdmEvmAnalysisLengthMode = "FULLPACKET";
        public String WlanOfdmEvmAnalysisLength = "40";
        public String WlanOfdmSymbolClockAnalysisLengthMode = "FULLPACKET";
        public String WlanOfdmSymbolClockAnalysisLength = "40";
        public String WlanOfdmEvmChannelEstimation = "LTSEQUENCE";
        public String WlanOfdmEvmPilotTracking = "PHASE";
        public String WlanOfdmMimoEvmCorrection = "1";
        public String WlanOfdmEvmFreqCorrection = "LTF";

        //Spectrum
        public String spectrumWindow = "FLATTOP";

        //Spectral Mask
        public String spectralMaskMode = "IEEE";
        /// <summary>
        /// The three frequency-range fields all start as "AUTO" and are independent of one another,
        /// so changing one does not affect the others.
        /// </summary>
        public String frequencyLessThan1GHz = "AUTO";
        public String frequencyBetween1GHzAnd4GHzInclusive = "AUTO";
        public String frequencyGreaterThan4GHz = "AUTO";
        #endregion


        /// <summary>
        /// This method returns a new FakeSegmentSettings object with the preset values.
        /// </summary>
        public FakeSegmentSettings()
        {

        }

        /// <summary>
        /// This method returns a new FakeSegmentSettings object with some properties automatically set.
        /// </summary>
        /// <param name="id">This sets the identifying number for the  segment.</param>
        public FakeSegmentSettings(int id)
        {
            // Ids 1 to 4 change frequency, power and numberOfPackets together in fixed steps. For
            // example, id 3 gives frequency "2427000000", power "-13" and 13 packets, and each id
            // past 1 adds 5000000 to the frequency string's value and subtracts 1 from power. Id
            // 0, negative ids and ids above 4 leave every preset as it is.
            switch (id)
            {
                case 0:
                    break;
                case 1:
                    frequency = "2417000000";
                    power = "-11";
                    numberOfPackets = "11";
                    // Ids 1 to 4 give "PORT1" to "PORT4"; id 0 and other ids keep the preset
                    // "PORT1".
                    segmentIpPort = "PORT1";
                    break;
                case 2:
                    frequency = "2422000000";
                    power = "-12";
                    numberOfPackets = "12";
                    segmentIpPort = "PORT2";
                    break;
                case 3:
                    frequency = "2427000000";
                    power = "-13";
                    numberOfPackets = "13";
                    segmentIpPort = "PORT3";
                    break;
                case 4:
                    frequency = "2432000000";
                    power = "-14";
                    numberOfPackets = "14";
                    segmentIpPort = "PORT4";
                    break;
                default:
                    break;
            }
        }

        /* -------------------- Accessors -------------------- */
        #region MEASUREMENT SETTINGS ACCESSORS

        public WirelessStandard SegmentType
        {
            get { return segmentType; }
            set
            {
                // The value is stored without any check, and SegmentName picks it up on its next
                // read because that property caches nothing.
                segmentType = value;
            }
        }

        /// <summary>
        /// Read-only and recomputed on every get. Any segmentType without a case below, including
        /// an unassigned default that is not listed, leaves ret at "NONE".
        /// </summary>
        public String SegmentName
        {
            get
            {
                String ret = "NONE";

                switch (segmentType)
                {
                    case WirelessStandard.CW:       ret = "CW";         break;
                    // The standards map to their SCPI tokens rather than to their enum names, so
                    // the result cannot be derived from segmentType.ToString().
                    case WirelessStandard.WLan_A:    ret = "WLA";        break;
                    case WirelessStandard.WLan_B:    ret = "WLB";        break;
                    case WirelessStandard.WLan_G:    ret = "WLG";        break;
                    case WirelessStandard.WLan_N:    ret = "WLN";     break;
                    case WirelessStandard.WLan_AC:     ret = "WLAC";       break;
                    case WirelessStandard.WLan_AX:     ret = "WLAX";       break;
                    case WirelessStandard.WLan_BE:     ret = "WLBE";       break;
                    case WirelessStandard.WLan_P:      ret = "WLP";        break;
                    case WirelessStandard.Bluetooth:       ret = "BT";         break;
                    case WirelessStandard.BluetoothLowEnergy:      ret = "BLE";        break;
                    case WirelessStandard.WLan_Dsss_Auto:     ret = "AUTODSSS";   break;
                    case WirelessStandard.WLan_Ofdm_Auto: ret = "AUTOOFDM";   break;
                    case WirelessStandard.WLan_Ofdm_Auto_320MHz: ret = "AUTOOFDM320";   break;
                    case WirelessStandard.BT_Auto:   ret = "AUTOBT";     break;
                    case WirelessStandard.WLan_Composite_Mimo:  ret = "COMPMIMO";   break;
                    case WirelessStandard.WLan_Sequential_Mimo:  ret = "SEQMIMO";    break;
                    case WirelessStandard.WLan_True_Mimo_M:   ret = "TMIMOM";      break;
                    case WirelessStandard.WLan_True_Mimo_S: ret = "TMIMOS";   break;                    
                    case WirelessStandard.Wlan_Seq_80_80_Siso: ret = "SEQ80_80SISO"; break;
                    // These longer tokens follow the same pattern as the single-line cases, just
                    // split over two lines; each case still breaks straight after assigning ret.
                    case WirelessStandard.Wlan_Concurrent_80_80_Siso_M: ret = "CON80_80SISOM";
                        break;
                    case WirelessStandard.Wlan_Concurrent_80_80_Siso_S: ret = "CON80_80SISOS";
                        break;
                    case WirelessStandard.Wlan_Seq_80_80_True_Mimo_M: ret = "SEQ80_80TMIMOM";
                        break;
                    case WirelessStandard.Wlan_Seq_80_80_True_Mimo_S: ret = "SEQ80_80TMIMOS";
                        break;
                    case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M: ret = "CON80_80TMIMOM";
                        break;
                    case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S: ret = "CON80_80TMIMOS";
                        break;
                }

                return ret;
            }
        }

        // general measurement settings

        public String Frequency
        {
            // Like the other setters in this region, this stores the given string as is, so null,
            // an empty string or a malformed number is kept and handed back by the getter
            // unchanged.
            get { return frequency; }
            set
            {
                frequency = value;
            }
        }

        public String Power
        {
            get { return power; }
            set
            {
                power = value;
            }
        }

        public String CaptureMode
        {
            get { return captureMode; }
            set
            {
                captureMode = value;
            }
        }

        public String CaptureTime
        {
            get { return captureTime; }
            set
            {
                captureTime = value;
            }
        }

        public String NumberOfPackets
        {
            get { return numberOfPackets; }
            set
            {
                numberOfPackets = value;
            }
        }

        public String NumberOfPacketsToSkip
        {
            get { return numberOfPacketsToSkip; }
            set
            {
                numberOfPacketsToSkip = value;
            }
        }

        public String MinimumPacketLength
        {
            get { return minimumPacketLength; }
            set
            {
                minimumPacketLength = value;
            }
        }

        public String SettlingTime
        {
            get { return settlingTime; }
            set
            {
                settlingTime = value;
            }
        }

        public String SettlingTimePacketSync
        {
            get { return settlingTimePacketSync; }
            set
            {
                settlingTimePacketSync = value;
            }
        }

        public String TriggerMode
        {
            get { return triggerMode; }
            set
            {
                triggerMode = value;
            }
        }

        public String TriggerDelay
        {
            get { return triggerDelay; }
            set
            {
                triggerDelay = value;
            }
        }

        public String TriggerLevel
        {
            get { return triggerLevel; }
            set
            {
                triggerLevel = value;
            }
        }

        public String PacketDetectorThreshold
        {
            get { return packetDetectorThreshold; }
            set
            {
                packetDetectorThreshold = value;
            }
        }

        public String DownconversionMethod
        {
            get { return downconversionMethod; }
            set
            {
                downconversionMethod = value;
            }
        }

        /// <summary>
        /// The setter accepts any string, not only the "PORTn" form that the presets and
        /// constructor use.
        /// </summary>
        public string SegmentIpPort
        {
            get { return segmentIpPort; }
            set
            {
                segmentIpPort = value;
            }
        }

        public string IpAddr
        {
            get { return ipAddr; }
            set
            {
                ipAddr = value;
            }
        }
        /// <summary>
        /// The only way to change mimoConnected. Setting it has no effect on SegmentType or
        /// SegmentName, so a MIMO standard and this flag can disagree.
        /// </summary>
        public bool MimoConnected
        {
            get { return mimoConnected; }
            set
            {
                mimoConnected = value;
            }
        }

        #endregion
    }
}
