using System;
using visa32cs;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation
{
    public partial class FakeMT8870x : visa32
    {
        /// <summary>
        /// Answers one text query the way the instrument would. Fetch queries are matched by
        /// substring first, then the exact trimmed text is tried against fixed answers, then three
        /// prefix checks run, and anything left throws. Each substring check returns at once, so
        /// the order of the checks decides which handler runs. A key that is also found inside a
        /// longer command has to come after that longer command.
        /// </summary>
        public override string Query(string dataToWrite)
        {
            // The command and its parameters are split on spaces, with empty pieces dropped.
            // Doubled spaces therefore do not create empty parameters.
            var vectorCheck = dataToWrite.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Only the first token, the command header, is split on colons, and only to see
            // whether it holds anything besides colons.
            var rawstr = vectorCheck[0].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // A header made of colons alone, such as ":::", leaves no pieces, so the query gets an
            // empty answer instead of reaching the dispatch below.
            if (rawstr.Length == 0)
            {
                return "";
            }

            // index starts at 1 because first chunck will have comand - syntax "CMD [P1][,P2]..."
            var t1 = string.Empty;                      // will be the raw string containing all params
            var t2 = string.Empty;                      // will be the first param String
            var t3 = string.Empty;                      // will be the 2nd param String
            // Holds the third parameter string.
            var t4 = string.Empty;
            // Holds the fourth parameter string. Parameters past the fourth are never read.
            var t5 = string.Empty;

            // This stays null when the query has no parameters, and only t1 through t5 are read
            // after this point.
            string[] tArray = null;

            // With no text after the header, t1 through t5 stay empty strings. Any branch below
            // that converts one of them then throws a FormatException, so fetch queries must carry
            // every index their branch reads.
            if (vectorCheck.Length > 1)
            {
                // Starts at 1 because the first token is the command header, not a parameter.
                for (var txtCnt = 1; txtCnt < vectorCheck.Length; txtCnt++)
                {
                    // The tokens are joined with no separator, so the spaces after commas
                    // disappear. For example, "FETC:SRW:PACK:WLAN:POW? 1, 3" gives t1 = "1,3".
                    t1 += vectorCheck[txtCnt].Trim();
                }

                // Empty entries are dropped, so "1,,3" gives two parameters, "1" and "3", rather
                // than three. Later values then move into earlier fields.
                tArray = t1.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // Each nested check fills one more field only when that many parameters exist.
                // This keeps fewer parameters from throwing at this step.
                if (tArray.Length > 0)
                {
                    t2 = tArray[0];
                    if (tArray.Length > 1)
                    {
                        t3 = tArray[1];
                        if (tArray.Length > 2)
                        {
                            t4 = tArray[2];
                            if (tArray.Length > 3)
                            {
                                t5 = tArray[3];
                            }
                        }
                    }
                }
            }
            
            //Get System Info requires a parameter
            if(dataToWrite.Contains("SYST:INF?"))
            {
                // Receives the full command rather than t2, unlike the fetch handlers below.
                return GenerateSystemInfoResponse(dataToWrite.Trim());
            }

            //CW Methods
            if (dataToWrite.Contains("FETC:SRW:SUMM:CW:POW?"))
            {
                // The first parameter is passed as the first argument, and 0 fills the second
                // argument for this summary form.
                return GenerateCWPowerSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:CW:FREQ?"))
            {
                return GenerateCWFrequencySummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:CW:SPEC:ASC?"))
            {
                // The fixed 4096 is handed to the spectrum generator together with the segment
                // index.
                return GenerateCwAsciiSpectralProfile(Convert.ToInt32(t2), 0, 4096);
            }

            //Wlan Methods
            if( dataToWrite.Contains("FETC:SRW:SUMM:WLAN:POW?") )
            {
                // Summary forms pass 0 where the matching packet forms pass the second parameter.
                return GenerateWlanPowerSummaryResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:POW?"))
            {
                // The packet form needs two parameters, and the second goes where the summary form
                // passes 0.
                return GenerateWlanPowerPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:SPOW?"))
            {
                // Stream power summary and packet use the same generator. Only the second argument
                // differs.
                return GenerateWlanStreamPowerResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:SPOW?"))
            {
                // The second parameter replaces the 0 that the summary form passes.
                return GenerateWlanStreamPowerResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:CPOW?"))
            {
                // Cross power summary and packet share one generator.
                return GenerateWlanCrossPowerResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:CPOW?"))
            {
                // Passes the second parameter where the summary form passes 0.
                return GenerateWlanCrossPowerResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:DSSS:PRAM?"))
            {
                // The DSSS power-profile summary passes 0 as its second argument.
                return GenerateWlanPowerProfileNumericSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:DSSS:PRAM?"))
            {
                // Packet variant of the DSSS power-profile numbers.
                return GenerateWlanPowerProfileNumericSummary(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            // Contains "EVM?", which is not a substring of the ":EVM:COMB?" command below, so that
            // combined query does not land here. This summary form reads t3 as its third argument
            // and needs two parameters.
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:EVM?"))
            {
                // A missing second parameter makes Convert.ToInt32 throw on the empty t3.
                return GenerateWlanOfdmEvmSummary(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:EVM?"))
            {
                // The packet form reads three parameters, t2 through t4.
                return GenerateWlanOfdmEvmSummary(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:EVM:COMB?"))
            {
                // Reached only for the combined-EVM command. The plain EVM key above stops at
                // "EVM?" and does not match it.
                return GenerateWlanOfdmCombinedEvmSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:EVM:COMB?"))
            {
                return GenerateWlanOfdmCombinedEvmSummary(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:AEVM?"))
            {
                // "AEVM?" does not occur inside "AEVM:RU?" or "AEVM:RU:SYMB?", so those RU queries
                // pass this check and reach their own branches further down.
                return GenerateWlanOfdmAdvancedEvmSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:AEVM?"))
            {
                return GenerateWlanOfdmAdvancedEvmSummary(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:FERR?"))
            {
                // Frequency error against time. The summary form passes 0 as its second argument.
                return GenerateWlanOfdmFrequencyErrorVsTimeResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:FERR?"))
            {
                return GenerateWlanOfdmFrequencyErrorVsTimeResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:PERR?"))
            {
                // Phase error against symbol. The summary form passes 0 as its second argument.
                return GenerateWlanOfdmPhaseErrorVsSymbolResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:PERR?"))
            {
                return GenerateWlanOfdmPhaseErrorVsSymbolResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:DSSS:EVM?"))
            {
                // The DSSS EVM summary passes 0 as its second argument.
                return GenerateWlanDsssEvmSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:DSSS:EVM?"))
            {
                return GenerateWlanDsssEvmSummary(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:SPEC:NUM?"))
            {
                // The summary form needs two parameters, and the second becomes the third
                // argument.
                return GenerateWlanSpectralNumericSummary(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:SPEC:NUM?"))
            {
                // The packet form needs three parameters.
                return GenerateWlanSpectralNumericSummary(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:SPEC:GRAP:ASC?"))
            {
                // 4096 and 2 are passed as fixed arguments, the same for the summary and packet
                // forms.
                return GenerateWlanAsciiSpectralProfile(Convert.ToInt32(t2), 0, 4096, 2);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:SPEC:GRAP:ASC?"))
            {
                return GenerateWlanAsciiSpectralProfile(Convert.ToInt32(t2), Convert.ToInt32(t3), 4096, 2);
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:PPR:AVER:ASC?"))
            {
                // 1024 is passed as a fixed argument, the same for the summary and packet forms.
                return GenerateWlanAsciiPowerProfile(Convert.ToInt32(t2), 0, 1024);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:PPR:AVER:ASC?"))
            {
                return GenerateWlanAsciiPowerProfile(Convert.ToInt32(t2), Convert.ToInt32(t3), 1024);
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:CCDF:ASC?"))
            {
                // 120 and 2 are passed as fixed arguments, the same for the summary and packet
                // forms.
                return GenerateWlanAsciiCcdfProfile(Convert.ToInt32(t2), 0, 120, 2);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:CCDF:ASC?"))
            {
                return GenerateWlanAsciiCcdfProfile(Convert.ToInt32(t2), Convert.ToInt32(t3), 120, 2);
            }

            //Bluetooth Methods
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:POW?"))
            {
                // The Bluetooth summary forms pass 0 as their second argument, like the WLAN ones.
                return GenerateBtPowerSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:POW?"))
            {
                // The packet form uses the second parameter where the summary form passes 0.
                return GenerateBtPowerPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:MOD?"))
            {
                return GenerateBtModSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:MOD?"))
            {
                return GenerateBtModPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:CDR?"))
            {
                return GenerateBtCarrierDriftSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:CDR?"))
            {
                return GenerateBtCarrierDriftPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:ICFT?"))
            {
                return GenerateBtIcftSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:ICFT?"))
            {
                return GenerateBtIcftPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:ERTP?"))
            {
                // The summary and packet checks for ERTP, ACP and IBSP are interleaved, but their
                // keys differ in the SUMM or PACK part, so the order does not change the result.
                return GenerateBtErtSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:ACP?"))
            {
                return GenerateBtAcpSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:IBSP?"))
            {
                return GenerateBtIbsSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:ACP?"))
            {
                return GenerateBtAcpPacket(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:IBSP?"))
            {
                return GenerateBtIbsPacket(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:ERTP?"))
            {
                return GenerateBtErtPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:ECM?"))
            {
                return GenerateBtEcmSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:ECM?"))
            {
                return GenerateBtEcmPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:EDP?"))
            {
                return GenerateBtEdpSummaryResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:EDP?"))
            {
                return GenerateBtEdpPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:BAND?"))
            {
                // The 20 dB bandwidth summary passes 0 as its second argument.
                return GenerateBtBr20dBBandwidthSummaryResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:BAND?"))
            {
                return GenerateBtBr20dBBandwidthPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BT:FRAN?"))
            {
                // The frequency-range summary passes 0 as its second argument.
                return GenerateBtFrequencyRangeSummaryResult(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BT:FRAN?"))
            {
                return GenerateBtFrequencyRangePacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }

            //Bluetooth LE methods

            if (dataToWrite.Contains("FETC:SRW:SUMM:BLE:POW?"))
            {
                // The BLE summary forms pass 0 as their second argument.
                return GenerateBlePowerSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BLE:POW?"))
            {
                return GenerateBlePowerPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BLE:MOD?"))
            {
                return GenerateBleModSummary(Convert.ToInt32(t2), 0);
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BLE:MOD?"))
            {
                return GenerateBleModPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BLE:CDR?"))
            {
                // Unlike the plain BLE power and modulation queries, carrier drift reads a second
                // parameter into its third argument.
                return GenerateBleCarrierDriftSummary(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BLE:CDR?"))
            {
                // The packet form of carrier drift needs three parameters.
                return GenerateBleCarrierDriftPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:BLE:IBEM?"))
            {
                // The in-band emissions summary needs two parameters.
                return GenerateBleInBandEmissionsSummaryResult(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:BLE:IBEM?"))
            {
                // The packet form of in-band emissions needs three parameters.
                return GenerateBleInBandEmissionsPacketResult(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }

            // General

            if (dataToWrite.Contains("FETC:SRW:SEGM:IDEN?"))
            {
                // The segment-identification query passes 0 as its packet argument.
                return GenerateAutoIdSegmentInfo(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:IDEN?"))
            {
                // The packet form of identification reads three parameters.
                return GenerateAutoIdSegmentInfo(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }
            // Matched as a substring, so every query containing "SMAS:ULIM?" gets its answer here,
            // whatever standard prefix comes in front, except the 802.11ax and 802.11be ones, which
            // the switch below answers. The full raw query goes to the handler.
            if (dataToWrite.Contains("SMAS:ULIM?") && !dataToWrite.Contains("CONF:SRW:WLAX:") && !dataToWrite.Contains("CONF:SRW:WLBE:"))
            {
                return GetSpectralMaskLimits(dataToWrite);
            }
            if (dataToWrite.Contains("CONF:SRW:WLP:SMAS:PCL:ULIM?"))
            {
                return Get80211pSpectralMaskPowerClassLimits(dataToWrite);
            }
            if (dataToWrite.Contains("CALC:EXTL:TABL:COUN?"))
            {
                // The trimmed command is passed so the handler can read its own parameter.
                return GetPathLossTableListCount(dataToWrite.Trim());
            }
            if (dataToWrite.Contains("CALC:EXTL:TABL:SETT?"))
            {
                // Takes no arguments, so any parameters in the query are ignored.
                return GetSelectedPathLossTable();
            }            
            // "VAL?" does not occur inside "VAL:ALL?". Both checks call the same handler with the
            // trimmed command.
            if (dataToWrite.Contains("CALC:EXTL:TABL:VAL?"))
            {
                return GetSelectedPathLossTableEntry(dataToWrite.Trim());
            }
            if (dataToWrite.Contains("CALC:EXTL:TABL:VAL:ALL?"))
            {
                return GetSelectedPathLossTableEntry(dataToWrite.Trim());
            }
            if (dataToWrite.Contains("STAT:SRW:TMIM:CONN?"))
            {
                return GenerateTrueMimoConnectionStatistics();
            }

            // Capture information; with an extension code ("CINF? 1") in its extended form.
            if (dataToWrite.Contains("FETC:SRW:CINF?"))
            {
                return GenerateCaptureInfo(t2);
            }

            if (dataToWrite.Contains("FETC:SRW:IQ:INFO?"))
            {
                // Reads only the first parameter.
                return GenerateIQInfo(Convert.ToInt32(t2));
            }

            // The BLE CTE summary needs two parameters.
            if (dataToWrite.Contains("FETC:SRW:SUMM:BLE:CTE:TPST?"))
            {
                return GenerateBleTPSTInfo(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            // The packet form needs three parameters.
            if (dataToWrite.Contains("FETC:SRW:PACK:BLE:CTE:TPST?"))
            {
                return GenerateBleTPSTInfo(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }

            // The RU-based EVM summary needs two parameters.
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:AEVM:RU?"))
            {
                // "AEVM:RU?" does not occur inside "AEVM:RU:SYMB?", so the per-symbol queries
                // still reach their own branch further down.
                return GenerateWlanOfdmEvmVsRUResult(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:AEVM:RU?"))
            {
                return GenerateWlanOfdmEvmVsRUResult(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }
            // Power per RU. The summary form needs two parameters.
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:POW:RU?"))
            {
                return GenerateWlanOfdmPowerVsRUResult(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:POW:RU?"))
            {
                return GenerateWlanOfdmPowerVsRUResult(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }

            // The 802.11ax and 802.11be MU MCS queries share one generator.
            if (dataToWrite.Contains("CONF:SRW:WLAX:MU:MCS?"))
            {
                return GenerateWlanOfdmMUMCSResult();
            }

            if (dataToWrite.Contains("CONF:SRW:WLBE:MU:MCS?"))
            {
                return GenerateWlanOfdmMUMCSResult();
            }

            // IQ imbalance per RU. The summary form needs two parameters.
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:IQIM:RU?"))
            {
                return GenerateWlanOfdmIqImVsRUResult(Convert.ToInt32(t2), 0, Convert.ToInt32(t3));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:IQIM:RU?"))
            {
                return GenerateWlanOfdmIqImVsRUResult(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4));
            }
            if (dataToWrite.Contains("FETC:SRW:SUMM:WLAN:OFDM:AEVM:RU:SYMB?"))
            {
                // The per-symbol summary needs three parameters.
                return GenerateWlanOfdmEvmVsRUVsSymbolResult(Convert.ToInt32(t2), 0, Convert.ToInt32(t3), Convert.ToInt32(t4));
            }
            if (dataToWrite.Contains("FETC:SRW:PACK:WLAN:OFDM:AEVM:RU:SYMB?"))
            {
                // The per-symbol packet form needs all four parameters, t2 through t5.
                return GenerateWlanOfdmEvmVsRUVsSymbolResult(Convert.ToInt32(t2), Convert.ToInt32(t3), Convert.ToInt32(t4), Convert.ToInt32(t5));
            }

            

            // Needs an exact match on the trimmed query. Cases with parameters, such as the gate
            // queries, match only when written with exactly one space and no extra parameters.
            switch (dataToWrite.Trim())
            {
                // Device identification
                case "*IDN?":
                    // Comes from the identity object's ToString.
                    return identity.ToString();
                case "*IDN? 1":
                    // A module answers with its mainframe's identity.
                    return identity.Parent.ToString();
                case "*OPC?":
                    return "1";
                case "*ESR?":
                    return "0";
                case "SYST:LANG?":
                    return "SCPI";


                // Error handling
                case "SYST:ERR:COUN?":
                    return "0";
                case "SYST:ERR?":
                    // Always reports an empty error queue.
                    return "0,\"No Error\"";
                case "SYST:ERR:ALL?":
                    return "0,\"No Error\"";
                case "SYST:ERR:CODE?":
                case "SYST:ERR:CODE:NEXT?":
                    return "0";
                case "SYST:ERR:CODE:ALL?":
                    return "0";

                // System info
                case "SYST:INF:MAIN?":
                    return GenerateSystemInfoMainResponse();

                case "SYST:INF:DEV:ID?":
                    return "00010";

                case "SYST:VERS?":
                    return "01.06.10a";

                case "STAT:SRW:VERS?":
                    return "02.007.000.000";

                case "ROUT:EXTL:TABL:SWIT?":
                    // Read from the path-loss configuration currently held.
                    return pathLossConfiguration.Mode;

                case "CONF:SRW:SEGM:NUMB?":
                    // Converts the segment count field to text.
                    return numberOfSegments.ToString();

                case "CONF:SRW:SEGM:STAT?":
                    return segmentSettings[activeSegmentIx].segmentState;

                case "CONF:SRW:SEGM:PORT?":		// Returns the TMIM remote address  <string>
                    // All segment reads use activeSegmentIx. It has to be a valid index into
                    // segmentSettings, or these cases throw.
                    return segmentSettings[activeSegmentIx].SegmentIpPort;
                case "CONF:SRW:SEGM:TMIM:IP?":
                    return segmentSettings[activeSegmentIx].IpAddr;
                case "CONF:SRW:SEGM:AUT:OFDM:OVER:BW20?":
                    // Returns three fields in order: below 1 GHz, from 1 GHz to 4 GHz inclusive,
                    // and above 4 GHz.
                    return String.Format("{0},{1},{2}",
                        segmentSettings[activeSegmentIx].frequencyLessThan1GHz,
                        segmentSettings[activeSegmentIx].frequencyBetween1GHzAnd4GHzInclusive,
                        segmentSettings[activeSegmentIx].frequencyGreaterThan4GHz);

                case "CONF:SRW:DSSS:CMET?":
                    return segmentSettings[activeSegmentIx].WlanDsssEvmCalculationMethod;

                case "CONF:SRW:DSSS:ALM?":
                    return segmentSettings[activeSegmentIx].WlanDsssEvmAnalysisLengthMode;

                case "CONF:SRW:DSSS:ALEN?":
                    return segmentSettings[activeSegmentIx].WlanDsssEvmAnalysisLength;

                case "CONF:SRW:DSSS:CCTL?":
                    return segmentSettings[activeSegmentIx].WlanDsssEvmChipClockAnalysisLength;

                case "CONF:SRW:OFDM:ALM?":
                    return segmentSettings[activeSegmentIx].WlanOfdmEvmAnalysisLengthMode;

                case "CONF:SRW:OFDM:ALEN?":
                    return segmentSettings[activeSegmentIx].WlanOfdmEvmAnalysisLength;

                case "CONF:SRW:OFDM:CEAM?":
                    return segmentSettings[activeSegmentIx].WlanOfdmSymbolClockAnalysisLengthMode;

                case "CONF:SRW:OFDM:CEAL?":
                    return segmentSettings[activeSegmentIx].WlanOfdmSymbolClockAnalysisLength;

                case "CONF:SRW:OFDM:CEST?":
                    return segmentSettings[activeSegmentIx].WlanOfdmEvmChannelEstimation;

                case "CONF:SRW:OFDM:PTR?":
                    return segmentSettings[activeSegmentIx].WlanOfdmEvmPilotTracking;

                case "CONF:SRW:OFDM:MIMO:EVM:CORR?":
                    return segmentSettings[activeSegmentIx].WlanOfdmMimoEvmCorrection;

                case "CONF:SRW:OFDM:FCOR?":
                    return segmentSettings[activeSegmentIx].WlanOfdmEvmFreqCorrection;

                case "CONF:SRW:SEGM:ACT?":
                    // The stored index is zero-based and the reply is one-based. For example,
                    // index 0 returns "1".
                    return ((activeSegmentIx + 1).ToString());

                // Segment settings
                case "CONF:SRW:STAN?":
                    // The segment name is followed by the fixed text "SEGMENT1", whichever segment
                    // is active.
                    return String.Format("{0},SEGMENT1", segmentSettings[activeSegmentIx].SegmentName);
                case "CONF:SRW:FREQ?":
                    return segmentSettings[activeSegmentIx].Frequency;
                case "CONF:SRW:POW?":
                    return segmentSettings[activeSegmentIx].Power;
                case "CONF:SRW:STIM?":
                    return segmentSettings[activeSegmentIx].SettlingTime;
                case "CONF:SRW:STPS?":
                    return segmentSettings[activeSegmentIx].SettlingTimePacketSync;
                case "CONF:SRW:DCON?":
                    return segmentSettings[activeSegmentIx].DownconversionMethod;
                case "CONF:SRW:CAPT:TIME?":
                    // The total capture time is a single field and does not depend on the active
                    // segment.
                    return totalCaptureTime;
                case "CONF:SRW:TIME?":
                    return segmentSettings[activeSegmentIx].CaptureTime;
                case "CONF:SRW:PACK?":
                    return segmentSettings[activeSegmentIx].NumberOfPackets;
                case "CONF:SRW:PACK:SKIP?":
                    return segmentSettings[activeSegmentIx].NumberOfPacketsToSkip;
                case "CONF:SRW:PDET:MLEN?":
                    return segmentSettings[activeSegmentIx].MinimumPacketLength;

                // Wlan
                case "CONF:SRW:WLB:DRAT?":
                    return Wlan80211bDataRate;
                case "CONF:SRW:WLB:FTYP?":
                    return Wlan80211bFilterType;
                case "CONF:SRW:WLB:FALP?":
                    return Wlan80211bFilterAlpha;
                case "CONF:SRW:WLB:FBT?":
                    return Wlan80211bFilterBt;
                case "CONF:SRW:WLB:SMAS?":
                    return segmentSettings[activeSegmentIx].spectralMaskMode;
                case "CONF:SRW:WLG:DRAT?":
                    return Wlan80211gDataRate;
                case "CONF:SRW:WLA:DRAT?":
                    return Wlan80211aDataRate;
                case "CONF:SRW:WLP:DRAT?":
                    return Wlan80211pDataRate;

                // Wlan 80211p power params
                case "CONF:SRW:WLP:POW:PCL?":
                    return wlan80211pTxPowerPowerClass;
                case "CONF:SRW:WLP:SMAS:PCL?":
                    return wlan80211pSpectralMaskPowerClass;
                case "CONF:SRW:WLN:PFOR?":		// Returns the Wlan 802.11n packet format <string>
                    return Wlan80211nPpduFormat;
                case "CONF:SRW:WLN:PTYP?":		// Returns the Wlan 802.11n packet type <string>
                    return Wlan80211nPpduType;
                case "CONF:SRW:WLN:MCS?":		// Returns the Wlan 802.11n MCS index <string>
                    return Wlan80211nMcsIndex;
                case "CONF:SRW:WLN:GINT?":		// Returns the Wlan 802.11n guard interval <string>
                    return Wlan80211nGuardInterval;

                case "CONF:SRW:WLAC:GINT?":		// Sets and queries the guard interval. sec [str]
                    return Wlan80211acGuardInterval;
                case "CONF:SRW:WLAC:MCS?":		// Sets and queries the MCS. index model=1,2,3 [str]
                    return Wlan80211acMcsIndex;
                case "CONF:SRW:WLAC:PTYP?":		// Sets and queries the packet type. model=1,2,3 [str]
                    return Wlan80211acPpduType;
                case "CONF:SRW:WLAC:SPEC:FSOF?": // Sets and queries the channel frequency offset. model=2,3 [str]
                    return Wlan80211acFullSpanFrequencyOffset;
                case "CONF:SRW:WLAC:SPEC:C80_80?": // Sets and queries the signal status for 80+80 DUT. model=3 [str]
                    return wlan80211ac80_80SignalStatus;

                // Select measurements parameters
                case "CONF:SRW:SEL:CW:POW?":
                    return cwPowerSelect;
                case "CONF:SRW:SEL:CW:FREQ?":
                    return cwFrequencySelect;
                case "CONF:SRW:SEL:CW:SPEC?":
                    return cwSpectrumSelect;

                case "CONF:SRW:SEL:WLAN:POW?":
                    return wlanTransmitPowerSelect;
                case "CONF:SRW:SEL:WLAN:SPOW?":
                    return wlanStreamPowerSelect;
                case "CONF:SRW:SEL:WLAN:CPOW?":
                    return wlanCrossPowerSelect;
                case "CONF:SRW:SEL:WLAN:DSSS:PRAM?":
                    return wlanPowerProfileNumericSelect;
                case "CONF:SRW:SEL:WLAN:OFDM:FERR?":
                    return wlanFrequencyErrorVsTimeSelect;
                case "CONF:SRW:SEL:WLAN:OFDM:PERR?":
                    return wlanPhaseErrorVsSymbolsSelect;
                case "CONF:SRW:SEL:WLAN:PPR?":
                    return wlanPowerProfileGraphicalSelect;
                case "CONF:SRW:SEL:WLAN:EVM:BAS?":
                    return wlanEvmBasicSelect;
                case "CONF:SRW:SEL:WLAN:EVM:COMB?":
                    return wlanEvmCombinedSelect;
                case "CONF:SRW:SEL:WLAN:SPEC:NUM?":
                    return wlanTransmitSpectrumNumericSelect;
                case "CONF:SRW:SEL:WLAN:SPEC:FULL?":
                    return wlanTransmitSpectrumFullSpanSelect;
                case "CONF:SRW:SEL:WLAN:MASK:FULL?":
                    return wlanTransmitSpectrumFullMaskSelect;
                case "CONF:SRW:SEL:WLAN:SPEC:GRAPH?":
                    return wlanTransmitSpectrumGraphicalSelect;
                case "CONF:SRW:SEL:WLAN:CONS?":
                    return wlanEvmConstellationSelect;
                case "CONF:SRW:SEL:WLAN:CCDF?":
                    return wlanCcdfSelect;

                case "CONF:SRW:SEL:BT:POW?":
                    return btTransmitPowerSelect;
                case "CONF:SRW:SEL:BT:MOD?":
                    return btModSelect;
                case "CONF:SRW:SEL:BT:ICFT?":
                    return btIcftSelect;
                case "CONF:SRW:SEL:BT:CDR?":
                    return btCarrierDriftSelect;
                case "CONF:SRW:SEL:BT:ERTP?":
                    return btEdrRelativePowerSelect;
                case "CONF:SRW:SEL:BT:ECM?":
                    return btEdrModulationSelect;
                case "CONF:SRW:SEL:BT:EDP?":
                    return btEdrDifferentialPhaseEncodingSelect;
                case "CONF:SRW:SEL:BT:PPR?":
                    return btPowerBirstProfileSelect;
                case "CONF:SRW:SEL:BT:DEV?":
                    return btDeviationVsSymbolSelect;
                case "CONF:SRW:SEL:BT:EYE?":
                    return btEyeDiagramSelect;
                case "CONF:SRW:SEL:BT:SPEC?":
                    return btSpectrumSelect;
                case "CONF:SRW:SEL:BT:VECT?":
                    return btEdrVectorDiagramSelect;
                case "CONF:SRW:SEL:BT:CONS?":
                    return btEdrConstellationSelect;
                case "CONF:SRW:SEL:BT:DEVM?":
                    return btEdrDevmVsSymbolSelect;
                case "CONF:SRW:SEL:BT:ACP?":
                    return btAdjacentChannelPowerSelect;
                case "CONF:SRW:SEL:BT:IBSP?":
                    return btInBandSpuriousSelect;
                case "CONF:SRW:SEL:BT:BAND?":
                    return bt20dBBandwidthSelect;
                case "CONF:SRW:SEL:BT:FRAN?":
                    return btFrequencyRangeSelect;

                case "CONF:SRW:SEL:BLE:POW?":
                    return bleTransmitPowerSelect;
                case "CONF:SRW:SEL:BLE:MOD?":
                    return bleModSelect;
                case "CONF:SRW:SEL:BLE:CDR?":
                    return bleCarrierDriftSelect;
                case "CONF:SRW:SEL:BLE:IBEM?":
                    return bleInBandEmissionsSelect;

                // Gate params
                case "CONF:SRW:GATE:ENAB? 1":
                    return Gate1Enable;
                case "CONF:SRW:GATE:TYPE? 1":
                    return Gate1Type;
                case "CONF:SRW:GATE:STAR? 1":
                    return Gate1Start;
                case "CONF:SRW:GATE:WIDT? 1":
                    return Gate1Width;
                case "CONF:SRW:GATE:ENAB? 2":
                    return Gate2Enable;
                case "CONF:SRW:GATE:TYPE? 2":
                    return Gate2Type;
                case "CONF:SRW:GATE:STAR? 2":
                    return Gate2Start;
                case "CONF:SRW:GATE:WIDT? 2":
                    return Gate2Width;
                case "CONF:SRW:GATE:ENAB? 3":
                    return Gate3Enable;
                case "CONF:SRW:GATE:TYPE? 3":
                    return Gate3Type;
                case "CONF:SRW:GATE:STAR? 3":
                    return Gate3Start;
                case "CONF:SRW:GATE:WIDT? 3":
                    return Gate3Width;
                case "CONF:SRW:GATE:ENAB? 4":
                    return Gate4Enable;
                case "CONF:SRW:GATE:TYPE? 4":
                    return Gate4Type;
                case "CONF:SRW:GATE:STAR? 4":
                    return Gate4Start;
                case "CONF:SRW:GATE:WIDT? 4":
                    return Gate4Width;
                case "CONF:SRW:GATE:ENAB? 5":
                    return Gate5Enable;
                case "CONF:SRW:GATE:TYPE? 5":
                    return Gate5Type;
                case "CONF:SRW:GATE:STAR? 5":
                    return Gate5Start;
                case "CONF:SRW:GATE:WIDT? 5":
                    return Gate5Width;
                case "CONF:SRW:GATE:ENAB? 6":
                    return Gate6Enable;
                case "CONF:SRW:GATE:TYPE? 6":
                    return Gate6Type;
                case "CONF:SRW:GATE:STAR? 6":
                    return Gate6Start;
                case "CONF:SRW:GATE:WIDT? 6":
                    return Gate6Width;
                case "CONF:SRW:GATE:ENAB? 7":
                    return Gate7Enable;
                case "CONF:SRW:GATE:TYPE? 7":
                    return Gate7Type;
                case "CONF:SRW:GATE:STAR? 7":
                    return Gate7Start;
                case "CONF:SRW:GATE:WIDT? 7":
                    return Gate7Width;
                case "CONF:SRW:GATE:ENAB? 8":
                    return Gate8Enable;
                case "CONF:SRW:GATE:TYPE? 8":
                    return Gate8Type;
                case "CONF:SRW:GATE:STAR? 8":
                    return Gate8Start;
                case "CONF:SRW:GATE:WIDT? 8":
                    return Gate8Width;
                case "CONF:SRW:GATE:ALL?":
                    // Returns the eight enable flags in gate order, 1 to 8, separated by commas.
                    return Gate1Enable + "," + Gate2Enable + "," + Gate3Enable + "," + Gate4Enable + "," + Gate5Enable + "," + Gate6Enable + "," + Gate7Enable + "," + Gate8Enable;

                case "CONF:SRW:TRIG?":
                    return segmentSettings[activeSegmentIx].TriggerMode;
                case "CONF:SRW:TDEL?":
                    return segmentSettings[activeSegmentIx].TriggerDelay;
                case "CONF:SRW:TLEV?":
                    return segmentSettings[activeSegmentIx].TriggerLevel;

                case "CONF:SRW:PDTH?":
                    return segmentSettings[activeSegmentIx].PacketDetectorThreshold;

                // queries to extract 8 gates powers states - array of 8 with the mask.
                case "CONF:SRW:WLAN:POW:GATE:STAT?":
                    // Eight entries, one per gate, with only gate 1 set.
                    return "1,0,0,0,0,0,0,0";
                case "CONF:SRW:WLAN:SPEC:GATE:STAT?":
                    return "1,0,0,0,0,0,0,0";
                case "CONF:SRW:WLAN:CCDF:GATE:STAT?":
                    return "1,0,0,0,0,0,0,0";

                // Measurement result
                case "STAT:SRW:MEAS?":
                    return "1";

                case "ROUT:PORT:CONN:DIR?":
                    // Input port first, then output port.
                    return String.Format("{0},{1}", this.ipPort, this.opPort);

                // CW limits
                case "CONF:SRW:CW:POW:LLIM?":
                    return "-100";

                case "CONF:SRW:CW:POW:ULIM?":
                    return "100";

                case "CONF:SRW:CW:FREQ:LIM?":
                    return "1e6";

                // Wlan limits
                case "CONF:SRW:POW:LLIM?":     // Tx power lower limit
                    return "-10";    
                case "CONF:SRW:POW:ULIM?":     // Tx power upper limit
                    return "30";    

                // 80.11p power limits
                case "CONF:SRW:WLP:POW:LLIM?": // 802.11p power lower limits array
                    return "-10,-10,-10,-10";
                case "CONF:SRW:WLP:POW:ULIM?": // 802.11p power upper limits array
                    // The four upper limits pair with the four lower limits above.
                    return "0,10,20,28.81";

                case "CONF:SRW:POR:ULIM?":		// Tx ramp on/off time upper limit <string>
                    return "2e-6";
                case "CONF:SRW:PDR:ULIM?":		// Packet rise time upper limit <string>
                    return "2e-6";

                // 80.11p limits - CFE
                case "CONF:SRW:WLP:SCFT:LIM?":	// CFE upper limits array
                    return "20,10,5";
                case "CONF:SRW:WLP:TCFT:LIM?":     // 802.11p CFE tracking upper limits
                    return "20,10,5";
                case "CONF:SRW:WLP:TCFL:ULIM?":    // 802.11p CFE tracking upper limit floors.
                    return "-15";

                // 80.11g limits - CFE
                case "CONF:SRW:WLG:SCFT:LIM?":	// CFE upper limit <string>
                    return "25";
                case "CONF:SRW:WLG:TCFT:LIM?":     // 802.11g CFE tracking upper limit.
                    return "25";
                case "CONF:SRW:WLG:TCFL:ULIM?":    // 802.11g CFE tracking upper limit floor.
                    return "2";

                // 80.11a limits - CFE
                case "CONF:SRW:WLA:SCFT:LIM?":	// CFE upper limit <dBm>
                    return "25";
                case "CONF:SRW:WLA:TCFT:LIM?":     // 802.11a CFE tracking upper limit.
                    return "25";
                case "CONF:SRW:WLA:TCFL:ULIM?":    // 802.11a CFE tracking upper limit floor.
                    return "2";

                // 80.11n limits - CFE
                case "CONF:SRW:WLN:SCFT:LIM?":	// CFE upper limit (20, 40MHz)
                    return "25,20";
                case "CONF:SRW:WLN:TCFT:LIM?":     // 802.11n CFE tracking upper limit. (20, 40MHz)
                    return "25,25";
                // Three floors for 20 MHz, 40 MHz and 40 MHz HT duplicate.
                case "CONF:SRW:WLN:TCFL:ULIM?":    // 802.11n CFE tracking upper limit floor.(20, 40, 40 HT Dup 802.11n Testing 20)
                    return "-15,-20,-17";


                // 80.11ac limits - CFE
                case "CONF:SRW:WLAC:SCFT:LIM?":    // CFE upper limit <dBm>
                    return "20";
                case "CONF:SRW:WLAC:TCFT:LIM?":     // 802.11ac CFE tracking upper limit.
                    return "20";
                case "CONF:SRW:WLAC:TCFL:ULIM?":    // 802.11ac CFE tracking upper limit floor.
                    return "-17.5,-20.6,-23.8,-26.8";

                // 80.11b limits - CFE
                case "CONF:SRW:WLB:TCFT:LIM?":		// Sets and queries the 802.11b CFE tracking upper limit.
                    return "25";

                // WLB Limits - RC spectrum container in W4
               case "CONF:SRW:WLB:RFCS:LLIM?":		// Set and queries the 802.11b IQ RC Spectrum lower limit
                    return "15.1";

                // WLB Limits - IQ spectrum containter in W4
                case "CONF:SRW:WLB:IQCS:LLIM?":		// Set and queries the 802.11b IQ Spectrum lower limit
                    return "15.2";

                case "CONF:SRW:WLB:CCFT:ULIM?":    // CFE carrier tracking upper limit (W4 spec container).
                    return "25";

                case "CONF:SRW:WLAN:PSD:ULIM?": // Power spectral density limit
                    return "20";
                case "CONF:SRW:WLAN:OBW:ULIM?": // Occupied channel bandwidth
                    return "2e8";

                // 80.11p spectral flatness
                case "CONF:SRW:WLP:SFL:LIM?":
                    return "4,-6,4,-4,4,-4,4,-6";

                // 80.11g spectral flatness
                case "CONF:SRW:WLG:SFL:LIM?":
                    return "2,-4,2,-2,2,-2,2,-4";

                // 80.11a spectral flatness
                case "CONF:SRW:WLA:SFL:LIM?":
                    return "2,-4,2,-2,2,-2,2,-4";

                // 80.11n spectral flatness - 20MHz, 40MHz
                case "CONF:SRW:WLN:SFL:LIM?":
                    // 28 values, the 20 MHz set followed by the 40 MHz set.
                    return "2,-4,2,-2,2,-2,2,-4,2,-4,2,-2,2,-2,2,-4,2,-4,2,-2,2,-2,2,-2,2,-2,2,-4";

                // 80.11ac spectral flatness
                case "CONF:SRW:WLAC:SFL:LIM?":
                    return "4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6";

                // 80.11p TX EVM
                case "CONF:SRW:WLP:EVM:ULIM?":
                    return "-5,-8,-10,-13,-16,-19,-22,-25,-5,-8,-10,-13,-16,-19,-22,-25,-5,-8,-10,-13,-16,-19,-22,-25";
                // 80.11a TX EVM
                case "CONF:SRW:WLA:EVM:ULIM?":
                    return "-5,-8,-10,-13,-16,-19,-22,-25";

                // 80.11g TX EVM
                case "CONF:SRW:WLG:EVM:ULIM?":
                    return "-5,-8,-10,-13,-16,-19,-22,-25";

                // 80.11n TX EVM
                case "CONF:SRW:WLN:EVM:ULIM?":
                    return "-5,-10,-13,-16,-19,-22,-25,-28,-5";

                // 80.11b EVM percentage limits for RC/ DC/ PBCC (ref limit 100)
                case "CONF:SRW:WLB:EVM:ULIM?":
                case "CONF:SRW:WLB:EVM:ULIM:PCT?":
                    return "35.0,35.0,35.0,35.0";

                // Bluetooth params
                case "CONF:SRW:BT:ADDR?":
                    return btAddress;

                case "CONF:SRW:BT:MODE?":
                    return segmentSettings[activeSegmentIx].btMode;

                case "CONF:SRW:BT:PACK?":
                    return segmentSettings[activeSegmentIx].btPacketType;

                case "CONF:SRW:BT:PAYL?":
                    return segmentSettings[activeSegmentIx].btPayloadType;

                case "CONF:SRW:BT:PLEN?":
                    return segmentSettings[activeSegmentIx].btPayloadLength;

                case "CONF:SRW:BT:FRAN:THR?":
                    return segmentSettings[activeSegmentIx].btFrequencyRangeThreshold;

                // Bluetooth LE params		
                case "CONF:SRW:BLE:MODE?":		// Returns the Bluetooth LE operation mode <string>
                    return segmentSettings[activeSegmentIx].bleMode;

                case "CONF:SRW:BLE:PAYL?":		// Returns the Bluetooth LE payload content/type <string>
                    return segmentSettings[activeSegmentIx].blePayloadType;
                case "CONF:SRW:BLE:PLEN?":		// Returns the Bluetooth LE packet arbitrary payload length <string>
                    return segmentSettings[activeSegmentIx].blePayloadLength;

                // Bluetooth measurement limits
                case "CONF:SRW:BT:APOW:LLIM?":
                    return "-6";
                case "CONF:SRW:BT:APOW:ULIM?":
                    return "20";
                case "CONF:SRW:BT:PPOW:ULIM?":
                    return "23";

                case "CONF:SRW:BT:ICFT:LIM?":
                    return "75000";

                case "CONF:SRW:BT:DRAT:LIM?":
                    return "20000";

                case "CONF:SRW:BT:CDR:LIM?":
                    return "25000,40000,40000";

                case "CONF:SRW:BT:F1AV:LLIM?":
                    return "140000";

                case "CONF:SRW:BT:F1AV:ULIM?":
                    return "175000";

                case "CONF:SRW:BT:F2M:LLIM?":
                    return "115000";
                case "CONF:SRW:BT:F21R:LLIM?":
                    return "0.8";

                case "CONF:SRW:BT:ERTP:LLIM?":
                    return "-4";
                case "CONF:SRW:BT:ERTP:ULIM?":
                    return "1";

                case "CONF:SRW:BT:CFST:LIM?":
                    // The reply keeps a space after each comma.
                    return "75001, 75002, 10003";

                case "CONF:SRW:BT:RDEV:ULIM?":
                    return "0.2,0.13";
                case "CONF:SRW:BT:PDEV:ULIM?":
                    return "0.35,0.25";
                case "CONF:SRW:BT:PCD:ULIM?":
                    return "0.3,0.2";

                case "CONF:SRW:BT:GUAR:LIM?":
                    return "0.00000025";

                case "CONF:SRW:BT:ACP:ULIM?":
                    return "-21,-41";

                case "CONF:SRW:BT:IBSP:ULIM?":
                    return "-26,-20,-40";

                case "CONF:SRW:BT:EPER:ULIM?":
                    return "99.0";

                case "CONF:SRW:BT:BAND:ULIM?":
                    return "1500000";

                case "CONF:SRW:BT:FRAN:LIM?":
                    return "2400000000,2500000000";


                // Bluetooth LE measurement limits
                case "CONF:SRW:BLE:PACK?":		// Returns the Bluetooth LE packet type <string>
                    return this.blePacketType;
                case "CONF:SRW:BLE:LRC?":
                    return this.blrCodingType;

                // Bluetooth LE power parameters
                case "CONF:SRW:BLE:APOW:LLIM?":	// Sets and queries the Bluetooth LE power absolute lower limit in dBm. <string> defaults set to class 2 devices
                    return "-20";
                case "CONF:SRW:BLE:APOW:ULIM?":	// Sets and queries the Bluetooth LE power absolute upper limit in dBm. <string> defaults set to class 2 devices
                    return "10";

                // Bluetooth LE carrier freq params
                case "CONF:SRW:BLE:CFAC:ULIM?":	// Sets and queries the CFE accuracy loss limit in dB (power loss). <string>
                    return "3";

                case "CONF:SRW:BLE:F1AV:LLIM?":	// Sets and queries the BLE +/-F1 Average lower limit in Hertz.
                    return this.bleF1avLlim;

                case "CONF:SRW:BLE:F1AV:ULIM?":	// Sets and queries the BLE +/-F1 Average upper limit in Hertz.
                    return this.bleF1avUlim;

                case "CONF:SRW:BLE:F2M:LLIM?":	// Sets and queries the BLE +/-F2 Max lower limit in Hertz.
                    return this.bleF2MaxLlim;

                case "CONF:SRW:BLE:F21R:LLIM?":	// Sets and queries the BLE F2Average/F1Average limit.
                    return this.bleF21RAvLim;

                case "CONF:SRW:BLE:B2LE:F1AV:LLIM?":	// Sets and queries the BLE 2Mbps +/-F1 Average lower limit in Hertz.
                    return "450000";

                case "CONF:SRW:BLE:B2LE:F1AV:ULIM?":		// Sets and queries the BLE 2Mbps +/-F1 Average upper limit in Hertz.
                    return "550000";

                case "CONF:SRW:BLE:B2LE:F2M:LLIM?":		// Sets and queries the BLE 2Mbps +/-F2 Max lower limit in Hertz.
                    return "370000";

                case "CONF:SRW:BLE:B2LE:F21R:LLIM?":		// Sets and queries the BLE 2Mbps +/-F2 Max/F1 Average limit
                    return "0.8";

                case "CONF:SRW:BLE:BLR:F1AV:LLIM?":		// Sets and queries the BLE 1Mbps +/-F1 Average lower limit in Hertz.
                    return this.Ble1MbpsF1avLlimStandard;

                case "CONF:SRW:BLE:BLR:F1AV:ULIM?":		// Sets and queries the BLE 1Mbps +/-F1 Average upper limit in Hertz.
                    return this.Ble1MbpsF1avUlimStandard;

                case "CONF:SRW:BLE:BLR:F1M:LLIM?":		// Sets and queries the BLE 1Mbps +/-F2 Max lower limit in Hertz.
                    return "185000";

                case "CONF:SRW:BLE:CFOF:LIM?":		// Sets and queries the BLE carrier frequency offset limit in Hertz.
                    return "150000";

                case "CONF:SRW:BLE:CDR:LIM?":		// Sets and queries the BLE carrier drift rate w/ symbol counted limit in Hz.
                    return "50000";

                case "CONF:SRW:BLE:DRAT:LIM?":		// Sets and queries the BLE drift rate limit in Hz.
                    return "20000";

                case "CONF:SRW:BLE:IDR:LIM?":		// Sets and queries the BLE initial carrier drift limit in Hz.
                    return "23000";

                case "CONF:SRW:BLE:BLR:CFOF:LIM?":		// Sets and queries the BLE carrier frequency offset limit in Hertz.
                    return "150000";

                case "CONF:SRW:BLE:BLR:CDR:LIM?":		// Sets and queries the BLE carrier drift rate w/ symbol counted limit in Hertz
                    return "50000";

                case "CONF:SRW:BLE:BLR:DRAT:LIM?":		// Sets and queries the BLE drift rate limit in Hertz.
                    return "19200";

                case "CONF:SRW:BLE:BLR:IDR:LIM?":		// Sets and queries the BLE initial carrier drift limit in Hertz.
                    return "19200";

                case "CONF:SRW:BLE:IBEM:ULIM?":		// Sets and queries the BLE in-band emissions upper limit.
                    return "-22,-32";
                case "CONF:SRW:BLE:B2LE:IBEM:ULIM?":		// Sets and queries the BLE 2M in-band emissions upper limit.
                    // The reply keeps a space after each comma.
                    return "-20, -20, -30";

                // Wlan - 802.11ac
                case "CONF:SRW:WLAC:EVM:ULIM?":	// Sets and queries the 802.11ac TX EVM upper limit.
                    return "-5,-10,-13,-16,-19,-22,-25,-27,-30,-32";

                case "MMEM:LOAD:LOG?":
                    return "Test debug log.  Applet running in simulation mode.";

                case "CONF:SRW:CAPT:MODE?":
                    return segmentSettings[activeSegmentIx].CaptureMode;

                case "CONF:SRW:SPEC:WIND?":
                    return segmentSettings[activeSegmentIx].spectrumWindow;

                case "SYST:COMM:NET:PORT?":
                    return netPort;

                case "SYST:INF:SERI?":                    
                    return "987654321";

                case "SYST:INF:SLOT?":
                case ":SYST:INF:SLOT?":                    
                    return "1";

                case "SOUR:GPRF:GEN:RFS:LEV?":
                    return "-10";

                case "SOUR:GPRF:GEN:RFS:FREQ?":
                    return "2412000000";

                case "SOUR:GPRF:GEN:BBM?":
                    return "Cw";

                // The quoted pattern has to match exactly, single quotes included.
                case "FLIST? 'waveform/*.xml'":
                    return wavefile;

                // This case text starts with a colon, so the query matches only when it also
                // starts with one.
                case ":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?":
                    return "\"NO FILE\",0,0";

                case "SOUR:GPRF:GEN:STAT?":
                    return "0";

                case "SOUR:GPRF:GEN:ARB:WAV:COUN?":
                    return string.Format("{0}", numberOfWavefile);

                case "SOUR:GPRF:GEN:ARB:WAV:NAME?":
                    return "MV887030A_b_11_1000";

                // Each waveform name has its own count, pattern-name and file-version cases. A
                // name not listed here falls through to the exception at the end.
                case "SOUR:GPRF:GEN:ARB:WAV:PATT:COUN? \"MV887030A_ag_36_1000\"":
                    return "1";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:NAME? \"MV887030A_ag_36_1000\", 1":
                    return "MV887030A_ag_36_1000";

                case "SOUR:GPRF:GEN:ARB:FILE:VERS? \"MV887030A_ag_36_1000\"":
                    return "1.00.00!MV887030A_ag_36_1000!broadcast!";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:COUN? \"MV887030A_b_11_1000\"":
                    return "1";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:NAME? \"MV887030A_b_11_1000\", 1":
                    return "MV887030A_b_11_1000";

                case "SOUR:GPRF:GEN:ARB:WAV:NAME? 1":
                    return "MV887030A_b_11_1000";

                case "SOUR:GPRF:GEN:ARB:FILE:VERS? \"MV887030A_b_11_1000\"":
                    return "1.00.00!MV887030A_b_11_1000!broadcast!";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:COUN? \"MV887030A_n_MCS7_20_1024LC\"":
                    return "1";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:NAME? \"MV887030A_n_MCS7_20_1024LC\", 1":
                    return "MV887030A_n_MCS7_20_1024LC";

                case "SOUR:GPRF:GEN:ARB:FILE:VERS? \"MV887030A_n_MCS7_20_1024LC\"":
                    return "1.00.00!MV887030A_n_MCS7_20_1024LC!broadcast!";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:COUN? \"MV887031A_ac_MCS9_40_1024LC\"":
                    return "1";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:NAME? \"MV887031A_ac_MCS9_40_1024LC\", 1":
                    return "MV887031A_ac_MCS9_40_1024LC";

                case "SOUR:GPRF:GEN:ARB:FILE:VERS? \"MV887031A_ac_MCS9_40_1024LC\"":
                    return "1.00.00!MV887031A_ac_MCS9_40_1024LC!broadcast!";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:COUN? \"MV887040A_DH1\"":
                    return "1";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:NAME? \"MV887040A_DH1\", 1":
                    return "MV887040A_DH1";

                case "SOUR:GPRF:GEN:ARB:FILE:VERS? \"MV887040A_DH1\"":
                    // The file-version reply is made of fields joined by "!".
                    return "1.00.00!DH1!0x112233445566!";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:COUN? \"MV887040A_BLE\"":
                    return "1";

                case "SOUR:GPRF:GEN:ARB:WAV:PATT:NAME? \"MV887040A_BLE\", 1":
                    return "MV887040A_BLE";

                case "SOUR:GPRF:GEN:ARB:FILE:VERS? \"MV887040A_BLE\"":
                    return "1.00.00!BLE!0x223344556677!";

                case "SOUR:GPRF:GEN:ARB:WAV:SCL:RATE?":
                    return "200000000";


                // Wlan - 802.11ax
                case "CONF:SRW:WLAX:GINT?":		// Sets and queries the guard interval. sec
                    return this.Wlan80211axGuardInterval;
                case "CONF:SRW:WLAX:MCS?":		// Sets and queries the MCS. index
                    return this.Wlan80211axMcsIndex;
                case "CONF:SRW:WLAX:PTYP?":		// Sets and queries the packet type.
                    return this.Wlan80211axPpduType;
                case "CONF:SRW:WLAX:PFOR?":		// Sets and queries the packet format.
                    return this.Wlan80211axPpduFormat;
                case "CONF:SRW:WLAX:LTFS?":		// Sets and queries the ltf size
                    return this.Wlan80211axLtfSize;
                case "CONF:SRW:WLAX:TB:LTFS?":
                    return this.Wlan80211axLtfSizeTB;
                case "CONF:SRW:WLAX:EVM:ULIM?":	// Sets and queries the TX EVM upper limit.
                    return "-5,-10,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLAX:EVM:ULIM? 1":	// Sets and queries the TX EVM upper limit for RU1.
                    return "-5,-10,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLAX:TB:EVM:ULIM:LESS?":
                    return "-27,-27,-27,-27,-27,-27,-27,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLAX:TB:EVM:ULIM:LARGER?":
                    return "-13,-13,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLAX:TB:EVM:ULIM:LARG?":
                    return "-13,-13,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLAX:TB:RUAL:SUBF? HE20":
                    return "0";
                case "CONF:SRW:WLAX:TB:RUAL:SUBF? HE40":
                    return "0";
                case "CONF:SRW:WLAX:TB:RUAL:SUBF? HE80":
                    return "0";
                case "CONF:SRW:WLAX:TB:RUAL:SUBF? HE160":
                    return "0";
                case "CONF:SRW:WLAX:TB:EVM:ULIM:MODE?":
                    return "LESS";
                case "CONF:SRW:WLAX:TB:RUAL:SIDE?":
                    return "LOWER";
                case "CONF:SRW:WLAX:TCFL:ULIM?":    // CFE carrier tracking lower limit floor (W4 spectral container). 
                    return "-17.5,-20.6,-23.8,-26.8";
                case "CONF:SRW:WLAX:TCFT:LIM?":    // Sets and queries the 802.11ax CFE tracking upper limit.
                    return "20";
                case "CONF:SRW:WLAX:SCFT:LIM?":		// CFE upper limit <dBm>
                    return "20";
                case "CONF:SRW:WLAX:SFL:LIM?":       // 802.11ax spectral flatness
                    return "4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6";
                case "CONF:SRW:WLAX:MU:RUAL? HE80":		// Sets and queries the assigned RUs and resource block locations.
                    // The reply keeps a space after each comma.
                    return "208, 208, 115, 115, 115, 115, 115, 115";
                case "CONF:SRW:WLAX:MU:SBL?":		// Sets and queries the assigned RUs and resource block locations.
                    return "2";

                // Wlan - 802.11be
                case "CONF:SRW:WLBE:GINT?":		// Sets and queries the guard interval. sec
                    return this.Wlan80211beGuardInterval;
                case "CONF:SRW:WLBE:MCS?":		// Sets and queries the MCS. index
                    return this.Wlan80211beMcsIndex;
                case "CONF:SRW:WLBE:PTYP?":		// Sets and queries the packet type.
                    return this.Wlan80211bePpduType;
                case "CONF:SRW:WLBE:PFOR?":		// Sets and queries the packet format.
                    return this.Wlan80211bePpduFormat;
                case "CONF:SRW:WLBE:LTFS?":		// Sets and queries the ltf size
                    return this.Wlan80211beLtfSize;
                case "CONF:SRW:WLBE:TB:LTFS?":
                    return this.Wlan80211beLtfSizeTB;
                case "CONF:SRW:WLBE:EVM:ULIM?":	// Sets and queries the TX EVM upper limit.
                    return "-5,-10,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLBE:EVM:ULIM? 1":	// Sets and queries the TX EVM upper limit for RU1.
                    return "-5,-10,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLBE:TB:EVM:ULIM:LESS?":
                    return "-27,-27,-27,-27,-27,-27,-27,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLBE:TB:EVM:ULIM:LARGER?":
                    return "-13,-13,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLBE:TB:EVM:ULIM:LARG?":
                    return "-13,-13,-13,-16,-19,-22,-25,-27,-30,-32,-35,-35,-38,-38";
                case "CONF:SRW:WLBE:TB:RUAL:SUBF? HE20":
                    return "0";
                case "CONF:SRW:WLBE:TB:RUAL:SUBF? HE40":
                    return "0";
                case "CONF:SRW:WLBE:TB:RUAL:SUBF? HE80":
                    return "0";
                case "CONF:SRW:WLBE:TB:RUAL:SUBF? HE160":
                    return "0";
                case "CONF:SRW:WLBE:TB:EVM:ULIM:MODE?":
                    return "LESS";
                case "CONF:SRW:WLBE:TB:RUAL:SIDE?":
                    return "LOWER";
                case "CONF:SRW:WLBE:TCFL:ULIM?":    // CFE carrier tracking lower limit floor (W4 spectral container). 
                    return "-17.5,-20.6,-23.8,-26.8";
                case "CONF:SRW:WLBE:TCFT:LIM?":    // Sets and queries the 802.11be CFE tracking upper limit.
                    return "20";
                case "CONF:SRW:WLBE:SCFT:LIM?":		// CFE upper limit <dBm>
                    return "20";
                case "CONF:SRW:WLBE:SFL:LIM?":       // 802.11be spectral flatness
                    return "4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6,4,-6,4,-4,4,-4,4,-6";
                case "CONF:SRW:WLBE:MU:RUAL? HE80":		// Sets and queries the assigned RUs and resource block locations.
                    return "208, 208, 115, 115, 115, 115, 115, 115";
                case "CONF:SRW:WLBE:MU:SBL?":		// Sets and queries the assigned RUs and resource block locations.
                    return "2";

                // Wlan - header analysis
                case "CONF:SRW:WLAX:SMAS:ULIM?":
                    return "-40,-28,-20,-20,-28,-40,-40,-28,-20,-20,-28,-40,-40,-28,-20,-20,-28,-40,-40,-28,-20,-20,-28,-40";
                case "CONF:SRW:WLBE:SMAS:ULIM?":
                    return "-40,-28,-20,-20,-28,-40,-40,-28,-20,-20,-28,-40,-40,-28,-20,-20,-28,-40,-40,-28,-20,-20,-28,-40";

                case "CONF:SRW:SEL:WLAN:HAN?":
                    return this.wlanHeaderAnalysisMeasureSelect;

                case "CONF:SRW:DSSS:EQU:ADPT?":	// Sets and queries the DSSS equalization adapt mode.
                    return "OFF";
                case "CONF:SRW:DSSS:EQU:CONV?":		// Sets and queries the DSSS equalization convergence factor.
                    return "0.0001";
                case "CONF:SRW:DSSS:EQU:LENG?":		// Sets and queries the DSSS equalization filter length
                    return "11";

                case "CONF:SRW:BLE:CTET?":	// Returns the Bluetooth LE CTE tpe <string>
                    return segmentSettings[activeSegmentIx].bleCTEType;

                case "CONF:SRW:BLE:CTEL?":	// Returns the Bluetooth LE CTE transmitting length <string>
                    return segmentSettings[activeSegmentIx].bleCTELength;

                case "CONF:SRW:BLE:BLEC:APOW:LLIM?":	// Sets and queries the Bluetooth LE power absolute lower limit in dBm.
                    return "-20";
                case "CONF:SRW:BLE:BLEC:APOW:ULIM?":	// Sets and queries the Bluetooth LE power absolute upper limit in dBm.
                    return "20";
                case "CONF:SRW:BLE:BLEC:CFAC:ULIM?":	// Sets and queries the CFE accuracy lose limit in dB (power loss). <string>
                    return "3";

                case "CONF:SRW:BLE:BLEC:CFOF:LIM?":	// Sets and queries the BLE carrier frequency offset limit in Hertz.
                    return "150000";

                case "CONF:SRW:BLE:2LEC:CFOF:LIM?":	// Sets and queries the BLE carrier frequency offset limit in Hertz.
                    return "150000";

                case "CONF:SRW:BLE:BLEC:DRAT:LIM?":	// Sets and queries the BLE carrier drift rate limit in Hertz.
                    return "19200";

                case "CONF:SRW:BLE:2LEC:DRAT:LIM?":	// Sets and queries the BLE carrier drift rate limitin Hertz.
                    return "19200";

                case "CONF:SRW:BLE:BLEC:CDR:LIM?":	// Sets and queries the BLE carrier drift w/symbol counted rate limit in Hertz.
                    return "50000";

                case "CONF:SRW:BLE:2LEC:CDR:LIM?":	// Sets and queries the BLE carrier drift w/symbol counted rate limit in Hertz.
                    return "50000";

                case "CONF:SRW:BLE:BLEC:IDR:LIM?":	// Sets and queries the BLE initial carrier drift rate limit in Hertz.
                    return "19200";

                case "CONF:SRW:BLE:2LEC:IDR:LIM?":	// Sets and queries the BLE initial carrier drift rate limit in Hertz.
                    return "13600";

                // BLE CTE
                case "CONF:SRW:BLE:BLEC:TPSR:LIM?":
                    return "0.25";
                case "CONF:SRW:BLE:BLEC:TPSN:LIM?":
                    return "0.25";
            }

            // Matches only when the trimmed query starts with this header. Parameters may follow
            // it.
            if (dataToWrite.Trim().IndexOf("FETC:SRW:SUMM:WLAN:OFDM:SUBC:TYPE?") == 0)
            {
                // Echoes the first parameter, the segment, then three zeros. For example,
                // "FETC:SRW:SUMM:WLAN:OFDM:SUBC:TYPE? 12" gives "12,0,0,0".
                return (t2 + ",0,0,0");
            }

            // Any query starting with this header, including the ":ULIM?" form checked next, needs
            // the "?" right after "UTER", so the ULIM form does not match here.
            if (dataToWrite.Trim().IndexOf("FETC:SRW:SUMM:WLAN:OFDM:UTER?") == 0)
            {
                // Echoes the segment parameter followed by three zeros.
                return (t2 + ",0,0,0");
            }

            if (dataToWrite.Trim().IndexOf("FETC:SRW:SUMM:WLAN:OFDM:UTER:ULIM?") == 0)
            {
                // Echoes the segment parameter followed by three zeros.
                return (t2 + ",0,0,0");
            }

           // Every query not matched above lands here. A query without an answer ends with an
           // exception instead of a default reply.
           throw new InvalidOperationException(string.Format("Unknown query command to fake: {0}", dataToWrite));
        }

    }
}
