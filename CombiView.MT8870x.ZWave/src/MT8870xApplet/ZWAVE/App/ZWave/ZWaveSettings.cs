/*
 * Saves and restores the ZWave panel's settings as an XML file through the inherited SaveFile and
 * ReadFile. Save copies values from a PanelZWave into a new ZWaveSettings, picks the port segment
 * by model number, and stores selectors as display text and on/off states as 'On' or 'Off'. Load
 * reverses this by re-selecting items by display text. For MU887002A, Load also rebuilds the
 * twelve per-port flags from the output port string. Optional function fields are written only
 * when the panel reports support, and Load substitutes defaults when they are null.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave
{
    public class ZWaveSettings : ZWAVESettings
    {
        public const string Filename = "ZWave Settings.xml";

        /// <summary>
        /// Load reads ZWOutputPort as 'OFF', as a single port name, or as a comma-separated list of
        /// port names.
        /// </summary>
        public string ZWInputPort;
        public string ZWOutputPort;

        public double Frequency;
        public string SignalFormat;
        public string TriggerSrc;
        public double InputLevel_dBm;

        public double TriggerLevel;

        public string SyncMode;
        public string DataRate;
        public string PreambleLengthMode;
        public int PreambleLength;
        /// <summary>
        /// BitRate and SymbolRate stay null when the panel does not support them. Load then picks
        /// the first item instead.
        /// </summary>
        public string BitRate;
        public string SymbolRate;

        public int MeasOffset_bit;
        public int MeasInterval_bit;
        /// <summary>
        /// Saved from, and restored to, the panel's CaptureTime.
        /// </summary>
        public double CaptureInterval;
        public int StorageCount;

        /// <summary>
        /// On/off states are kept as 'On' or 'Off' text. The four fields after ModAnaEnable are set
        /// only for supported functions and otherwise stay null.
        /// </summary>
        public string ModAnaEnable;
        public string PowerVsTimeEnable;
        public string FreqVsTimeEnable;
        public string DataTableEnable;
        public string PowerMonEnable;

        /// <summary>
        /// For model numbers other than the three handled below, both port fields stay null.
        /// </summary>
        public static void Save(PanelZWave p, string filename)
        {
            var settings = new ZWaveSettings();

            // MU887000A and MU887001A read both ports from the SegPort00 selectors by displayed
            // name.
            if(p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                settings.ZWInputPort = p.SegPort00.InputPort.SelectedName();
                settings.ZWOutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                settings.ZWInputPort = p.SegPort.InputPort.SelectedName();
                // MU887002A keeps the output port as text. 'Off' is stored as 'OFF', and
                // 'Broadcast' as the form's port string minus its first character. Anything else
                // has 'Port ' turned into 'PORT', so 'Port 3' becomes 'PORT3'.
                if (p.SegPort.OutputPort == "Off")
                {
                    settings.ZWOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    string osaOutputPort = "";
                    p.SegPort.OutputPortForm.Get_OutputPort(out osaOutputPort);
                    
                    settings.ZWOutputPort = osaOutputPort.Substring(1);
                }
                else
                {
                    settings.ZWOutputPort = p.SegPort.OutputPort.Replace("Port ","PORT");
                }
            }

            settings.Frequency = p.Frequency;
            settings.SignalFormat = p.SignalFormat.SelectedValue2Text();
            settings.TriggerSrc = p.TriggerSource.SelectedValue2Text();
            settings.InputLevel_dBm = p.InputLevel_dBm;
            settings.TriggerLevel = p.TriggerLevel;
            settings.SyncMode = p.SyncMode.SelectedValue2Text();
            settings.DataRate = p.DataRate.SelectedValue2Text();
            settings.PreambleLengthMode = p.PreambleLengthMode.SelectedValue2Text();
            settings.PreambleLength = p.PreambleLength;
            // Each optional field is guarded by a support check, so selectors for unsupported
            // functions are never read.
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PARAM_BIT_RATE))
            {
                settings.BitRate = p.BitRate.SelectedValue2Text();
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PARAM_SYMBOL_RATE))
            {
                settings.SymbolRate = p.SymbolRate.SelectedValue2Text();
            }

            settings.MeasOffset_bit = p.MeasOffset_bit;
            settings.MeasInterval_bit = p.MeasInterval_bit;
            settings.CaptureInterval = p.CaptureTime;
            settings.StorageCount = p.StorageCount;

            // Signal generator values are copied from SegVsgBs by the base class helper.
            settings.ReadVsgSettings(p.SegVsgBs);

            // Any state other than OnOffSelector.On is saved as 'Off'.
            settings.ModAnaEnable = (p.SegMeasurement.ModAnaEnable == OnOffSelector.On) ? "On" : "Off";
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_VS_TIME))
            {
                settings.PowerVsTimeEnable = (p.SegMeasurement.PowerVsTimeEnable == OnOffSelector.On) ? "On" : "Off";
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_FRQ_VS_TIME))
            {
                settings.FreqVsTimeEnable = (p.SegMeasurement.FreqVsTimeEnable == OnOffSelector.On) ? "On" : "Off";
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_DATA_TABLE))
            {
                settings.DataTableEnable = (p.SegMeasurement.DataTableEnable == OnOffSelector.On) ? "On" : "Off";
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_MONITOR))
            {
                settings.PowerMonEnable = (p.SegMeasurement.PowerMonEnable == OnOffSelector.On) ? "On" : "Off";
            }

            settings.SaveFile(filename);
        }

        /// <summary>
        /// Returns without changing the panel when ReadFile yields null. Ports are applied first,
        /// then the shared fields, the signal generator segment and the measurement switches.
        /// </summary>
        public static void Load(string filename, PanelZWave p)
        {
            var settings = ZWaveSettings.ReadFile<ZWaveSettings>(filename);

            if (settings == null)
            {
                return;
            }

            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                p.SegPort00.InputPort.SelectItemByValue(settings.ZWInputPort);
                p.SegPort00.OutputPort.SelectItemByValue(settings.ZWOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both load flags are set before any of the port selections below change.
                p.SegPort.IsLoadClicked_apply   = true;
                p.SegPort.IsLoadClicked_update  = true;
                
                p.SegPort.InputPort.SelectItemByValue(settings.ZWInputPort);

                // A value without commas gives one element. Several comma-separated names switch
                // the port to broadcast mode.
                string[] osaOutputPort = settings.ZWOutputPort.Split(',');

                // Every port flag is cleared first, so only the ports named in the saved value end
                // up true.
                p.SegPort.port1 = false;
                p.SegPort.port2 = false;
                p.SegPort.port3 = false;
                p.SegPort.port4 = false;
                p.SegPort.port5 = false;
                p.SegPort.port6 = false;
                p.SegPort.port7 = false;
                p.SegPort.port8 = false;
                p.SegPort.port9 = false;
                p.SegPort.port10 = false;
                p.SegPort.port11 = false;
                p.SegPort.port12 = false;

                if (osaOutputPort.Length == 1)
                {
                    // 'OFF' maps to the 'Off' choice and leaves all flags false, because the
                    // switch below has no 'OFF' case.
                    if(settings.ZWOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // A value stored in the 'Port n' spelling is applied as is. It is then
                        // rewritten to 'PORTn' so the switch can match it. The next call applies
                        // it again in 'Port n' form, for example 'PORT12' is applied as 'Port 12'.
                        if(settings.ZWOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(settings.ZWOutputPort);
                            settings.ZWOutputPort = settings.ZWOutputPort.Replace("Port ", "PORT");
                        }

                        p.SegPort.SetOutputPort(settings.ZWOutputPort.Replace("PORT", "Port "));
                    }
                    
                        // Sets the one flag whose name equals the normalized value. Names outside
                        // PORT1 to PORT12 set nothing.
                        switch (settings.ZWOutputPort)
                        {
                            case "PORT1":
                                p.SegPort.port1 = true;
                                break;
                            case "PORT2":
                                p.SegPort.port2 = true;
                                break;
                            case "PORT3":
                                p.SegPort.port3 = true;
                                break;
                            case "PORT4":
                                p.SegPort.port4 = true;
                                break;
                            case "PORT5":
                                p.SegPort.port5 = true;
                                break;
                            case "PORT6":
                                p.SegPort.port6 = true;
                                break;
                            case "PORT7":
                                p.SegPort.port7 = true;
                                break;
                            case "PORT8":
                                p.SegPort.port8 = true;
                                break;
                            case "PORT9":
                                p.SegPort.port9 = true;
                                break;
                            case "PORT10":
                                p.SegPort.port10 = true;
                                break;
                            case "PORT11":
                                p.SegPort.port11 = true;
                                break;
                            case "PORT12":
                                p.SegPort.port12 = true;
                                break;
                            case "Off":
                                break;
                            default:
                                break;
                        }
                }
                else
                {
                    // Each exact 'PORTn' token sets its flag, so 'PORT1,PORT3' sets port1 and
                    // port3. Tokens with other spelling or with surrounding spaces are skipped.
                    p.SegPort.SetOutputPort("Broadcast");

                    foreach (string port in osaOutputPort)
                    {

                        switch (port)
                        {
                            case "PORT1":
                                p.SegPort.port1 = true;
                                break;
                            case "PORT2":
                                p.SegPort.port2 = true;
                                break;
                            case "PORT3":
                                p.SegPort.port3 = true;
                                break;
                            case "PORT4":
                                p.SegPort.port4 = true;
                                break;
                            case "PORT5":
                                p.SegPort.port5 = true;
                                break;
                            case "PORT6":
                                p.SegPort.port6 = true;
                                break;
                            case "PORT7":
                                p.SegPort.port7 = true;
                                break;
                            case "PORT8":
                                p.SegPort.port8 = true;
                                break;
                            case "PORT9":
                                p.SegPort.port9 = true;
                                break;
                            case "PORT10":
                                p.SegPort.port10 = true;
                                break;
                            case "PORT11":
                                p.SegPort.port11 = true;
                                break;
                            case "PORT12":
                                p.SegPort.port12 = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // Applied for every model, after the port block.
            p.Frequency = settings.Frequency;
            p.SignalFormat.SelectItemByDisplayText(settings.SignalFormat);
            // The trigger source and sync mode lists are rebuilt after the signal format is
            // selected and before their saved items are picked. This way the saved items are
            // selected in the rebuilt lists.
            p.RemakeTriggerSource(false);
            p.RemakeSyncMode(false);
            p.TriggerSource.SelectItemByDisplayText(settings.TriggerSrc);
            p.InputLevel_dBm = settings.InputLevel_dBm;
            p.TriggerLevel = settings.TriggerLevel;
            p.SyncMode.SelectItemByDisplayText(settings.SyncMode);
            p.DataRate.SelectItemByDisplayText(settings.DataRate);
            p.PreambleLengthMode.SelectItemByDisplayText(settings.PreambleLengthMode);
            p.PreambleLength = settings.PreambleLength;
            // Enable states are refreshed only after both preamble values are set, so they reflect
            // the loaded mode.
            p.SwitchPreambleLengthModeEnable();
            p.SwitchPreambleLengthEnable();
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PARAM_BIT_RATE))
            {
                // A file without a saved bit rate selects the first item instead of keeping the
                // current one.
                if(settings.BitRate != null)
                {
                    p.BitRate.SelectItemByDisplayText(settings.BitRate);
                }
                else
                {
                    p.BitRate.SelectFirstItem();
                }
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PARAM_SYMBOL_RATE))
            {
                if(settings.SymbolRate != null)
                {
                    p.SymbolRate.SelectItemByDisplayText(settings.SymbolRate);

                }
                else
                {
                    p.SymbolRate.SelectFirstItem();
                }
            }

            p.MeasOffset_bit = settings.MeasOffset_bit;
            p.MeasInterval_bit = settings.MeasInterval_bit;
            p.CaptureTime = settings.CaptureInterval;
            p.StorageCount = settings.StorageCount;

            // The signal generator segment is filled before its frequency and level are copied
            // into the static fields of frmPacketTransmitter, so those fields receive the loaded
            // values.
            settings.FillVsgSettings(p.SegVsgBs);

            frmPacketTransmitter.FormPacketCenterFreq = p.SegVsgBs.Frequency;
            frmPacketTransmitter.FormPacketLevel = p.SegVsgBs.Level;

            // 'On' becomes 1 and anything else, including a null field, becomes 0 before the cast
            // to OnOffSelector.
            p.SegMeasurement.ModAnaEnable = (OnOffSelector)int.Parse((settings.ModAnaEnable == "On") ? "1" : "0");
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_VS_TIME))
            {
                // A null field is applied as Off.
                if (settings.PowerVsTimeEnable != null)
                {
                    p.SegMeasurement.PowerVsTimeEnable = (OnOffSelector)int.Parse((settings.PowerVsTimeEnable == "On") ? "1" : "0");
                }
                else
                {
                    p.SegMeasurement.PowerVsTimeEnable = OnOffSelector.Off;
                }
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_FRQ_VS_TIME))
            {
                if (settings.FreqVsTimeEnable != null)
                {
                    p.SegMeasurement.FreqVsTimeEnable = (OnOffSelector)int.Parse((settings.FreqVsTimeEnable == "On") ? "1" : "0");
                }
                else
                {
                    p.SegMeasurement.FreqVsTimeEnable = OnOffSelector.Off;
                }
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_DATA_TABLE))
            {
                if (settings.DataTableEnable != null)
                {
                    p.SegMeasurement.DataTableEnable = (OnOffSelector)int.Parse((settings.DataTableEnable == "On") ? "1" : "0");
                }
                else
                {
                    p.SegMeasurement.DataTableEnable = OnOffSelector.Off;
                }
            }
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_MONITOR))
            {
                if (settings.PowerMonEnable != null)
                {
                    p.SegMeasurement.PowerMonEnable = (OnOffSelector)int.Parse((settings.PowerMonEnable == "On") ? "1" : "0");
                }
                else
                {
                    p.SegMeasurement.PowerMonEnable = OnOffSelector.Off;
                }
            }
        }
    }
}
