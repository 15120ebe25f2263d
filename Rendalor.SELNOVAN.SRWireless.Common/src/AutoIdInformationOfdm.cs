using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Contains 802.11 OFDM (a/g, n, ac, ax, be, p) auto id information.
    /// </summary>
    /// <remarks>
    /// The reply is read with one running index, in the part counts that AutoIdInformationTypeConverter.IsValid
    /// checks. After the five common parts every OFDM standard sends thirteen fields (data rate, PPDU format,
    /// MCS index, PPDU type, bandwidth, guard interval, packet type, coding rate, coding type, modulation type,
    /// PSDU length, L-SIG parity, number of symbols); then:
    /// WLP: number of tones (19 parts). WLAC: spatial streams, space-time streams, VHT-SIG CRC (21).
    /// WLN: number of tones, spatial streams, space-time streams, HT-SIG CRC (22).
    /// WLAX: number of tones, number of signals, spatial streams, space-time streams, HE-SIG-A CRC, HE-SIG-B MCS,
    /// HE-SIG-B DCM (25); with extension bit 0: number of HE-SIG-B symbols, four fields not shown here, then the
    /// common fields and the user fields (see ReadCommonAndUserFields).
    /// WLBE: spatial streams, space-time streams (20); with extension bit 0: U-SIG CRC, EHT-LTF size, EHT-SIG MCS,
    /// PPDU type and compression mode, EHT-SIG symbols, EHT-SIG CRC, then the common and the user fields.
    /// Fields a standard does not send stay empty.
    /// </remarks>
    [TypeConverter(typeof(AutoIdInformationTypeConverter))]
    public class AutoIdInformationOfdm : AutoIdInformation
    {
        /// <summary>
        /// Number of user field slots the display holds.
        /// </summary>
        public const int NumberOfUserFieldSlots = 74;

        /// <summary>
        /// Number of common field slots the display holds.
        /// </summary>
        public const int NumberOfCommonFieldSlots = 2;

        /// <summary>
        /// Extension code bit 0: HE-SIG-B / EHT-SIG, common and user fields follow.
        /// </summary>
        public const int ExtensionCodeBit0 = 1;

        /// <summary>
        /// Initializes a new instance of the AutoIdInformationOfdm class.
        /// </summary>
        /// <param name="values">An array of strings containing information about the auto id results.</param>
        internal AutoIdInformationOfdm(string[] values)
            : base(values)
        {
            ClearAutoIdInfo();

            string standard = values[(int)Index80211.ixAutoIdStandard];
            int extensionCode = Convert.ToInt32(values[(int)Index80211.ixExtensionCode]);
            int index = (int)Index80211.NumberOfPartsCommon;

            DataRate = values[index++];
            PpduFormat = values[index++];
            McsIndex = values[index++];
            PpduType = values[index++];
            Bandwidth = values[index++];
            GuardInterval = values[index++];
            PacketType = values[index++];
            CodingRate = values[index++];
            CodingType = values[index++];
            ModulationType = values[index++];
            PdsuLength = values[index++];
            LSigParity = values[index++];
            NumberSymbols = values[index++];

            switch (standard)
            {
                case "WLP":
                    NumberTones = values[index++];
                    break;
                case "WLAC":
                    NumberSpatialStreams = values[index++];
                    NumberSpaceTimeStreams = values[index++];
                    VhtSigCrc = values[index++];
                    break;
                case "WLN":
                    NumberTones = values[index++];
                    NumberSpatialStreams = values[index++];
                    NumberSpaceTimeStreams = values[index++];
                    HtSigCrc = values[index++];
                    break;
                case "WLAX":
                    NumberTones = values[index++];
                    NumberSignals = values[index++];
                    NumberSpatialStreams = values[index++];
                    NumberSpaceTimeStreams = values[index++];
                    HeSigCrc = values[index++];
                    HeSigBMcs = values[index++];
                    HeSigBGarritix = values[index++];
                    if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                    {
                        NumberOfHeSigBSymbols = values[index++];
                        // four fields this class does not show
                        index += 4;
                        ReadCommonAndUserFields(ref index, values);
                    }
                    break;
                case "WLBE":
                    NumberSpatialStreams = values[index++];
                    NumberSpaceTimeStreams = values[index++];
                    if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                    {
                        USigCrc = values[index++];
                        EhtLtfSize = values[index++];
                        EhtSigMcs = values[index++];
                        PTACompression = values[index++];
                        EhtSigSymbols = values[index++];
                        EhtSigCrc = values[index++];
                        ReadCommonAndUserFields(ref index, values);
                    }
                    break;
            }
        }

        #region Properties

        /// <summary>Data rate.</summary>
        public string DataRate { get; private set; }

        /// <summary>PPDU format, for example "SU", "MU" (802.11ax) or "MU(OFDMA)" (802.11be).</summary>
        public string PpduFormat { get; private set; }

        /// <summary>MCS index.</summary>
        public string McsIndex { get; private set; }

        /// <summary>PPDU type, which names the bandwidth, for example "VHT80" or "DUP40M".</summary>
        public string PpduType { get; private set; }

        /// <summary>Bandwidth.</summary>
        public string Bandwidth { get; private set; }

        /// <summary>Guard interval.</summary>
        public string GuardInterval { get; private set; }

        /// <summary>Packet type.</summary>
        public string PacketType { get; private set; }

        /// <summary>Coding rate.</summary>
        public string CodingRate { get; private set; }

        /// <summary>Coding type.</summary>
        public string CodingType { get; private set; }

        /// <summary>Modulation type.</summary>
        public string ModulationType { get; private set; }

        /// <summary>PSDU length.</summary>
        public string PdsuLength { get; private set; }

        /// <summary>L-SIG parity.</summary>
        public string LSigParity { get; private set; }

        /// <summary>Number of symbols.</summary>
        public string NumberSymbols { get; private set; }

        /// <summary>Number of tones.</summary>
        public string NumberTones { get; private set; }

        /// <summary>Number of signals.</summary>
        public string NumberSignals { get; private set; }

        /// <summary>Number of spatial streams.</summary>
        public string NumberSpatialStreams { get; private set; }

        /// <summary>Number of space-time streams.</summary>
        public string NumberSpaceTimeStreams { get; private set; }

        /// <summary>HT-SIG CRC status.</summary>
        public string HtSigCrc { get; private set; }

        /// <summary>VHT-SIG CRC status.</summary>
        public string VhtSigCrc { get; private set; }

        /// <summary>HE-SIG-A CRC status.</summary>
        public string HeSigCrc { get; private set; }

        /// <summary>HE-SIG-B MCS.</summary>
        public string HeSigBMcs { get; private set; }

        /// <summary>HE-SIG-B DCM.</summary>
        public string HeSigBGarritix { get; private set; }

        /// <summary>Number of HE-SIG-B symbols.</summary>
        public string NumberOfHeSigBSymbols { get; private set; }

        /// <summary>Number of common fields.</summary>
        public string NumberOfCommonFields { get; private set; }

        /// <summary>Number of user fields.</summary>
        public string NumberOfUserFields { get; private set; }

        /// <summary>U-SIG CRC status.</summary>
        public string USigCrc { get; private set; }

        /// <summary>EHT-LTF size.</summary>
        public string EhtLtfSize { get; private set; }

        /// <summary>EHT-SIG MCS.</summary>
        public string EhtSigMcs { get; private set; }

        /// <summary>PPDU type and compression mode.</summary>
        public string PTACompression { get; private set; }

        /// <summary>Number of EHT-SIG symbols.</summary>
        public string EhtSigSymbols { get; private set; }

        /// <summary>EHT-SIG CRC status.</summary>
        public string EhtSigCrc { get; private set; }

        /// <summary>RU allocation of each common field.</summary>
        public string[] RUAllocationCF { get; private set; }

        /// <summary>Center 26-tone RU use of each common field.</summary>
        public string[] Center26ToneRuUsingCF { get; private set; }

        /// <summary>MCS index of each user field.</summary>
        public string[] McsIndexUF { get; private set; }

        /// <summary>Data rate of each user field.</summary>
        public string[] DataRateUF { get; private set; }

        /// <summary>Modulation type of each user field.</summary>
        public string[] ModulationTypeUF { get; private set; }

        /// <summary>Coding type of each user field.</summary>
        public string[] CodingTypeUF { get; private set; }

        /// <summary>Coding rate of each user field.</summary>
        public string[] CodingRateUF { get; private set; }

        /// <summary>Number of signals of each user field.</summary>
        public string[] NoOfSignalsUF { get; private set; }

        /// <summary>Number of spatial streams of each user field.</summary>
        public string[] NoOfSpatialStreamsUF { get; private set; }

        /// <summary>Number of space-time streams of each user field.</summary>
        public string[] NoOfSpaceTimeStreamsUF { get; private set; }

        #endregion

        private void ClearAutoIdInfo()
        {
            DataRate = PpduFormat = McsIndex = PpduType = Bandwidth = GuardInterval = string.Empty;
            PacketType = CodingRate = CodingType = ModulationType = PdsuLength = LSigParity = NumberSymbols = string.Empty;
            NumberTones = NumberSignals = NumberSpatialStreams = NumberSpaceTimeStreams = string.Empty;
            HtSigCrc = VhtSigCrc = HeSigCrc = HeSigBMcs = HeSigBGarritix = NumberOfHeSigBSymbols = string.Empty;
            NumberOfCommonFields = NumberOfUserFields = string.Empty;
            USigCrc = EhtLtfSize = EhtSigMcs = PTACompression = EhtSigSymbols = EhtSigCrc = string.Empty;

            RUAllocationCF = NewSlots(NumberOfCommonFieldSlots);
            Center26ToneRuUsingCF = NewSlots(NumberOfCommonFieldSlots);
            McsIndexUF = NewSlots(NumberOfUserFieldSlots);
            DataRateUF = NewSlots(NumberOfUserFieldSlots);
            ModulationTypeUF = NewSlots(NumberOfUserFieldSlots);
            CodingTypeUF = NewSlots(NumberOfUserFieldSlots);
            CodingRateUF = NewSlots(NumberOfUserFieldSlots);
            NoOfSignalsUF = NewSlots(NumberOfUserFieldSlots);
            NoOfSpatialStreamsUF = NewSlots(NumberOfUserFieldSlots);
            NoOfSpaceTimeStreamsUF = NewSlots(NumberOfUserFieldSlots);
        }

        private static string[] NewSlots(int count)
        {
            string[] slots = new string[count];
            for (int i = 0; i < count; i++)
            {
                slots[i] = string.Empty;
            }
            return slots;
        }

        /// <summary>
        /// Reads the common field count, one pair (RU allocation, center 26-tone RU) per common field, the user field
        /// count, and nine values per user field (STA-ID, which is not shown, MCS index, data rate, modulation type,
        /// coding type, coding rate, number of signals, spatial streams, space-time streams). Fields beyond the
        /// display slots are read past.
        /// </summary>
        private void ReadCommonAndUserFields(ref int index, string[] values)
        {
            NumberOfCommonFields = values[index++];
            int commonFields = Convert.ToInt32(NumberOfCommonFields);
            if (commonFields > NumberOfCommonFieldSlots)
            {
                RUAllocationCF = NewSlots(commonFields);
                Center26ToneRuUsingCF = NewSlots(commonFields);
            }
            for (int i = 0; i < commonFields; i++)
            {
                RUAllocationCF[i] = values[index++];
                Center26ToneRuUsingCF[i] = values[index++];
            }

            NumberOfUserFields = values[index++];
            int userFields = Convert.ToInt32(NumberOfUserFields);
            for (int i = 0; i < userFields; i++)
            {
                if (i >= NumberOfUserFieldSlots)
                {
                    index += 9;
                    continue;
                }
                index++;
                McsIndexUF[i] = values[index++];
                DataRateUF[i] = values[index++];
                ModulationTypeUF[i] = values[index++];
                CodingTypeUF[i] = values[index++];
                CodingRateUF[i] = values[index++];
                NoOfSignalsUF[i] = values[index++];
                NoOfSpatialStreamsUF[i] = values[index++];
                NoOfSpaceTimeStreamsUF[i] = values[index++];
            }
        }
    }
}
