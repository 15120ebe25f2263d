/*
 * Sends the settings held by an LTE panel to the measuring instrument as a fixed sequence of text
 * commands through VisaMain, and reports whether every step succeeded. Each result is stored in
 * the panel's matching State property before it is checked, and the first failure returns false so
 * that no later command is sent. The port command depends on the panel's model number, and the
 * second-carrier (_SCC1) settings are sent only when the panel's version check reaches
 * VER_02_08_37B. The spectrum emission templates are named from bandwidth strings read back from
 * the instrument rather than from the panel.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Text.RegularExpressions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    /// <summary>
    /// Visa_Lte
    /// </summary>
    internal partial class VisaLte
    {
        /// <summary>
        /// Apply Setting to Instrument
        /// </summary>
        /// <returns> [TRUE] : Success to Write  / [FALSE] : Failure to Write </returns>
        public static Boolean ApplySettings(PanelLte p)
        {
            // Holds the result of the latest write or query. It starts true, so a model with no
            // port branch goes straight on to the channel settings, and its last value is what the
            // method returns.
            Boolean iRet = true;
            String set_pinport = "";
            String set_poutport = "";
            String setPort = "";
            int subRet;
            int masterPort;
            String slavePortList;
            String slavePortSet;
            // Only these three model numbers send a PORT command; for any other model the port
            // step is skipped and iRet is still true when the channel settings begin. The first
            // two models read the four-port selector SegPort00, the third reads the twelve-port
            // selector SegPort.
            if (((p.MODEL_NUMBER == "MU887000A")) || ((p.MODEL_NUMBER == "MU887001A")))
            {
                // The value of the port choice to change to  the value to be transmitted to the instrument
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":
                        set_pinport = "PORT1";
                        break;
                    case "Port 2":
                        set_pinport = "PORT2";
                        break;
                    case "Port 3":
                        set_pinport = "PORT3";
                        break;
                    case "Port 4":
                        set_pinport = "PORT4";
                        break;
                    // Any selection name not matched above, including an empty one, is sent as
                    // PORT1 rather than stopping the method.
                    default:
                        set_pinport = "PORT1";
                        break;
                }
                // The output side is decoded the same way from the OutputPort selector of the same
                // segment.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        set_poutport = "PORT1";
                        break;
                    case "Port 2":
                        set_poutport = "PORT2";
                        break;
                    case "Port 3":
                        set_poutport = "PORT3";
                        break;
                    case "Port 4":
                        set_poutport = "PORT4";
                        break;
                    // An unmatched output selection defaults to PORT2, not PORT1, so when neither
                    // selector matches the command still names two different ports: "PORT
                    // PORT1,PORT2".
                    default:
                        set_poutport = "PORT2";
                        break;
                }

                // Phone port SET
                iRet = VisaMain.Write("PORT " + set_pinport + "," + set_poutport);
                // Both port states take the same result because input and output go out in one
                // command, so a failed write marks both of them.
                p.SegPort00.InputPortState = iRet;
                p.SegPort00.OutputPortState = iRet;

                if (iRet == false)
                {
                    // Failure to set Phone port value
                    return iRet;
                }
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // The value of the port choice to change to  the value to be transmitted to the instrument
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":
                        set_pinport = "PORT1";
                        break;
                    case "Port 2":
                        set_pinport = "PORT2";
                        break;
                    case "Port 3":
                        set_pinport = "PORT3";
                        break;
                    case "Port 4":
                        set_pinport = "PORT4";
                        break;
                    case "Port 5":
                        set_pinport = "PORT5";
                        break;
                    case "Port 6":
                        set_pinport = "PORT6";
                        break;
                    case "Port 7":
                        set_pinport = "PORT7";
                        break;
                    case "Port 8":
                        set_pinport = "PORT8";
                        break;
                    case "Port 9":
                        set_pinport = "PORT9";
                        break;
                    case "Port 10":
                        set_pinport = "PORT10";
                        break;
                    case "Port 11":
                        set_pinport = "PORT11";
                        break;
                    case "Port 12":
                        set_pinport = "PORT12";
                        break;
                    // Only the twelve-port selector offers Off on the input side; it is sent as
                    // OFF in the first field of the PORT command.
                    case "Off":
                        set_pinport = "OFF";
                        break;
                    // Any other unmatched input name is sent as PORT1, as on the four-port models.
                    default:
                        set_pinport = "PORT1";
                        break;
                }

                // The output list comes from one of three sources: the port check boxes when a
                // load has just been applied, the instrument's own port setting while no
                // load-apply has been counted, and otherwise the list stored in OutputPortForm by
                // an earlier load-apply.
                if (p.SegPort.IsLoadClicked_apply == true)
                {
                    // Clearing the flag makes the check boxes the source only once per load, and
                    // raising updateCounter above 0 keeps later calls out of the instrument-query
                    // branch below, which runs only while the counter is 0.
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;

                    // The list is built by adding a comma and then each ticked port, always in
                    // order PORT1 to PORT12, whatever order they were ticked in. For example, with
                    // port2 and port5 ticked it becomes ",PORT2,PORT5", and that comma-led form is
                    // what Set_OutputPort receives.
                    setPort = "";

                    if (p.SegPort.port1 == true)
                    {
                        setPort = setPort + "," + "PORT1";
                    }
                    if (p.SegPort.port2 == true)
                    {
                        setPort = setPort + "," + "PORT2";
                    }
                    if (p.SegPort.port3 == true)
                    {
                        setPort = setPort + "," + "PORT3";
                    }
                    if (p.SegPort.port4 == true)
                    {
                        setPort = setPort + "," + "PORT4";
                    }
                    if (p.SegPort.port5 == true)
                    {
                        setPort = setPort + "," + "PORT5";
                    }
                    if (p.SegPort.port6 == true) 
                    {
                        setPort = setPort + "," + "PORT6";
                    }
                    if (p.SegPort.port7 == true)
                    {
                        setPort = setPort + "," + "PORT7";
                    }
                    if (p.SegPort.port8 == true)
                    {
                        setPort = setPort + "," + "PORT8";
                    }
                    if (p.SegPort.port9 == true)
                    {
                        setPort = setPort + "," + "PORT9";
                    }
                    if (p.SegPort.port10 == true)
                    {
                        setPort = setPort + "," + "PORT10";
                    }
                    if (p.SegPort.port11 == true)
                    {
                        setPort = setPort + "," + "PORT11";
                    }
                    if (p.SegPort.port12 == true)
                    {
                        setPort = setPort + "," + "PORT12";
                    }

                    // If no output port is ticked, the output side is sent as OFF. An empty list
                    // is stored in the output port form in this case.
                    if(setPort =="")
                    {
                        // Set_OutputPort takes the list by ref; in this branch the list passed is
                        // the empty string.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref setPort);
                        // With input Port 3 selected, this sends "PORT PORT3,OFF".
                        iRet = VisaMain.Write("PORT " + set_pinport + "," + "OFF");
                    }
                    else
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref setPort);
                        // The leading comma is dropped only for the command, after the list has
                        // been handed to Set_OutputPort. Continuing the example, ",PORT2,PORT5"
                        // becomes "PORT2,PORT5", and with input Port 1 the command is "PORT
                        // PORT1,PORT2,PORT5".
                        setPort = setPort.Substring(1);
                        iRet = VisaMain.Write("PORT " + set_pinport + "," + setPort);
                    }
                }
                else if ((p.SegPort.updateCounter == 0))
                {
                    // Reads the instrument's current port setting, of which only subRet and
                    // slavePortList are used here. The input side is still taken from the panel's
                    // selection, so the output ports the instrument reports are written back
                    // unchanged while the input may change.
                    VisaMain.GetPort(out masterPort, out subRet, out slavePortList);
                    if (slavePortList == "")
                    {
                        // With an empty list the single subRet value decides the output: 13 is
                        // sent as OFF, and any other value n is sent as PORTn, so a subRet of 5
                        // gives "PORT5".
                        if (subRet == 13)
                        {
                            iRet = VisaMain.Write("PORT " + set_pinport + "," + ("OFF"));
                        }
                        else
                        {
                            iRet = VisaMain.Write("PORT " + set_pinport + "," + ("PORT" + subRet));
                        }                       
                    }
                    else
                    {
                        // A non-empty list is placed after the input port exactly as GetPort
                        // returned it, with none of the comma trimming applied to the locally
                        // built list.
                        iRet = VisaMain.Write("PORT " + set_pinport + "," + slavePortList);
                    }
                }
                else
                {
                    // Runs when no new load is pending and updateCounter is already above 0, so
                    // the last ticked set is sent again without reading the check boxes or
                    // querying the instrument.
                    p.SegPort.OutputPortForm.Get_OutputPort(out slavePortSet);
                    // The stored list begins with the comma left in by Set_OutputPort.
                    // An empty stored list means no output port was ticked, so OFF is sent.
                    slavePortSet = String.IsNullOrEmpty(slavePortSet) ? "OFF" : slavePortSet.Substring(1);
                    iRet = VisaMain.Write("PORT " + set_pinport + "," + slavePortSet);
                }

                // As in the four-port branch, one result is stored in both states, and a failure
                // ends the method before any channel setting is sent.
                p.SegPort.InputPortState = iRet;
                p.SegPort.OutputPortState = iRet;

                if (iRet == false)
                {
                    // Failure to set Phone port value
                    return iRet;
                }
            }

            // Uplink channel  I/O
            iRet = VisaMain.Write("ULCHAN " + p.UpLinkChannel);
            // From here on each setting follows the same pattern: write, store the result in the
            // panel's State property whether it is true or false, then return on false. The
            // instrument receives these commands in exactly this order, and a failure leaves every
            // later setting unsent and its State untouched by this call.
            p.UpLinkChannelState = iRet;
            if(iRet == false)
            {
                // Failure to set Uplink channel
                return iRet;
            }
            // Downlink channel  I/O
            iRet = VisaMain.Write("DLCHAN " + p.DownlinkChannel);
            p.DownlinkChannelState = iRet;
            if(iRet == false)
            {
                // Failure to set Downlink channel
                return iRet;
            }
            // Channel Bandwidth
            iRet = VisaMain.Write("BANDWIDTH " + ExSpecificAnalysisControl.SelectedName(p.Cbw));
            // The bandwidth is sent as the selector's display name through SelectedName, while
            // fields further down that go through SelectedValue send the selector's value instead.
            p.CbwState = iRet;
            if(iRet == false)
            {
                // Failure to set  Channel Bandwidth
                return iRet;
            }
            // Uplink Frequency
            iRet = VisaMain.Write("ULFREQ " + p.Frequency + "MHZ");

            // The frequency is sent with MHZ appended, so a panel value of 1950 becomes "ULFREQ
            // 1950MHZ"; the panel value therefore carries no unit of its own.
            p.FrequencyState = iRet;
            if(iRet == false)
            {
                // Failure to set Uplink Frequency
                return iRet;
            }
            // Input Level
            iRet = VisaMain.Write("ILVL " + p.InputLevel);
            p.InputLevelState = iRet;
            if(iRet == false)
            {
                // Failure to set Input Level
                return iRet;
            }
            // Uplink Frame Struct
            iRet = SetFrameType(ExSpecificAnalysisControl.SelectedName(p.FrameStructure));
            // The frame structure goes through SetFrameType rather than a direct write, and its
            // Boolean result is stored and checked in the same way as a write.
            p.FrameStructureState = iRet;
            if(iRet == false)
            {
                // Failure to set Uplink Frame Struct
                return iRet;
            }
            // UL RMC Configuration
            iRet = VisaMain.Write("CHCONFIG " + ExSpecificAnalysisControl.SelectedName(p.UlRmcConfiguration));
            p.UlRmcConfigurationState = iRet;
            if(iRet == false)
            {
                // Failure to set  UL RMC Configuration
                return iRet;
            }
            // UL RMC Modulation
            iRet = VisaMain.Write("ULRMC_MOD " + ExSpecificAnalysisControl.SelectedName(p.UlRmcModulation));
            p.UlRmcModulationState = iRet;
            if(iRet == false)
            {
                // Failure to set UL RMC Modulation
                return iRet;
            }
            // UL RMC the Number of RB
            iRet = VisaMain.Write("ULRMC_RB " + p.UlRmcNumberOfRB);
            // The number of RB and the starting RB are sent as raw panel values with no range
            // check in this method, so whatever the panel holds reaches the instrument as it is.
            p.UlRmcNumberOfRBState = iRet;
            if(iRet == false)
            {
                // Failure to set UL RMC the Number of RB
                return iRet;
            }
            // UL RMC Starting RB
            iRet = VisaMain.Write("ULRB_START " + p.UlRmcStartingRB);
            p.UlRmcStartingRBState = iRet;
            if(iRet == false)
            {
                // Failure to set UL RMC Starting RB
                return iRet;
            }
            // NRB Code Quality Indicator
            iRet = VisaMain.Write("NRBCQI " + p.NrbCqi);
            p.NrbCqiState = iRet;
            if(iRet == false)
            {
                // Failure to set NRB Code Quality Indicator
                return iRet;
            }

            // Long Span Search
            iRet = VisaMain.Write("LONGSEARCH " + p.LongSpanSearch);
            p.LongSpanSearchState = iRet;
            if(iRet == false)
            {
                // Failure to set Long Span Search
                return iRet;
            }
            // Group Hopping
            iRet = VisaMain.Write("GROUPHOP " + p.GroupHopping);
            p.GroupHoppingState = iRet;
            if(iRet == false)
            {
                // Failure to set Group Hopping
                return iRet;
            }
            // Delta SS
            iRet = VisaMain.Write("DELTASS " + p.DeltaSS);
            p.DeltaSSState = iRet;
            if(iRet == false)
            {
                // Failure to set Delta SS
                return iRet;
            }

            // UL Additional Spectrum Emission
            iRet = VisaMain.Write("SIB2_NS " + ExSpecificAnalysisControl.SelectedName(p.UlAdditionalSpectrumEmission));
            p.UlAdditionalSpectrumEmissionState = iRet;
            if(iRet == false)
            {
                // Failure to set Additional Spectrum Emission
                return iRet;
            }
            // Uplink and Downlink Configuration
            p.SetUplinkDownlinkConfiguration_old(VisaMain.QueryInt("TDDULDLCONF?"));

            // Trigger
            iRet = VisaMain.Write("FMEAS_TRGLVL " + ExSpecificAnalysisControl.SelectedValue(p.TriggerLevel));
            // The uplink/downlink configuration query just above neither changes iRet nor is
            // checked for failure, so iRet still holds the SIB2_NS result at this point. Its value
            // is handed to the panel before the version-gated block further down writes
            // TDDULDLCONF from the panel's own selection.
            p.TriggerLevelState = iRet;
            if(iRet == false)
            {
                // Failure to set Trigger
                return iRet;
            }
            // The trigger level and the trigger timeout are both sent through SelectedValue, and
            // each keeps its own State, so a failure is recorded against the field that caused it.
            iRet = VisaMain.Write("FMEAS_TRGTOUT " + ExSpecificAnalysisControl.SelectedValue(p.TriggerTimeout));
            p.TriggerTimeoutState = iRet;
            if(iRet == false)
            {
                // Failure to set Trigger
                return iRet;
            }
            // Physical Layer Cell Identity
            iRet = VisaMain.Write("CELLID " + p.CellID);
            p.CellIDState = iRet;
            if(iRet == false)
            {
                // Failure to set Physical Layer Cell Identity
                return iRet;
            }
            // Cyclic shift
            iRet = VisaMain.Write("CSHIFT " + ExSpecificAnalysisControl.SelectedValue(p.CyclicShift));
            p.CyclicShiftState = iRet;
            if(iRet == false)
            {
                // Failure to set Cyclic shift
                return iRet;
            }
            // Operating Band
            iRet = VisaMain.Write("BAND " + p.OperationBand);
            p.OperationBandState = iRet;
            if(iRet == false)
            {
                // Failure to set Operating Band
                return iRet;
            }

            // Test Environment
            iRet = VisaMain.Write("TESTENV " + ExSpecificAnalysisControl.SelectedValue(p.TestEnvironment));
            p.TestEnvironmentState = iRet;  
            if(iRet == false)
            {
                // Failure to set Test Environment
                return iRet;
            }
            // Template Inband Leak
            iRet = VisaMain.Write("TP_INBANDE_LEAK " + ExSpecificAnalysisControl.SelectedValue(p.TemplateInbandLeak));

            p.TemplateInbandLeakState = iRet;
            if (iRet == false)
            {
                return iRet;
            }

            // Everything in this block is sent only when checkAplVer reports at least
            // VER_02_08_37B; below that, the _SCC1 settings, channel coding, frequency error
            // range, uplink/downlink configuration, trigger source and delay, and the inband leak
            // settings that follow are all skipped.
            if (p.checkAplVer() >= p.VER_02_08_37B)
            {
                iRet = VisaMain.Write("MCARRIER " + ExSpecificAnalysisControl.SelectedName(p.MeasurementCarrier));
                p.MeasurementCarrierState = iRet;
                if (iRet == false)
                {
                    // Failure to set Measurement Carrier
                    return iRet;
                }

                // Each _SCC1 command repeats a primary setting for the second carrier, using its
                // own panel field and State, but in a different order from the primary sequence:
                // here channel, then bandwidth, then input level.
                iRet = VisaMain.Write("ULCHAN_SCC1 " + p.UpLinkChannel_SCC1);
                p.UpLinkChannelState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set UplinkChannel
                    return iRet;
                }

                iRet = VisaMain.Write("BANDWIDTH_SCC1 " + ExSpecificAnalysisControl.SelectedName(p.Cbw_SCC1)); 
                p.CbwState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set  Channel Bandwidth
                    return iRet;
                }

                iRet = VisaMain.Write("ILVL_SCC1 " + p.InputLevel_SCC1);
                p.InputLevelState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set Input Level
                    return iRet;
                }

                // Uplink Frequency
                iRet = VisaMain.Write("ULFREQ_SCC1 " + p.Frequency_SCC1 + "MHZ");

                // The second carrier's frequency is built the same way as the primary one, with
                // MHZ appended to the panel value.
                p.FrequencyState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set Uplink Frequency
                    return iRet;
                }

                // Uplink Frame Struct
                iRet = SetFrameType_SCC1(ExSpecificAnalysisControl.SelectedName(p.FrameStructure_SCC1));
                p.FrameStructureState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set Uplink Frame Struct
                    return iRet;
                }

                // Channel coding, the frequency error range and the uplink/downlink configuration
                // have no _SCC1 form; each is sent once, and only inside this version-gated block.
                iRet = VisaMain.Write("CHCODING " + ExSpecificAnalysisControl.SelectedName(p.ChCoding));
                p.ChCodingState = iRet;
                if (iRet == false)
                {
                    // Failure to set Channel Coding
                    return iRet;
                }

                iRet = VisaMain.Write("ULRMC_MOD_SCC1 " + ExSpecificAnalysisControl.SelectedName(p.UlRmcModulation_SCC1));
                p.UlRmcModulationState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set UL RMC Modulation
                    return iRet;
                }

                iRet = VisaMain.Write("ULRMC_RB_SCC1 " + p.UlRmcNumberOfRB_SCC1);
                p.UlRmcNumberOfRBState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set UL RMC the Number of RB
                    return iRet;
                }

                iRet = VisaMain.Write("ULRB_START_SCC1 " + p.UlRmcStartingRB_SCC1);
                p.UlRmcStartingRBState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set UL RMC Starting RB
                    return iRet;
                }

                iRet = VisaMain.Write("FREQERRRNG " + ExSpecificAnalysisControl.SelectedValue(p.FrequencyErrorRange));
                p.FrequencyErrorRangeState = iRet;
                if (iRet == false)
                {
                    // Failure to set Frequency Error Range
                    return iRet;
                }

                // Sends the panel's selected configuration value. By this point the earlier
                // TDDULDLCONF? query has already passed the instrument's previous value to
                // SetUplinkDownlinkConfiguration_old.
                iRet = VisaMain.Write("TDDULDLCONF " + ExSpecificAnalysisControl.SelectedValue(p.UplinkDownlinkConfiguration));
                p.UplinkDownlinkConfigurationState = iRet;
                if (iRet == false)
                {
                    // Failure to set Uplink and Downlink Configuration
                    return iRet;
                }

                // Physical Layer Cell Identity
                iRet = VisaMain.Write("CELLID_SCC1 " + p.CellID_SCC1);
                p.CellIDState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set Physical Layer Cell Identity
                    return iRet;
                }

               
                // Unlike the trigger level and timeout sent earlier, the trigger source is gated
                // by version; the trigger delay that follows is sent as the raw panel value rather
                // than through a selector.
                iRet = VisaMain.Write("FMEAS_TRGSRC " + ExSpecificAnalysisControl.SelectedValue(p.TriggerSource));
                p.TriggerSourceState = iRet;
                if (iRet == false)
                {
                    // Failure to set Trigger
                    return iRet;
                }

               
                iRet = VisaMain.Write("FMEAS_TRGDLY " + p.TriggerDelay);
                p.TriggerDelayState = iRet;
                if (iRet == false)
                {
                    // Failure to set Trigger
                    return iRet;
                }

                // The loss table index is sent only for the second carrier in this method.
                iRet = VisaMain.Write("EXTLOSSINDEX_SCC1 " + ExSpecificAnalysisControl.SelectedValue(p.LossTable_SCC1));
                p.LossTableState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set Loss Table
                    return iRet;
                }

                iRet = VisaMain.Write("BAND_SCC1 " + p.OperationBand_SCC1);
                p.OperationBandState_SCC1 = iRet;
                if (iRet == false)
                {
                    // Failure to set Operating Band
                    return iRet;
                }

                // Frequency Inband Leak 
                iRet = VisaMain.Write("IBEM_CLFR " + ExSpecificAnalysisControl.SelectedValue(p.FrequencyInbandLeak));
                p.FrequencyInbandLeakState = iRet;
                if (iRet == false)
                {
                    return iRet;
                }

                // Template Inband Leak 
                iRet = VisaMain.Write("TP_INBANDE_LEAK_SCC1 " + ExSpecificAnalysisControl.SelectedValue(p.TemplateInbandLeak_SCC1));
                p.TemplateInbandLeakState_SCC1 = iRet;
                if (iRet == false)
                {
                    return iRet;
                }
            }

            // The spectrum emission templates are keyed by the bandwidth text the instrument
            // reports, not by the panel selection, so they are named from the instrument's reply
            // to BANDWIDTH?.
            String strBW = "";
            // Query Bandwidth
            iRet = VisaMain.Query("BANDWIDTH?", out strBW);
            // If the query fails, every template write is skipped and that false result becomes
            // the return value. On success the reply is spliced into the command name, so a reply
            // of 10MHZ gives "SEM_TEMPLATE_10MHZ 1, " followed by range 1.
            if(iRet == true)
            {
                
                // Write Template range1
                iRet = VisaMain.Write("SEM_TEMPLATE_" + strBW + " 1, " + p.SegSem.templaterRange1);
                // Ranges 1 to 4 are written in order, each with its own State on SegSem, and the
                // first failed range stops the ones after it.
                p.SegSem.templaterRange1State = iRet;
                if (iRet == false)
                {
                    return iRet;
                }

                // Write Template range2
                iRet = VisaMain.Write("SEM_TEMPLATE_" + strBW + " 2, " + p.SegSem.templaterRange2);
                p.SegSem.templaterRange2State = iRet;
                if (iRet == false)
                {
                    return iRet;
                }

                // Write Template range3
                iRet = VisaMain.Write("SEM_TEMPLATE_" + strBW + " 3, " + p.SegSem.templaterRange3);
                p.SegSem.templaterRange3State = iRet;
                if (iRet == false)
                {
                    return iRet;
                }

                // Write Template range4
                iRet = VisaMain.Write("SEM_TEMPLATE_" + strBW + " 4, " + p.SegSem.templaterRange4);
                p.SegSem.templaterRange4State = iRet;
                if (iRet == false)
                {
                    return iRet;
                }
                // The version is checked again here, so the contiguous-carrier templates are sent
                // only under the same condition as the _SCC1 settings above.
                if (p.checkAplVer() >= p.VER_02_08_37B)
                {
                    String strBW_SCC1 = "";
                    // Query SCC1 Bandwidth

                    iRet = VisaMain.Query("BANDWIDTH_SCC1?", out strBW_SCC1);
                    // A failed second-carrier bandwidth query returns false straight away; the
                    // primary templates stay written, while no contiguous-carrier template is
                    // sent.
                    if (iRet == false)
                    {
                        return iRet;
                    }
                    {
                        // The pair of bandwidth strings picks one template family. Each condition
                        // is two && pairs joined by ||, so carrier order does not matter, and the
                        // 15/15 and 20/20 cases need both sides equal. For example, strBW "20MHZ"
                        // with strBW_SCC1 "5MHZ" selects SEM_TEMPLATE_CONTCC_25RB_100RB. The
                        // comparisons are exact and case-sensitive, so any other reply pair falls
                        // to the OTHER family.
                        if (strBW == "5MHZ" && strBW_SCC1 == "20MHZ" || strBW == "20MHZ" && strBW_SCC1 == "5MHZ")
                        {
                            // Write Template range1
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_25RB_100RB" + " 1," + p.SegSemTemp.templaterRange1_IntraCont);
                            // Every family writes the same six SegSemTemp ranges, with the range
                            // number after a space and the value after a comma with no space. All
                            // families share the same six State properties, so those states show
                            // the outcome for whichever family was chosen.
                            p.SegSemTemp.templaterRange1State_IntraCont = iRet;

                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range2
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_25RB_100RB" + " 2," + p.SegSemTemp.templaterRange2_IntraCont);
                            p.SegSemTemp.templaterRange2State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range3
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_25RB_100RB" + " 3," + p.SegSemTemp.templaterRange3_IntraCont);
                            p.SegSemTemp.templaterRange3State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range4
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_25RB_100RB" + " 4," + p.SegSemTemp.templaterRange4_IntraCont);
                            p.SegSemTemp.templaterRange4State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_25RB_100RB" + " 5," + p.SegSemTemp.templaterRange5_IntraCont);
                            p.SegSemTemp.templaterRange5State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_25RB_100RB" + " 6," + p.SegSemTemp.templaterRange6_IntraCont);
                            p.SegSemTemp.templaterRange6State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }
                        }


                        else if (strBW == "10MHZ" && strBW_SCC1 == "20MHZ" || strBW == "20MHZ" && strBW_SCC1 == "10MHZ")
                        {
                            // Write Template range1
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_50RB_100RB" + " 1," + p.SegSemTemp.templaterRange1_IntraCont);
                            // 10 MHz paired with 20 MHz, in either order, uses the 50RB_100RB
                            // command name with the same six range values.
                            p.SegSemTemp.templaterRange1State_IntraCont = iRet;

                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range2
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_50RB_100RB" + " 2," + p.SegSemTemp.templaterRange2_IntraCont);
                            p.SegSemTemp.templaterRange2State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range3
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_50RB_100RB" + " 3," + p.SegSemTemp.templaterRange3_IntraCont);
                            p.SegSemTemp.templaterRange3State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range4
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_50RB_100RB" + " 4," + p.SegSemTemp.templaterRange4_IntraCont);
                            p.SegSemTemp.templaterRange4State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_50RB_100RB" + " 5," + p.SegSemTemp.templaterRange5_IntraCont);
                            p.SegSemTemp.templaterRange5State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_50RB_100RB" + " 6," + p.SegSemTemp.templaterRange6_IntraCont);
                            p.SegSemTemp.templaterRange6State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }
                        }

                        else if (strBW == "15MHZ" && strBW_SCC1 == "15MHZ")
                        {
                            // Write Template range1
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_75RB" + " 1," + p.SegSemTemp.templaterRange1_IntraCont);
                            // Only equal 15 MHz carriers reach this family; 15 MHz paired with 20
                            // MHz is handled by the next branch.
                            p.SegSemTemp.templaterRange1State_IntraCont = iRet;

                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range2
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_75RB" + " 2," + p.SegSemTemp.templaterRange2_IntraCont);
                            p.SegSemTemp.templaterRange2State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range3
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_75RB" + " 3," + p.SegSemTemp.templaterRange3_IntraCont);
                            p.SegSemTemp.templaterRange3State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range4
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_75RB" + " 4," + p.SegSemTemp.templaterRange4_IntraCont);
                            p.SegSemTemp.templaterRange4State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_75RB" + " 5," + p.SegSemTemp.templaterRange5_IntraCont);
                            p.SegSemTemp.templaterRange5State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_75RB" + " 6," + p.SegSemTemp.templaterRange6_IntraCont);
                            p.SegSemTemp.templaterRange6State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }
                        }

                        else if (strBW == "15MHZ" && strBW_SCC1 == "20MHZ" || strBW == "20MHZ" && strBW_SCC1 == "15MHZ")
                        {
                            // Write Template range1
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_100RB" + " 1," + p.SegSemTemp.templaterRange1_IntraCont);
                            p.SegSemTemp.templaterRange1State_IntraCont = iRet;

                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range2
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_100RB" + " 2," + p.SegSemTemp.templaterRange2_IntraCont);
                            p.SegSemTemp.templaterRange2State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range3
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_100RB" + " 3," + p.SegSemTemp.templaterRange3_IntraCont);
                            p.SegSemTemp.templaterRange3State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range4
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_100RB" + " 4," + p.SegSemTemp.templaterRange4_IntraCont);
                            p.SegSemTemp.templaterRange4State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_100RB" + " 5," + p.SegSemTemp.templaterRange5_IntraCont);
                            p.SegSemTemp.templaterRange5State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_75RB_100RB" + " 6," + p.SegSemTemp.templaterRange6_IntraCont);
                            p.SegSemTemp.templaterRange6State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }
                        }

                        else if (strBW == "20MHZ" && strBW_SCC1 == "20MHZ")
                        {
                            // Write Template range1
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_100RB_100RB" + " 1," + p.SegSemTemp.templaterRange1_IntraCont);
                            p.SegSemTemp.templaterRange1State_IntraCont = iRet;

                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range2
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_100RB_100RB" + " 2," + p.SegSemTemp.templaterRange2_IntraCont);
                            p.SegSemTemp.templaterRange2State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range3
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_100RB_100RB" + " 3," + p.SegSemTemp.templaterRange3_IntraCont);
                            p.SegSemTemp.templaterRange3State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range4
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_100RB_100RB" + " 4," + p.SegSemTemp.templaterRange4_IntraCont);
                            p.SegSemTemp.templaterRange4State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_100RB_100RB" + " 5," + p.SegSemTemp.templaterRange5_IntraCont);
                            p.SegSemTemp.templaterRange5State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_100RB_100RB" + " 6," + p.SegSemTemp.templaterRange6_IntraCont);
                            p.SegSemTemp.templaterRange6State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }
                        }

                        else
                        {
                            // Write Template range1
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_OTHER" + " 1," + p.SegSemTemp.templaterRange1_IntraCont);
                            // Reached for any pair not listed above, such as 5 MHz with 10 MHz or
                            // two 10 MHz carriers, and for any reply text that matches none of the
                            // listed strings.
                            p.SegSemTemp.templaterRange1State_IntraCont = iRet;

                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range2
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_OTHER" + " 2," + p.SegSemTemp.templaterRange2_IntraCont);
                            p.SegSemTemp.templaterRange2State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range3
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_OTHER" + " 3," + p.SegSemTemp.templaterRange3_IntraCont);
                            p.SegSemTemp.templaterRange3State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            // Write Template range4
                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_OTHER" + " 4," + p.SegSemTemp.templaterRange4_IntraCont);
                            p.SegSemTemp.templaterRange4State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_OTHER" + " 5," + p.SegSemTemp.templaterRange5_IntraCont);
                            p.SegSemTemp.templaterRange5State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }

                            iRet = VisaMain.Write("SEM_TEMPLATE_CONTCC_OTHER" + " 6," + p.SegSemTemp.templaterRange6_IntraCont);
                            p.SegSemTemp.templaterRange6State_IntraCont = iRet;
                            if (iRet == false)
                            {
                                return iRet;
                            }
                        }
                    }
                }
            }

            // True here means every command that ran succeeded, including runs where the version
            // checks or the model number skipped whole blocks. When the BANDWIDTH? query fails,
            // this returns that query's false result.
            return iRet;
        }

    }
}
