/*
 * Simulated instrument session that stands in for a visa32 connection. Write splits the incoming
 * text into queries, which Query answers into a reply buffer, and set commands, which ApplySetting
 * stores as state. The Read methods then drain that buffer. The state is a fixed set of 64 segment
 * slots with a count and an active index, eight gates, and per-standard strings with default
 * values. After every non-gate setting the total capture time is recomputed from the segments in
 * use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using visa32cs;

using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation
{
    /// <summary>
    /// The simulated instrument session: its state, the visa32 members that would otherwise call
    /// the native VISA library, and the set commands that change the state which the queries read.
    /// </summary>
    public partial class FakeMT8870x : visa32
    {
        #region Construction

        /// <summary>
        /// Creates a simulated instrument that answers *IDN? with the given identity. It starts with
        /// no capture segments, as after a reset.
        /// </summary>
        public FakeMT8870x(Identity identity)
        {
            // The segmentSettings array is created by its field initializer before this body runs,
            // so ClearSegments can fill every slot here.
            this.identity = identity;
            ClearSegments();
            numberOfWavefile = waveformNames.Length;
            // The list starts with the file count and adds one path per name:
            // "6,waveform/MV887030A_ag_36_1000.xml,waveform/MV887030A_b_11_1000.xml,…".
            wavefile = numberOfWavefile.ToString(CultureInfo.InvariantCulture);
            foreach (string waveformName in waveformNames)
            {
                wavefile += ",waveform/" + waveformName + ".xml";
            }
        }

        #endregion

        #region Session members that would call the native library

        /// <summary>
        /// Applies a set command to the state. A query written here is answered by Query and its
        /// reply is kept for the Read calls that follow.
        /// </summary>
        public override int Write(string cmd)
        {
            // Trim removes surrounding whitespace and a trailing '\n'. A '?' anywhere in the text
            // routes the command to Query and not ApplySetting.
            string command = cmd.Trim();
            if (command.Contains("?"))
            {
                // Replies pile up, each ending in '\n'. Two queries written before one Read come
                // back together as "a\nb\n".
                replyBuffer.Append(Query(command)).Append('\n');
                return 0;
            }

            // "CONF:SRW:GATE:STAR 1, 0.001" gives the header "CONF:SRW:GATE:STAR" and the
            // parameters "1,0.001".
            int separator = command.IndexOf(' ');
            // The leading colon is removed so that ":CONF:SRW:FREQ" matches the same case label as
            // "CONF:SRW:FREQ". Only the first space divides the header from the parameters.
            string header = (separator < 0 ? command : command.Substring(0, separator)).TrimStart(':');
            // A command with no parameters, such as "*RST", gets an empty value.
            string value = separator < 0 ? string.Empty : command.Substring(separator + 1).Replace(" ", string.Empty);

            ApplySetting(header, value);
            return 0;
        }

        /// <summary>
        /// Binary writes carry the composite MIMO reference file; the simulator takes it whole.
        /// </summary>
        public override int Write(byte[] data)
        {
            // The bytes are ignored and success is reported.
            return 0;
        }

        public override int Read(out string result, out uint count)
        {
            // Returns the whole buffer and empties it. An empty buffer gives "" and a count of 0.
            result = replyBuffer.ToString();
            replyBuffer.Clear();
            count = (uint)result.Length;
            return 0;
        }

        public override string ReadString(int countToRead)
        {
            // Takes at most countToRead characters from the front and leaves the rest for the next
            // read. With a buffer of "1.5\n" and a count of 2, the call returns "1." and leaves
            // "5\n".
            string result = replyBuffer.ToString(0, Math.Min(countToRead, replyBuffer.Length));
            replyBuffer.Remove(0, result.Length);
            return result;
        }

        public override byte[] ReadByteArray(int countToRead)
        {
            // The array always has countToRead bytes, and a shorter reply is padded with zero
            // bytes. For example, "OK\n" read with a count of 8 gives three ASCII bytes followed
            // by five zeros.
            byte[] result = new byte[countToRead];
            byte[] read = Encoding.ASCII.GetBytes(ReadString(countToRead));
            Array.Copy(read, result, read.Length);
            return result;
        }

        /// <summary>
        /// These values are only stored for callers to set and read back; nothing here waits on the
        /// timeout or checks the termination character.
        /// </summary>
        public override uint Timeout { get; set; } = 2000;

        public override bool TerminationCharacterEnabled { get; set; } = true;

        public override byte TerminationCharacter { get; set; } = (byte)'\n';

        /// <summary>
        /// The simulator has no resource to open.
        /// </summary>
        public override void Open(string resource)
        {
        }

        public override int Clear()
        {
            // Drops any replies that have not been read.
            replyBuffer.Clear();
            return 0;
        }

        public override Visa32StatusByteFlags ReadStatusByte()
        {
            // No status bits are ever reported.
            return 0;
        }

        /// <summary>
        /// The simulator is found by its identity, not by a VISA search.
        /// </summary>
        public override List<string> FindResources(string expr)
        {
            // Always returns an empty list.
            return new List<string>();
        }

        protected override void Dispose(bool disposing)
        {
            // Pending replies are dropped before the base class releases its part.
            replyBuffer.Clear();
            base.Dispose(disposing);
        }

        #endregion

        #region Set commands

        /// <summary>
        /// Stores the value of a set command where the matching query reads it. Set commands with no
        /// state behind them, such as limits the simulator answers with fixed values, *CLS, INIT and
        /// ABOR, are accepted and change nothing.
        /// </summary>
        private void ApplySetting(string header, string value)
        {
            // Gate commands carry the gate number first: "CONF:SRW:GATE:ENAB 2,ON".
            if (header.StartsWith("CONF:SRW:GATE:", StringComparison.Ordinal) && value.Contains(","))
            {
                // The gate number is 1-based. "CONF:SRW:GATE:STAR 2,0.002" stores "0.002" at index
                // 1. A number outside 1 to 8 throws IndexOutOfRangeException, and a non-numeric
                // one throws FormatException.
                int gateIndex = Convert.ToInt32(value.Substring(0, value.IndexOf(',')), CultureInfo.InvariantCulture) - 1;
                string gateValue = value.Substring(value.IndexOf(',') + 1);
                // A gate header not listed below is accepted and changes nothing.
                switch (header)
                {
                    case "CONF:SRW:GATE:ENAB": gateEnable[gateIndex] = gateValue; break;
                    case "CONF:SRW:GATE:TYPE": gateType[gateIndex] = gateValue; break;
                    case "CONF:SRW:GATE:STAR": gateStart[gateIndex] = gateValue; break;
                    case "CONF:SRW:GATE:WIDT": gateWidth[gateIndex] = gateValue; break;
                }
                // Gate commands return before the capture-time update, because the gates do not
                // enter that total.
                return;
            }

            // The active segment is read before the switch, so every per-segment command below
            // changes the active slot. When no segment has been appended, slot 0 takes the values
            // but is not counted in the total capture time.
            FakeSegmentSettings segment = segmentSettings[activeSegmentIx];
            switch (header)
            {
                case "*RST":
                    ClearSegments();
                    break;

                // Segments
                case "CONF:SRW:SEGM:APP":
                    // Appending past 64 segments throws instead of overwriting a slot.
                    if (numberOfSegments == MaximumNumberOfSegments)
                    {
                        throw new InvalidOperationException("The fake holds no more than 64 segments");
                    }
                    // The new segment takes the next free slot and becomes active. With 2
                    // segments, an append fills slot 2, makes it active and raises the count to 3.
                    segmentSettings[numberOfSegments] = new FakeSegmentSettings(numberOfSegments);
                    segmentSettings[numberOfSegments].SegmentType = StandardOf(value);
                    activeSegmentIx = numberOfSegments;
                    numberOfSegments++;
                    break;
                case "CONF:SRW:SEGM:CLE":
                    ClearSegments();
                    break;
                case "CONF:SRW:SEGM:REM":
                    // The number is 1-based. Later slots move down one place over the removed
                    // slot, and the last slot is refilled with a blank segment. With 3 segments,
                    // "REM 2" moves slot 2 into slot 1 and leaves a count of 2.
                    int removedIx = Convert.ToInt32(value, CultureInfo.InvariantCulture) - 1;
                    for (int segmentIx = removedIx; segmentIx < MaximumNumberOfSegments - 1; segmentIx++)
                    {
                        segmentSettings[segmentIx] = segmentSettings[segmentIx + 1];
                    }
                    segmentSettings[MaximumNumberOfSegments - 1] = new FakeSegmentSettings();
                    numberOfSegments--;
                    // The active index is clamped to the remaining segments. An active index of 2
                    // becomes 1 in the example above, and it becomes 0 when no segments remain.
                    activeSegmentIx = Math.Max(0, Math.Min(activeSegmentIx, numberOfSegments - 1));
                    break;
                case "CONF:SRW:SEGM:ACT":
                    // The 1-based number is stored unchecked. A value outside 1 to 64 makes the
                    // slot lookup at the start of the next setting throw.
                    activeSegmentIx = Convert.ToInt32(value, CultureInfo.InvariantCulture) - 1;
                    break;
                case "CONF:SRW:STAN":
                    // Only the first comma-separated token names the standard, and any further
                    // parameters are ignored.
                    segment.SegmentType = StandardOf(value.Split(',')[0]);
                    break;
                case "CONF:SRW:SEGM:STAT":
                    segment.segmentState = value;
                    break;
                case "CONF:SRW:SEGM:PORT":
                    segment.SegmentIpPort = value;
                    break;
                case "CONF:SRW:SEGM:TMIM:IP":
                    segment.IpAddr = value.Trim('"');
                    segment.MimoConnected = segment.IpAddr != "0.0.0.0";
                    break;
                case "CONF:SRW:SEGM:AUT:OFDM:OVER:BW20":
                    // Exactly three values are expected, in the order below 1 GHz, 1 to 4 GHz, and
                    // above 4 GHz. Fewer than three throw IndexOutOfRangeException.
                    string[] overrides = value.Split(',');
                    segment.frequencyLessThan1GHz = overrides[0];
                    segment.frequencyBetween1GHzAnd4GHzInclusive = overrides[1];
                    segment.frequencyGreaterThan4GHz = overrides[2];
                    break;

                // Segment settings
                case "CONF:SRW:FREQ": segment.Frequency = value; break;
                case "CONF:SRW:POW": segment.Power = value; break;
                case "CONF:SRW:STIM": segment.SettlingTime = value; break;
                case "CONF:SRW:STPS": segment.SettlingTimePacketSync = value; break;
                case "CONF:SRW:DCON": segment.DownconversionMethod = value; break;
                case "CONF:SRW:CAPT:MODE": segment.CaptureMode = value; break;
                case "CONF:SRW:TIME": segment.CaptureTime = value; break;
                case "CONF:SRW:PACK": segment.NumberOfPackets = value; break;
                case "CONF:SRW:PACK:SKIP": segment.NumberOfPacketsToSkip = value; break;
                case "CONF:SRW:PDET:MLEN": segment.MinimumPacketLength = value; break;
                case "CONF:SRW:TRIG": segment.TriggerMode = value; break;
                case "CONF:SRW:TDEL": segment.TriggerDelay = value; break;
                case "CONF:SRW:TLEV": segment.TriggerLevel = value; break;
                case "CONF:SRW:PDTH": segment.PacketDetectorThreshold = value; break;
                case "CONF:SRW:SPEC:WIND": segment.spectrumWindow = value; break;
                case "CONF:SRW:DSSS:CMET": segment.WlanDsssEvmCalculationMethod = value; break;
                case "CONF:SRW:DSSS:ALM": segment.WlanDsssEvmAnalysisLengthMode = value; break;
                case "CONF:SRW:DSSS:ALEN": segment.WlanDsssEvmAnalysisLength = value; break;
                case "CONF:SRW:DSSS:CCTL": segment.WlanDsssEvmChipClockAnalysisLength = value; break;
                case "CONF:SRW:OFDM:ALM": segment.WlanOfdmEvmAnalysisLengthMode = value; break;
                case "CONF:SRW:OFDM:ALEN": segment.WlanOfdmEvmAnalysisLength = value; break;
                case "CONF:SRW:OFDM:CEAM": segment.WlanOfdmSymbolClockAnalysisLengthMode = value; break;
                case "CONF:SRW:OFDM:CEAL": segment.WlanOfdmSymbolClockAnalysisLength = value; break;
                case "CONF:SRW:OFDM:CEST": segment.WlanOfdmEvmChannelEstimation = value; break;
                case "CONF:SRW:OFDM:PTR": segment.WlanOfdmEvmPilotTracking = value; break;
                case "CONF:SRW:OFDM:MIMO:EVM:CORR": segment.WlanOfdmMimoEvmCorrection = value; break;
                case "CONF:SRW:OFDM:FCOR": segment.WlanOfdmEvmFreqCorrection = value; break;
                case "CONF:SRW:WLB:SMAS": segment.spectralMaskMode = value; break;
                case "CONF:SRW:BT:MODE": segment.btMode = value; break;
                case "CONF:SRW:BT:PACK": segment.btPacketType = value; break;
                case "CONF:SRW:BT:PAYL": segment.btPayloadType = value; break;
                case "CONF:SRW:BT:PLEN": segment.btPayloadLength = value; break;
                case "CONF:SRW:BT:FRAN:THR": segment.btFrequencyRangeThreshold = value; break;
                case "CONF:SRW:BLE:MODE": segment.bleMode = value; break;
                case "CONF:SRW:BLE:PAYL": segment.blePayloadType = value; break;
                case "CONF:SRW:BLE:PLEN": segment.blePayloadLength = value; break;
                case "CONF:SRW:BLE:CTET": segment.bleCTEType = value; break;
                case "CONF:SRW:BLE:CTEL": segment.bleCTELength = value; break;

                // Wlan
                case "CONF:SRW:WLB:DRAT": Wlan80211bDataRate = value; break;
                case "CONF:SRW:WLB:FTYP": Wlan80211bFilterType = value; break;
                case "CONF:SRW:WLB:FALP": Wlan80211bFilterAlpha = value; break;
                case "CONF:SRW:WLB:FBT": Wlan80211bFilterBt = value; break;
                case "CONF:SRW:WLG:DRAT": Wlan80211gDataRate = value; break;
                case "CONF:SRW:WLA:DRAT": Wlan80211aDataRate = value; break;
                case "CONF:SRW:WLP:DRAT": Wlan80211pDataRate = value; break;
                case "CONF:SRW:WLP:POW:PCL": wlan80211pTxPowerPowerClass = value; break;
                case "CONF:SRW:WLP:SMAS:PCL": wlan80211pSpectralMaskPowerClass = value; break;
                case "CONF:SRW:WLN:PFOR": Wlan80211nPpduFormat = value; break;
                case "CONF:SRW:WLN:PTYP": Wlan80211nPpduType = value; break;
                case "CONF:SRW:WLN:MCS": Wlan80211nMcsIndex = value; break;
                case "CONF:SRW:WLN:GINT": Wlan80211nGuardInterval = value; break;
                case "CONF:SRW:WLAC:GINT": Wlan80211acGuardInterval = value; break;
                case "CONF:SRW:WLAC:MCS": Wlan80211acMcsIndex = value; break;
                case "CONF:SRW:WLAC:PTYP": Wlan80211acPpduType = value; break;
                case "CONF:SRW:WLAC:SPEC:FSOF": Wlan80211acFullSpanFrequencyOffset = value; break;
                case "CONF:SRW:WLAC:SPEC:C80_80": wlan80211ac80_80SignalStatus = value; break;
                case "CONF:SRW:WLAX:GINT": Wlan80211axGuardInterval = value; break;
                case "CONF:SRW:WLAX:MCS": Wlan80211axMcsIndex = value; break;
                case "CONF:SRW:WLAX:PTYP": Wlan80211axPpduType = value; break;
                case "CONF:SRW:WLAX:PFOR": Wlan80211axPpduFormat = value; break;
                case "CONF:SRW:WLAX:LTFS": Wlan80211axLtfSize = value; break;
                case "CONF:SRW:WLAX:TB:LTFS": Wlan80211axLtfSizeTB = value; break;
                case "CONF:SRW:WLBE:GINT": Wlan80211beGuardInterval = value; break;
                case "CONF:SRW:WLBE:MCS": Wlan80211beMcsIndex = value; break;
                case "CONF:SRW:WLBE:PTYP": Wlan80211bePpduType = value; break;
                case "CONF:SRW:WLBE:PFOR": Wlan80211bePpduFormat = value; break;
                case "CONF:SRW:WLBE:LTFS": Wlan80211beLtfSize = value; break;
                case "CONF:SRW:WLBE:TB:LTFS": Wlan80211beLtfSizeTB = value; break;
                // The 802.11ax and 802.11be multi-user MCS commands share one field, so each
                // overwrites the other.
                case "CONF:SRW:WLAX:MU:MCS":
                case "CONF:SRW:WLBE:MU:MCS":
                    muMcsIndex = value;
                    break;

                // Bluetooth
                case "CONF:SRW:BT:ADDR": btAddress = value; break;
                case "CONF:SRW:BLE:PACK": blePacketType = value; break;
                case "CONF:SRW:BLE:LRC": blrCodingType = value; break;
                case "CONF:SRW:BLE:F1AV:LLIM": bleF1avLlim = value; break;
                case "CONF:SRW:BLE:F1AV:ULIM": bleF1avUlim = value; break;
                case "CONF:SRW:BLE:F2M:LLIM": bleF2MaxLlim = value; break;
                case "CONF:SRW:BLE:F21R:LLIM": bleF21RAvLim = value; break;
                case "CONF:SRW:BLE:BLR:F1AV:LLIM": Ble1MbpsF1avLlimStandard = value; break;
                case "CONF:SRW:BLE:BLR:F1AV:ULIM": Ble1MbpsF1avUlimStandard = value; break;

                // Measurement selections
                case "CONF:SRW:SEL:CW:POW": cwPowerSelect = value; break;
                case "CONF:SRW:SEL:CW:FREQ": cwFrequencySelect = value; break;
                case "CONF:SRW:SEL:CW:SPEC": cwSpectrumSelect = value; break;
                case "CONF:SRW:SEL:WLAN:POW": wlanTransmitPowerSelect = value; break;
                case "CONF:SRW:SEL:WLAN:SPOW": wlanStreamPowerSelect = value; break;
                case "CONF:SRW:SEL:WLAN:CPOW": wlanCrossPowerSelect = value; break;
                case "CONF:SRW:SEL:WLAN:DSSS:PRAM": wlanPowerProfileNumericSelect = value; break;
                case "CONF:SRW:SEL:WLAN:OFDM:FERR": wlanFrequencyErrorVsTimeSelect = value; break;
                case "CONF:SRW:SEL:WLAN:OFDM:PERR": wlanPhaseErrorVsSymbolsSelect = value; break;
                case "CONF:SRW:SEL:WLAN:PPR": wlanPowerProfileGraphicalSelect = value; break;
                case "CONF:SRW:SEL:WLAN:EVM:BAS": wlanEvmBasicSelect = value; break;
                case "CONF:SRW:SEL:WLAN:EVM:COMB": wlanEvmCombinedSelect = value; break;
                case "CONF:SRW:SEL:WLAN:SPEC:NUM": wlanTransmitSpectrumNumericSelect = value; break;
                case "CONF:SRW:SEL:WLAN:SPEC:FULL": wlanTransmitSpectrumFullSpanSelect = value; break;
                case "CONF:SRW:SEL:WLAN:MASK:FULL": wlanTransmitSpectrumFullMaskSelect = value; break;
                case "CONF:SRW:SEL:WLAN:SPEC:GRAPH": wlanTransmitSpectrumGraphicalSelect = value; break;
                case "CONF:SRW:SEL:WLAN:CONS": wlanEvmConstellationSelect = value; break;
                case "CONF:SRW:SEL:WLAN:CCDF": wlanCcdfSelect = value; break;
                case "CONF:SRW:SEL:WLAN:HAN": wlanHeaderAnalysisMeasureSelect = value; break;
                case "CONF:SRW:SEL:BT:POW": btTransmitPowerSelect = value; break;
                case "CONF:SRW:SEL:BT:MOD": btModSelect = value; break;
                case "CONF:SRW:SEL:BT:ICFT": btIcftSelect = value; break;
                case "CONF:SRW:SEL:BT:CDR": btCarrierDriftSelect = value; break;
                case "CONF:SRW:SEL:BT:ERTP": btEdrRelativePowerSelect = value; break;
                case "CONF:SRW:SEL:BT:ECM": btEdrModulationSelect = value; break;
                case "CONF:SRW:SEL:BT:EDP": btEdrDifferentialPhaseEncodingSelect = value; break;
                case "CONF:SRW:SEL:BT:PPR": btPowerBirstProfileSelect = value; break;
                case "CONF:SRW:SEL:BT:DEV": btDeviationVsSymbolSelect = value; break;
                case "CONF:SRW:SEL:BT:EYE": btEyeDiagramSelect = value; break;
                case "CONF:SRW:SEL:BT:SPEC": btSpectrumSelect = value; break;
                case "CONF:SRW:SEL:BT:VECT": btEdrVectorDiagramSelect = value; break;
                case "CONF:SRW:SEL:BT:CONS": btEdrConstellationSelect = value; break;
                case "CONF:SRW:SEL:BT:DEVM": btEdrDevmVsSymbolSelect = value; break;
                case "CONF:SRW:SEL:BT:ACP": btAdjacentChannelPowerSelect = value; break;
                case "CONF:SRW:SEL:BT:IBSP": btInBandSpuriousSelect = value; break;
                case "CONF:SRW:SEL:BT:BAND": bt20dBBandwidthSelect = value; break;
                case "CONF:SRW:SEL:BT:FRAN": btFrequencyRangeSelect = value; break;
                case "CONF:SRW:SEL:BLE:POW": bleTransmitPowerSelect = value; break;
                case "CONF:SRW:SEL:BLE:MOD": bleModSelect = value; break;
                case "CONF:SRW:SEL:BLE:CDR": bleCarrierDriftSelect = value; break;
                case "CONF:SRW:SEL:BLE:IBEM": bleInBandEmissionsSelect = value; break;

                case "SYST:COMM:NET:PORT": netPort = value; break;

                // Routing and path loss
                case "ROUT:PORT:CONN:DIR":
                    // "PORT1,PORT2" gives input PORT1 and output PORT2. With no comma, IndexOf
                    // returns -1, Substring(0) keeps the whole text, and both ports get the same
                    // value.
                    ipPort = value.Split(',')[0];
                    opPort = value.Substring(value.IndexOf(',') + 1);
                    break;
                case "ROUT:EXTL:TABL:SWIT": pathLossConfiguration.Mode = value; break;
                case "CALC:EXTL:TABL:SETT": pathLossConfiguration.SelectedTable = value; break;
                // Clears only the entries of the selected table, and creates that table if it is
                // new.
                case "CALC:EXTL:TABL:DEL": pathLossConfiguration.SelectedEntries.Clear(); break;
                case "CALC:EXTL:TABL:VAL":
                case "CALC:EXTL:TABL:VAL:ALL":
                    // Both forms add the whole value text as one entry to the selected table.
                    pathLossConfiguration.SelectedEntries.Add(value);
                    break;
            }

            // Runs after every non-gate command, including headers that matched no case, so the
            // total always reflects the current segments.
            UpdateTotalCaptureTime();
        }

        /// <summary>
        /// The standard whose SCPI token is given, as FakeSegmentSettings.SegmentName names it.
        /// </summary>
        private static WirelessStandard StandardOf(string token)
        {
            // One scratch segment is reused: each standard is set on it in turn, and its
            // SegmentName is compared exactly and case-sensitively with the token. The first match
            // wins, and a token that matches no standard throws.
            FakeSegmentSettings probe = new FakeSegmentSettings();
            foreach (WirelessStandard standard in Enum.GetValues(typeof(WirelessStandard)))
            {
                probe.SegmentType = standard;
                if (probe.SegmentName == token)
                {
                    return standard;
                }
            }
            throw new InvalidOperationException(string.Format("Unknown standard to fake: {0}", token));
        }

        private void ClearSegments()
        {
            // All 64 slots are replaced with blank segments, not just the ones in use, so no
            // values survive a reset or a later append.
            for (int segmentIx = 0; segmentIx < MaximumNumberOfSegments; segmentIx++)
            {
                segmentSettings[segmentIx] = new FakeSegmentSettings(segmentIx);
            }
            numberOfSegments = 0;
            activeSegmentIx = 0;
            UpdateTotalCaptureTime();
        }

        /// <summary>
        /// The capture time of all segments together, settling included.
        /// </summary>
        private void UpdateTotalCaptureTime()
        {
            // Adds capture and settling time over the appended slots only. Two segments with "0.5"
            // and "0.25" give "1.5".
            double total = 0;
            for (int segmentIx = 0; segmentIx < numberOfSegments; segmentIx++)
            {
                total += ToDouble(segmentSettings[segmentIx].CaptureTime) + ToDouble(segmentSettings[segmentIx].SettlingTime);
            }
            totalCaptureTime = total.ToString(CultureInfo.InvariantCulture);
        }

        private static double ToDouble(string value)
        {
            // NumberStyles.Float accepts a sign, a decimal point and an exponent such as "1E-3".
            // The invariant culture makes '.' the decimal separator whatever the system locale.
            return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Gates

        /// <summary>
        /// GateN reads index N-1 of the matching array, which holds the text last set by a gate
        /// command.
        /// </summary>
        private string Gate1Enable { get { return gateEnable[0]; } }
        private string Gate2Enable { get { return gateEnable[1]; } }
        private string Gate3Enable { get { return gateEnable[2]; } }
        private string Gate4Enable { get { return gateEnable[3]; } }
        private string Gate5Enable { get { return gateEnable[4]; } }
        private string Gate6Enable { get { return gateEnable[5]; } }
        private string Gate7Enable { get { return gateEnable[6]; } }
        private string Gate8Enable { get { return gateEnable[7]; } }
        private string Gate1Type { get { return gateType[0]; } }
        private string Gate2Type { get { return gateType[1]; } }
        private string Gate3Type { get { return gateType[2]; } }
        private string Gate4Type { get { return gateType[3]; } }
        private string Gate5Type { get { return gateType[4]; } }
        private string Gate6Type { get { return gateType[5]; } }
        private string Gate7Type { get { return gateType[6]; } }
        private string Gate8Type { get { return gateType[7]; } }
        private string Gate1Start { get { return gateStart[0]; } }
        private string Gate2Start { get { return gateStart[1]; } }
        private string Gate3Start { get { return gateStart[2]; } }
        private string Gate4Start { get { return gateStart[3]; } }
        private string Gate5Start { get { return gateStart[4]; } }
        private string Gate6Start { get { return gateStart[5]; } }
        private string Gate7Start { get { return gateStart[6]; } }
        private string Gate8Start { get { return gateStart[7]; } }
        private string Gate1Width { get { return gateWidth[0]; } }
        private string Gate2Width { get { return gateWidth[1]; } }
        private string Gate3Width { get { return gateWidth[2]; } }
        private string Gate4Width { get { return gateWidth[3]; } }
        private string Gate5Width { get { return gateWidth[4]; } }
        private string Gate6Width { get { return gateWidth[5]; } }
        private string Gate7Width { get { return gateWidth[6]; } }
        private string Gate8Width { get { return gateWidth[7]; } }

        #endregion

        #region State

        /// <summary>
        /// Path-loss tables by number, the selected one and the correction mode.
        /// </summary>
        private class FakePathLossConfiguration
        {
            /// <summary>
            /// Until a set command arrives, correction is "OFF" and table "1" is selected.
            /// </summary>
            public string Mode = "OFF";
            public string SelectedTable = "1";
            public Dictionary<string, List<string>> Tables = new Dictionary<string, List<string>>();

            /// <summary>
            /// A table that has never been written is created empty on first access, so even
            /// reading it adds it to Tables.
            /// </summary>
            public List<string> EntriesOf(string table)
            {
                if (!Tables.ContainsKey(table))
                {
                    Tables.Add(table, new List<string>());
                }
                return Tables[table];
            }

            public List<string> SelectedEntries
            {
                get { return EntriesOf(SelectedTable); }
            }
        }

        /// <summary>
        /// ApplySetting throws on an append at this count, and ClearSegments and REM fill all of
        /// these slots.
        /// </summary>
        private const int MaximumNumberOfSegments = 64;

        /// <summary>
        /// The constructor turns each name into a "waveform/&lt;name&gt;.xml" path in wavefile.
        /// </summary>
        private static readonly string[] waveformNames = { "MV887030A_ag_36_1000", "MV887030A_b_11_1000", "MV887030A_n_MCS7_20_1024LC", "MV887031A_ac_MCS9_40_1024LC", "MV887040A_DH1", "MV887040A_BLE" };

        private readonly Identity identity;
        /// <summary>
        /// Write appends replies here, and Read, ReadString, Clear and Dispose remove them.
        /// </summary>
        private readonly StringBuilder replyBuffer = new StringBuilder();

        // Segments
        private readonly FakeSegmentSettings[] segmentSettings = new FakeSegmentSettings[MaximumNumberOfSegments];
        /// <summary>
        /// Slots 0 to numberOfSegments-1 are in use, and activeSegmentIx picks the slot that
        /// segment commands change.
        /// </summary>
        private int numberOfSegments;
        private int activeSegmentIx;
        /// <summary>
        /// Stored as text in invariant culture, as UpdateTotalCaptureTime last computed it.
        /// </summary>
        private string totalCaptureTime;

        // Gates 1 to 8; only gate 1 is on at first.
        private readonly string[] gateEnable = { "ON", "OFF", "OFF", "OFF", "OFF", "OFF", "OFF", "OFF" };
        /// <summary>
        /// Indexed by gate number minus one and overwritten only by the gate branch of
        /// ApplySetting.
        /// </summary>
        private readonly string[] gateType = { "PACKET", "PACKET", "PACKET", "PACKET", "PACKET", "PACKET", "PACKET", "PACKET" };
        private readonly string[] gateStart = { "0", "0", "0", "0", "0", "0", "0", "0" };
        private readonly string[] gateWidth = { "0.001", "0.001", "0.001", "0.001", "0.001", "0.001", "0.001", "0.001" };

        // Wlan
        private string Wlan80211bDataRate = "11MBPS";
        private string Wlan80211bFilterType = "RRC";
        private string Wlan80211bFilterAlpha = "0.5";
        private string Wlan80211bFilterBt = "0.5";
        private string Wlan80211gDataRate = "54MBPS";
        private string Wlan80211aDataRate = "54MBPS";
        private string Wlan80211pDataRate = "10MHZ_27MBPS";
        private string wlan80211pTxPowerPowerClass = "A";
        private string wlan80211pSpectralMaskPowerClass = "A";
        private string Wlan80211nPpduFormat = "MIXED";
        private string Wlan80211nPpduType = "20M";
        private string Wlan80211nMcsIndex = "MCS7";
        private string Wlan80211nGuardInterval = "LONG";
        private string Wlan80211acGuardInterval = "LONG";
        private string Wlan80211acMcsIndex = "MCS9";
        private string Wlan80211acPpduType = "VHT80";
        private string Wlan80211acFullSpanFrequencyOffset = "0";
        private string wlan80211ac80_80SignalStatus = "SEPARATE";
        private string Wlan80211axGuardInterval = "0.8US";
        private string Wlan80211axMcsIndex = "MCS11";
        private string Wlan80211axPpduType = "HE80";
        private string Wlan80211axPpduFormat = "SU";
        private string Wlan80211axLtfSize = "X2";
        private string Wlan80211axLtfSizeTB = "X2";
        private string Wlan80211beGuardInterval = "0.8US";
        private string Wlan80211beMcsIndex = "MCS13";
        private string Wlan80211bePpduType = "HE80";
        private string Wlan80211bePpduFormat = "MU";
        private string Wlan80211beLtfSize = "X2";
        private string Wlan80211beLtfSizeTB = "X2";
        /// <summary>
        /// Starts as 74 comma-joined "OFF" entries. A MU MCS command replaces the whole text with
        /// the value sent, which has its spaces already removed.
        /// </summary>
        private string muMcsIndex = string.Join(",", Enumerable.Repeat("OFF", 74));

        // Bluetooth
        private string btAddress = "112233445566";
        private string blePacketType = "BLE";
        private string blrCodingType = "S8";
        private string bleF1avLlim = "225000";
        private string bleF1avUlim = "275000";
        private string bleF2MaxLlim = "185000";
        private string bleF21RAvLim = "0.8";
        private string Ble1MbpsF1avLlimStandard = "225000";
        private string Ble1MbpsF1avUlimStandard = "275000";

        // Measurement selections
        private string cwPowerSelect = "1";
        private string cwFrequencySelect = "1";
        private string cwSpectrumSelect = "1";
        private string wlanTransmitPowerSelect = "1";
        private string wlanStreamPowerSelect = "1";
        private string wlanCrossPowerSelect = "1";
        private string wlanPowerProfileNumericSelect = "1";
        private string wlanFrequencyErrorVsTimeSelect = "1";
        private string wlanPhaseErrorVsSymbolsSelect = "1";
        private string wlanPowerProfileGraphicalSelect = "1";
        private string wlanEvmBasicSelect = "1";
        private string wlanEvmCombinedSelect = "1";
        private string wlanTransmitSpectrumNumericSelect = "1";
        private string wlanTransmitSpectrumFullSpanSelect = "1";
        private string wlanTransmitSpectrumFullMaskSelect = "1";
        private string wlanTransmitSpectrumGraphicalSelect = "1";
        private string wlanEvmConstellationSelect = "1";
        private string wlanCcdfSelect = "1";
        private string wlanHeaderAnalysisMeasureSelect = "1";
        private string btTransmitPowerSelect = "1";
        private string btModSelect = "1";
        private string btIcftSelect = "1";
        private string btCarrierDriftSelect = "1";
        private string btEdrRelativePowerSelect = "1";
        private string btEdrModulationSelect = "1";
        private string btEdrDifferentialPhaseEncodingSelect = "1";
        private string btPowerBirstProfileSelect = "1";
        private string btDeviationVsSymbolSelect = "1";
        private string btEyeDiagramSelect = "1";
        private string btSpectrumSelect = "1";
        private string btEdrVectorDiagramSelect = "1";
        private string btEdrConstellationSelect = "1";
        private string btEdrDevmVsSymbolSelect = "1";
        private string btAdjacentChannelPowerSelect = "1";
        private string btInBandSpuriousSelect = "1";
        private string bt20dBBandwidthSelect = "1";
        private string btFrequencyRangeSelect = "1";
        private string bleTransmitPowerSelect = "1";
        private string bleModSelect = "1";
        private string bleCarrierDriftSelect = "1";
        private string bleInBandEmissionsSelect = "1";

        // Routing, path loss and waveform files
        // The socket port the instrument reports for its resource.
        private string netPort = "56001";
        /// <summary>
        /// Both ports are set together by ROUT:PORT:CONN:DIR.
        /// </summary>
        private string ipPort = "PORT1";
        private string opPort = "PORT1";
        private readonly FakePathLossConfiguration pathLossConfiguration = new FakePathLossConfiguration();
        /// <summary>
        /// Built once in the constructor as the file count followed by one path per waveform name.
        /// </summary>
        private readonly string wavefile;
        private readonly int numberOfWavefile;

        #endregion
    }
}
