/*
 * Builds two kinds of output for the packet generator: MATLAB struct arrays that describe a packet
 * format, and default file-name strings for the generated waveform. Each Create…PacketFormat
 * method first declares its field names, then builds a 1-by-1 MWStructArray with exactly those
 * fields and fills each one by name at MATLAB's 1-based index. UI enums become the text values the
 * struct holds, and values fixed by the method are written as constants. Each
 * Generate…DefaultFilename method joins a format prefix, the numeric settings and one-letter flags
 * with string.Format, and every name ends in "C". None of the methods keeps state, so they can be
 * called in any order.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
	public partial class  PacketGeneratorWindow :   System.Windows.Window,   System.ComponentModel.INotifyPropertyChanged,   System.IDisposable,   System.ComponentModel.IDataErrorInfo,   System.Windows.Markup.IComponentConnector
	 {
		
		#region sisoBE
            /// <summary>
            /// Builds an "HE_SU" format from the given settings. STBC is always written as "Off",
            /// whatever the caller has chosen. The two enums become text: bcc gives "Bcc", and any
            /// other encoding gives "Ldpc". standard gives "Standard", and any other timing mode
            /// gives "Enhanced".
            /// </summary>
            private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateSisoBePacketFormat(int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval, PacketEncoding packetEncoding, RFGateTimingMode rfGateTimingMode, int mpduMaxSize, int nominalPacketPadding)
            {
                string[] fieldNames;
                // The struct has only the fields named here, so each assignment below must use a
                // name from this list, and a field added here needs a matching assignment.
                fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName, PacketEncodingFieldName, StbcFieldName, RFGateTimingModeFieldName, MPDUMaxSizeFieldName, NominalPacketPaddingFieldName };
                // A 1-by-1 struct, so every field is written at index 1, the first element in
                // MATLAB's 1-based indexing.
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                structArray[TypeFieldName, 1] = "HE_SU";
                structArray[PacketLengthFieldName, 1] = packetLength;
                structArray[GapFieldName, 1] = interPacketGap;
                structArray[McsFieldName, 1] = mcs;
                structArray[BandwidthFieldName, 1] = bandwidth;
                structArray[GuardIntervalFieldName, 1] = guardInterval;
                // Only bcc maps to "Bcc". Every other PacketEncoding value falls through to
                // "Ldpc".
                structArray[PacketEncodingFieldName, 1] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
                // A constant, not a parameter: this format never enables STBC.
                structArray[StbcFieldName, 1] = "Off";
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                structArray[MPDUMaxSizeFieldName, 1] = mpduMaxSize;
                structArray[NominalPacketPaddingFieldName, 1] = nominalPacketPadding;
                return structArray;
            }

		#endregion
		#region sisoP
			/// <summary>
			/// Builds a "Legacy" format. Unlike the HT and VHT builders, the data rate is a double
			/// and the preamble is fixed. The gap is written after the bandwidth here, but only the
			/// field names matter, not the order of the assignments.
			/// </summary>
			private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateSisoPPacketFormat(int packetLength, int interPacketGap, double dataRate, int bandwidth, RFGateTimingMode rfGateTimingMode)
            {

                string[] fieldNames;

                // Has no MCS or guard-interval fields. The rate is carried by DataRateFieldName
                // instead.
                fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, DataRateFieldName, BandwidthFieldName, GapFieldName, PreambleTypeFieldName, RFGateTimingModeFieldName };
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                structArray[TypeFieldName, 1] = "Legacy";
                structArray[PacketLengthFieldName, 1] = packetLength;
                structArray[DataRateFieldName, 1] = dataRate;
                structArray[BandwidthFieldName, 1] = bandwidth;
                structArray[GapFieldName, 1] = interPacketGap;
                // Always "Long", because the method takes no preamble parameter.
                structArray[PreambleTypeFieldName, 1] = "Long";
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                return structArray;
            }

        #endregion
        #region mimoN
            /// <summary>
            /// Builds an "HT" format. It is the only builder that writes a PPDU format string and a
            /// smoothing flag, and both are copied from the caller. STBC and smoothing are each
            /// turned from an enum into "Off" or "On", where any value other than off gives "On".
            /// </summary>
            private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateMimoNPacketFormat(int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval, string ppduFormat, PacketEncoding packetEncoding, StbcState stbcState, RFGateTimingMode rfGateTimingMode, SmoothingState smoothingState)
            {
                string[] fieldNames;
                // Includes PpduFormatFieldName and SmoothingFieldName, which the VHT and HE
                // builders do not declare.
                fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName, PpduFormatFieldName, PacketEncodingFieldName, StbcFieldName, RFGateTimingModeFieldName, SmoothingFieldName };
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                structArray[TypeFieldName, 1] = "HT";
                structArray[PacketLengthFieldName, 1] = packetLength;
                structArray[GapFieldName, 1] = interPacketGap;
                structArray[McsFieldName, 1] = mcs;
                structArray[BandwidthFieldName, 1] = bandwidth;
                structArray[GuardIntervalFieldName, 1] = guardInterval;
                structArray[PpduFormatFieldName, 1] = ppduFormat;
                structArray[PacketEncodingFieldName, 1] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
                // StbcState.off gives "Off". Any other value, not just on, gives "On".
                structArray[StbcFieldName, 1] = stbcState == StbcState.off ? "Off" : "On";
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                structArray[SmoothingFieldName, 1] = smoothingState == SmoothingState.off ? "Off" : "On";
                return structArray;
            }
        #endregion
        #region mimoAC
            /// <summary>
            /// Builds a "VHT" format with a space-time stream count and an explicit bandwidth. It
            /// differs from CreateAc80p80PacketFormat only by having the bandwidth field.
            /// </summary>
            private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateMimoAcPacketFormat(int packetLength, int interPacketGap, int mcs, int bandwidth, string guardInterval, int numSpaceTimeStreams, PacketEncoding packetEncoding, StbcState stbcState, RFGateTimingMode rfGateTimingMode)
            {
                // Set fieldNames
                string[] fieldNames;
                fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName, NumberOfSpatialStreamsFieldName, PacketEncodingFieldName, StbcFieldName, RFGateTimingModeFieldName };
                // Create structArray
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                // Set values
                structArray[TypeFieldName, 1] = "VHT";
                structArray[PacketLengthFieldName, 1] = packetLength;
                structArray[GapFieldName, 1] = interPacketGap;
                structArray[McsFieldName, 1] = mcs;
                structArray[BandwidthFieldName, 1] = bandwidth;
                structArray[GuardIntervalFieldName, 1] = guardInterval;
                // The stream count is stored under NumberOfSpatialStreamsFieldName, whatever the
                // parameter is called.
                structArray[NumberOfSpatialStreamsFieldName, 1] = numSpaceTimeStreams;
                structArray[PacketEncodingFieldName, 1] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
                structArray[StbcFieldName, 1] = stbcState == StbcState.off ? "Off" : "On";
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                return structArray;
            }
        #endregion
        #region ac80p80
            /// <summary>
            /// Also builds a "VHT" format, but the field list has no BandwidthFieldName. The struct
            /// therefore carries no bandwidth value, and the caller has no way to pass one.
            /// </summary>
            private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateAc80p80PacketFormat(int packetLength, int interPacketGap, int mcs, string guardInterval, int numSpaceTimeStreams, PacketEncoding packetEncoding, StbcState stbcState, RFGateTimingMode rfGateTimingMode)
            {
                // Set fieldNames
                string[] fieldNames;
                // Same as the VHT list in CreateMimoAcPacketFormat, minus BandwidthFieldName.
                fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, GuardIntervalFieldName, NumberOfSpatialStreamsFieldName, PacketEncodingFieldName, StbcFieldName, RFGateTimingModeFieldName };
                // Create structArray
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                // Set values
                structArray[TypeFieldName, 1] = "VHT";
                structArray[PacketLengthFieldName, 1] = packetLength;
                structArray[GapFieldName, 1] = interPacketGap;
                structArray[McsFieldName, 1] = mcs;
                structArray[GuardIntervalFieldName, 1] = guardInterval;
                structArray[NumberOfSpatialStreamsFieldName, 1] = numSpaceTimeStreams;
                structArray[PacketEncodingFieldName, 1] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
                structArray[StbcFieldName, 1] = stbcState == StbcState.off ? "Off" : "On";
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                return structArray;
            }
        #endregion
        #region mimoAx
            /// <summary>
            /// Builds an "HE_MU" format. There is no RF gate timing parameter, yet the timing field
            /// is still declared and filled.
            /// </summary>
            private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateMimoAxPacketFormat(
                    int packetLength,
                    int interPacketGap,
                    int mcs,
                    int bandwidth,
                    string guardInterval,
                    int numSpaceTimeStreams,
                    PacketEncoding packetEncoding,
                    StbcState stbcState
                    )
            {
                // Set fieldNames
                string[] fieldNames;
                fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, GapFieldName, McsFieldName, BandwidthFieldName, GuardIntervalFieldName, NumberOfSpatialStreamsFieldName, PacketEncodingFieldName, StbcFieldName, RFGateTimingModeFieldName };
                // Create structArray
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                // Set values
                structArray[TypeFieldName, 1] = "HE_MU";
                structArray[PacketLengthFieldName, 1] = packetLength;
                structArray[GapFieldName, 1] = interPacketGap;
                structArray[McsFieldName, 1] = mcs;
                structArray[BandwidthFieldName, 1] = bandwidth;
                structArray[GuardIntervalFieldName, 1] = guardInterval;
                structArray[NumberOfSpatialStreamsFieldName, 1] = numSpaceTimeStreams;
                structArray[PacketEncodingFieldName, 1] = packetEncoding == PacketEncoding.bcc ? "Bcc" : "Ldpc";
                structArray[StbcFieldName, 1] = stbcState == StbcState.off ? "Off" : "On";
                // Fixed to "Enhanced" for every HE_MU struct, because no timing mode is passed in.
                structArray[RFGateTimingModeFieldName, 1] = "Enhanced";
                return structArray;
            }
        #endregion
        #region sisoB
			/// <summary>
			/// Builds a "B" format. The data rate and preamble type are strings copied through
			/// unchanged, so the caller must already supply the text the struct expects.
			/// </summary>
			private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateSisoBPacketFormat(int packetLength, int interPacketGap, string dataRate, string preambleType, RFGateTimingMode rfGateTimingMode)
            {
                // Set fieldNames
                string[] fieldNames;
                fieldNames = new string[] { TypeFieldName, PacketLengthFieldName, GapFieldName, DataRateFieldName, PreambleTypeFieldName, RFGateTimingModeFieldName };
                // Create structArray
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                // Set values
                structArray[TypeFieldName, 1] = "B";
                structArray[PacketLengthFieldName, 1] = packetLength;
                structArray[GapFieldName, 1] = interPacketGap;
                structArray[DataRateFieldName, 1] = dataRate;
                structArray[PreambleTypeFieldName, 1] = preambleType;
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                return structArray;
            }
        #endregion
        #region bluetooth
        /// <summary>
        /// Builds a Bluetooth format. The packet type is written as the text returned by
        /// GetDescription, and the link-layer fields (flow, ARQN, SEQN, logical channel and flow,
        /// AM address) are stored as plain integers with no range check here.
        /// </summary>
        private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateBluetoothPacketFormat(BluetoothPacketType type, int payloadLength, int flow, int arqn, int seqn, int logicalChannel, int logicalFlow, int activeMemberAddress, int packetRepetitionRate, RFGateTimingMode rfGateTimingMode)
            {
                // Set fieldNames
                string[] fieldNames;
                fieldNames = new string[] { TypeFieldName, PayloadLengthFieldName, FlowFieldName, ArqnFieldName, SeqnFieldName, LogicalChannelFieldName, LogicalFlowFieldName, AmAddressFieldName, GapFieldName, RFGateTimingModeFieldName };
                // Create structArray
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                // Set values
                structArray[TypeFieldName, 1] = type.GetDescription();
                structArray[PayloadLengthFieldName, 1] = payloadLength;
                structArray[FlowFieldName, 1] = flow;
                structArray[ArqnFieldName, 1] = arqn;
                structArray[SeqnFieldName, 1] = seqn;
                structArray[LogicalChannelFieldName, 1] = logicalChannel;
                structArray[LogicalFlowFieldName, 1] = logicalFlow;
                structArray[AmAddressFieldName, 1] = activeMemberAddress;
                // The repetition rate is stored under GapFieldName. This is the same field the
                // WLAN builders use for the inter-packet gap.
                structArray[GapFieldName, 1] = packetRepetitionRate;
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                return structArray;
            }

            /// <summary>
            /// Builds a Bluetooth LE format. The coding-scheme field exists only when type is blr.
            /// For any other type, blrCodingScheme is ignored and the struct has five fields
            /// instead of six.
            /// </summary>
            private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateBluetoothLEPacketFormat(BluetoothPacketType type, int payloadLength, int packetRepetitionRate, RFGateTimingMode rfGateTimingMode, BleLRCodingScheme blrCodingScheme)
            {
                // Set fieldNames
                List<string> fieldNamesList = new List<string>() { TypeFieldName, PayloadLengthFieldName, GapFieldName, RFGateTimingModeFieldName, BLECrcCorruptedFieldName };
                // The field must be declared before the struct is built, because an
                // MWStructArray's fields are fixed by the names given to its constructor.
                if (type == BluetoothPacketType.blr)
                {
                    fieldNamesList.Add(BLRCodingSchemeFieldName);
                }
                string[] fieldNames = fieldNamesList.ToArray();

                // Create structArray
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                // Set values
                structArray[TypeFieldName, 1] = type.GetDescription();
                structArray[PayloadLengthFieldName, 1] = payloadLength;
                structArray[GapFieldName, 1] = packetRepetitionRate;
                structArray[RFGateTimingModeFieldName, 1] = rfGateTimingMode == RFGateTimingMode.standard ? "Standard" : "Enhanced";
                // A constant "False" string rather than a bool, because the method takes no
                // parameter for it.
                structArray[BLECrcCorruptedFieldName, 1] = "False";

                // Must check the same condition as the field-list step above. Writing the field
                // without having declared it, or declaring it without writing it, would leave the
                // two steps out of step.
                if (type == BluetoothPacketType.blr)
                {
                    // S2 gives "S2". Any other scheme value gives "S8".
                    structArray[BLRCodingSchemeFieldName, 1] = blrCodingScheme == BleLRCodingScheme.S2 ? "S2" : "S8";
                }

                return structArray;
            }
 		#endregion

        #region 80211_common
		/// <summary>
		/// Packs four address strings into a 1-by-1 struct with fields Addr1 to Addr4. The strings
		/// are stored as given, with no format check.
		/// </summary>
		private static MathWorks.MATLAB.NET.Arrays.MWStructArray CreateAddress(string address1, string address2, string address3, string address4)
            {
                // Set fieldNames
                string[] fieldNames = new string[] { @"Addr1", @"Addr2", @"Addr3", @"Addr4" };
                // Create structArray
                MathWorks.MATLAB.NET.Arrays.MWStructArray structArray = new MathWorks.MATLAB.NET.Arrays.MWStructArray(1, 1, fieldNames);
                // Set values
                structArray[@"Addr1", 1] = address1;
                structArray[@"Addr2", 1] = address2;
                structArray[@"Addr3", 1] = address3;
                structArray[@"Addr4", 1] = address4;
                return structArray;
            }
        #endregion 


        #region SisoAg
        /// <summary>
        /// Builds the default name for an "ag" waveform. For example, rate 54, length 1000, user
        /// address set and standard timing give "MV887030A_ag_54_1000UC". With any other timing
        /// mode the same values give "MV887030A_ag_54_1000U_EH_C".
        /// </summary>
        private static string GenerateSisoAgDefaultFilename(int dataRate, int packetLength, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                // "U" marks a user-set MAC address 1, and "_EH_" marks non-standard timing. Each
                // becomes an empty string when it does not apply, so the parts sit next to each
                // other with no separator.
                return string.Format("MV887030A_ag_{0}_{1}{2}{3}C", dataRate, packetLength, userSetMac1Addr ? "U" : string.Empty, rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");

            }
        #endregion

            #region SisoP
            /// <summary>
            /// Builds the default name for a "p" waveform. The fractional data rate is turned into
            /// text with "p" in place of the decimal point.
            /// </summary>
            private static string GenerateSisoPDefaultFilename(double dataRate, int bandwidth, int packetLength, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                // Scales to hundredths and truncates, so any digits past the second decimal place
                // are dropped.
                int intDataRate = (int)(dataRate * 100);
                int quotient = intDataRate / 100;
                int remainder = intDataRate % 100;

                // Trims a single trailing zero. For example, 5.5 becomes 550, which splits into
                // quotient 5 and remainder 50, and the remainder is then cut to 5.
                if (remainder != 0 && remainder % 10 == 0)
                {
                    remainder /= 10;
                }
                // A whole rate has no "p" part: 12.0 gives 1200, remainder 0, and so "12". For 5.5
                // the result is "5p5", and for 6.75 it is "6p75".
                string convertedDataRate = remainder == 0 ? quotient.ToString() : string.Format("{0}p{1}", quotient, remainder);

                return string.Format("MV887032A_p_{0}_{1}_{2}{3}{4}C", convertedDataRate, bandwidth, packetLength, userSetMac1Addr ? "U" : string.Empty, rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");

            }
            #endregion

            #region SisoB
            /// <summary>
            /// Builds the default name for a "b" waveform. The rate string is inserted verbatim,
            /// and the preamble becomes one letter.
            /// </summary>
            private static string GenerateSisoBDefaultFilename(string dataRate, int packetLength, string preamble, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                // Only the exact string "Long" gives "L". Every other value, including a different
                // case or null, gives "S".
                return string.Format("MV887030A_b_{0}_{1}{2}{3}{4}C", dataRate, packetLength, (preamble == "Long") ? "L" : "S", userSetMac1Addr ? "U" : string.Empty, rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }
            #endregion

            #region mimoN
            /// <summary>
            /// Builds the default name for an "n" waveform by adding flag letters after the packet
            /// length.
            /// </summary>
            private static string GenerateNDefaultFilename(int mcsNum, int bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode, SmoothingState smoothingState)
            {
                // The flags in order are: guard interval "L" or "S", "L" for LDPC, "S" when STBC
                // is off, "Sm" when smoothing is off, "U", and "_EH_". For example, MCS 7,
                // bandwidth 20, length 1000, guard "Short", BCC, STBC off, smoothing on, no user
                // address and standard timing give "MV887030A_n_MCS7_20_1000SSC".
                return string.Format("MV887030A_n_MCS{0}_{1}_{2}{3}{4}{5}{6}{7}{8}C", mcsNum, bandwidth, packetLength,
                    guardInterval == "Long" ? "L" : "S",
                    encoding == PacketEncoding.ldpc ? "L" : string.Empty,
                    stbcState == StbcState.off ? "S" : string.Empty,
                    smoothingState == SmoothingState.off ? "Sm" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }
            #endregion

            #region mimoAC
            /// <summary>
            /// Builds the default "ac" name without a stream count. The bandwidth is written as the
            /// enum's integer value, except MHz80p80, which is written as "80p80". The flags that
            /// follow match the "n" name but have no smoothing part.
            /// </summary>
            private static string GenerateSisoAcDefaultFilename(int mcsNum, Wlan80211acBW bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                return string.Format("MV887031A_ac_MCS{0}_{1}_{2}{3}{4}{5}{6}{7}C",
                    mcsNum,
                    bandwidth == Wlan80211acBW.MHz80p80 ? "80p80" : ((int)bandwidth).ToString(),
                    packetLength,
                    guardInterval == "Long" ? "L" : "S",
                    encoding == PacketEncoding.ldpc ? "L" : string.Empty,
                    stbcState == StbcState.off ? "S" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }

            /// <summary>
            /// Same as GenerateSisoAcDefaultFilename, but puts "x" and the stream count after the
            /// MCS. For example, MCS 9 with 2 streams gives "MCS9x2".
            /// </summary>
            private static string GenerateMimoAcDefaultFilename(int mcsNum, int numStreams, Wlan80211acBW bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                // The bandwidth, guard-interval and flag handling are the same as in the
                // single-stream "ac" name. Only the "MCS{0}x{1}" part differs.
                return string.Format("MV887031A_ac_MCS{0}x{1}_{2}_{3}{4}{5}{6}{7}{8}C",
                    mcsNum,
                    numStreams,
                    bandwidth == Wlan80211acBW.MHz80p80 ? "80p80" : ((int)bandwidth).ToString(),
                    packetLength,
                    guardInterval == "Long" ? "L" : "S",
                    encoding == PacketEncoding.ldpc ? "L" : string.Empty,
                    stbcState == StbcState.off ? "S" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }
            #endregion

            #region mimoAx
            /// <summary>
            /// Builds the default "ax" name. The PPDU format string is trimmed, and the guard
            /// interval is inserted verbatim rather than reduced to one letter.
            /// </summary>
            private static string GenerateSisoAxDefaultFilename(string PPDUFormat, int mcsNum, int bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                string PPDUFormat_tmp = "";
                // Drops the first three characters, so "HE_SU" becomes "SU". A string shorter than
                // three characters throws ArgumentOutOfRangeException, and null throws
                // NullReferenceException.
                PPDUFormat_tmp = PPDUFormat.Substring(3);

                // The encoding is always marked here, "L" for LDPC and "B" otherwise, unlike the
                // "n" and "ac" names, where BCC leaves that part empty.
                return string.Format("MV887033A_ax_{0}_MCS{1}_{2}_{3}_{4}{5}{6}{7}{8}C",
                    PPDUFormat_tmp,
                    mcsNum,
                    bandwidth,
                    packetLength,
                    guardInterval,
                    encoding == PacketEncoding.ldpc ? "L" : "B",
                    stbcState == StbcState.off ? "S" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }

            /// <summary>
            /// Multi-stream form of the "ax" name. It has the same PPDU-prefix trimming and flags,
            /// with "x" and the space-time stream count after the MCS.
            /// </summary>
            private static string GenerateMimoAxDefaultFilename(string PPDUFormat, int mcsNum, int spaceTimeStreams, int bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                string PPDUFormat_tmp = "";
                PPDUFormat_tmp = PPDUFormat.Substring(3);

                // Ten parts: the trimmed PPDU format, MCS x streams, bandwidth, length, guard
                // interval, then the encoding, STBC, user-address and timing flags.
                return string.Format("MV887033A_ax_{0}_MCS{1}x{2}_{3}_{4}_{5}{6}{7}{8}{9}C",
                    PPDUFormat_tmp,
                    mcsNum,
                    spaceTimeStreams,
                    bandwidth,
                    packetLength,
                    guardInterval,
                    encoding == PacketEncoding.ldpc ? "L" : "B",
                    stbcState == StbcState.off ? "S" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }
            #endregion

            #region sisoBe
            /// <summary>
            /// Builds the default "be" name. The PPDU handling and flag layout are the same as the
            /// single-stream "ax" name, with a different prefix.
            /// </summary>
            private static string GenerateSisoBeDefaultFilename(string PPDUFormat, int mcsNum, int bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                string PPDUFormat_tmp = "";
                PPDUFormat_tmp = PPDUFormat.Substring(3);

                return string.Format("MV887034A_be_{0}_MCS{1}_{2}_{3}_{4}{5}{6}{7}{8}C",
                    PPDUFormat_tmp,
                    mcsNum,
                    bandwidth,
                    packetLength,
                    guardInterval,
                    encoding == PacketEncoding.ldpc ? "L" : "B",
                    stbcState == StbcState.off ? "S" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }

            /// <summary>
            /// Builds a "be" name from the same inputs, with the same format string and arguments
            /// as GenerateSisoBeDefaultFilename, so equal inputs give equal names.
            /// </summary>
            private static string GenerateSisoBaDefaultFilename(string PPDUFormat, int mcsNum, int bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                string PPDUFormat_tmp = "";
                PPDUFormat_tmp = PPDUFormat.Substring(3);

                return string.Format("MV887034A_be_{0}_MCS{1}_{2}_{3}_{4}{5}{6}{7}{8}C",
                    PPDUFormat_tmp,
                    mcsNum,
                    bandwidth,
                    packetLength,
                    guardInterval,
                    encoding == PacketEncoding.ldpc ? "L" : "B",
                    stbcState == StbcState.off ? "S" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }

            /// <summary>
            /// Multi-stream "be" name. The first three characters of PPDUFormat are removed, and
            /// the MCS is followed by "x" and the space-time stream count.
            /// </summary>
            private static string GenerateMimoBeDefaultFilename(string PPDUFormat, int mcsNum, int spaceTimeStreams, int bandwidth, int packetLength, string guardInterval, PacketEncoding encoding, StbcState stbcState, bool userSetMac1Addr, RFGateTimingMode rfGateTimingMode)
            {
                string PPDUFormat_tmp = "";
                PPDUFormat_tmp = PPDUFormat.Substring(3);

                return string.Format("MV887034A_be_{0}_MCS{1}x{2}_{3}_{4}_{5}{6}{7}{8}{9}C",
                    PPDUFormat_tmp,
                    mcsNum,
                    spaceTimeStreams,
                    bandwidth,
                    packetLength,
                    guardInterval,
                    encoding == PacketEncoding.ldpc ? "L" : "B",
                    stbcState == StbcState.off ? "S" : string.Empty,
                    userSetMac1Addr ? "U" : string.Empty,
                    rfGateTimingMode == RFGateTimingMode.standard ? string.Empty : "_EH_");
            }
            #endregion

            #region bluetooth
            /// <summary>
            /// Name builder for Bluetooth packets that have no coding-scheme choice. It forwards to
            /// the four-argument overload.
            /// </summary>
            private static string GenerateBluetoothDefaultFilename(BluetoothPacketType packetType, int payloadLength, RFGateTimingMode rfGateTimingMode)
            {
                // S2 is passed as a fixed placeholder, because this overload has no coding-scheme
                // parameter of its own.
                return GenerateBluetoothDefaultFilename(packetType, BleLRCodingScheme.S2, payloadLength, rfGateTimingMode);
            }
            #endregion
  }
}
