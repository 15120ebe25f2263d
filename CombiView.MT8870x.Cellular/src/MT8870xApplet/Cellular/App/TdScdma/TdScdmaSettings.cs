/*
 * Saves and restores TD-SCDMA panel settings as an XML file. Save copies values from the
 * PanelTdScdma segments into a new instance and writes it with SaveFile. Load reads an instance
 * with CvXmlSerializer and pushes each value back into the panel. Port handling depends on
 * MODEL_NUMBER: MU887000A and MU887001A store SegPort00 selections. MU887002A stores its output as
 * "OFF", a single "PORTn", or a comma-separated list that is decoded into twelve port flags. Other
 * models save and restore no ports.
 */
using System;
using System.Linq;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
    public class TdScdmaSettings : MT8870x.Common.Config.CellularSettings
    {
        /// <summary>
        /// Default file name for these settings.
        /// </summary>
        public const string Filename = "TD-SCDMA Settings.xml";

        /// <summary>
        /// The output port string's format depends on the model; for MU887002A it is "OFF",
        /// "PORTn", or comma-separated "PORTn" tokens.
        /// </summary>
        public string TdSInputPort;
        public string TdSOutputPort;
        public int Channel;
        public double ULFrequency;
        public double InputLevel;
        public string ULConfiguration;
        public int ScramblingCode;
        public int TriggerLevel;
        public int TriggerTimeout;
        public int MidambleConfiguration;
        public int UplinkDPCHChannelisationCode;
        public int UplinkDPCHChannelisationCode1;
        public int UplinkDPCHChannelisationCode2;
        public string MeasurementTrigger;
        public int EPuchMeasurementSlot;
        /// <summary>
        /// Spectrum emission mask settings, copied one-to-one from and to SegSem.
        /// </summary>
        public double Sem_Rbw30k0d8MHz;
        public double Sem_Rbw30k1d8MHz;
        public double Sem_Rbw1M2d4MHz;
        public double Sem_Rbw1m2d4to4MHz;
        public double Sem_MaskTemplateLowerLimit;
        /// <summary>
        /// Each measurement has an on/off selector paired with a count, saved and restored together
        /// with SegMeasurement.
        /// </summary>
        public OnOffSelector Measurement_Power;
        public int Measurement_PowerCount;
        public OnOffSelector Measurement_PowerTemplate;
        public int Measurement_PowerTemplateCount;
        public OnOffSelector Measurement_Obw;
        public int Measurement_ObwCount;
        public OnOffSelector Measurement_Sem;
        public int Measurement_SemCount;
        public OnOffSelector Measurement_Aclr;
        public int Measurement_AclrCount;
        public OnOffSelector Measurement_Mod;
        public int Measurement_ModCount;
        public OnOffSelector Measurement_Pcde;
        public int Measurement_PcdeCount;
        public string Mod_GraphType;

        public static void Save(PanelTdScdma p, string filename)
        {
            TdScdmaSettings sets = new TdScdmaSettings();

            // Both models keep ports in SegPort00 and store the selected names; Load selects those
            // names back by value.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                sets.TdSInputPort = p.SegPort00.InputPort.SelectedName();
                sets.TdSOutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                sets.TdSInputPort = p.SegPort.InputPort.SelectedName();
                // The output selection is turned into the stored form, e.g. "Off" becomes "OFF"
                // and "Port 5" becomes "PORT5".
                if (p.SegPort.OutputPort == "Off")
                {
                    sets.TdSOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    p.SegPort.OutputPortForm.Get_OutputPort(out sets.TdSOutputPort);
                    // The first character of the broadcast port text is dropped, leaving the
                    // comma-separated list that Load splits.
                    sets.TdSOutputPort = sets.TdSOutputPort.Substring(1);
                }
                else
                {
                    sets.TdSOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }
            sets.Channel = p.Channel;
            sets.ULFrequency = p.ULFrequency;
            sets.InputLevel = p.InputLevel;
            // Selector controls are stored by selected value, and Load restores them with
            // SelectItemByValue.
            sets.ULConfiguration = p.ULConfiguration.SelectedValue().ToString();
            sets.ScramblingCode = p.ScramblingCode;
            sets.TriggerLevel = p.TriggerLevel.SelectedValue().ToInt();
            sets.TriggerTimeout = p.TriggerTimeout.SelectedValue().ToInt();
            sets.MidambleConfiguration = p.MidambleConfiguration;
            sets.UplinkDPCHChannelisationCode = p.UplinkDPCHChannelisationCode;
            sets.UplinkDPCHChannelisationCode1 = p.UplinkDPCHChannelisationCode1;
            sets.UplinkDPCHChannelisationCode2 = p.UplinkDPCHChannelisationCode2;
            sets.MeasurementTrigger = p.MTrigger.SelectedValue().ToString();
            sets.EPuchMeasurementSlot = p.EPuchMSlot.SelectedValue().ToInt();
            // The base class copies the VSG segment; Load uses the matching FillVsgSettings.
            sets.ReadVsgSettings(p.SegVsg);
            sets.Sem_Rbw30k0d8MHz = p.SegSem.Rbw30k0d8MHz;
            sets.Sem_Rbw30k1d8MHz = p.SegSem.Rbw30k1d8MHz;
            sets.Sem_Rbw1M2d4MHz = p.SegSem.Rbw1M2d4MHz;
            sets.Sem_Rbw1m2d4to4MHz = p.SegSem.Rbw1m2d4to4MHz;
            sets.Sem_MaskTemplateLowerLimit = p.SegSem.MaskTemplateLowerLimit;
            sets.Measurement_Power = p.SegMeasurement.Power;
            sets.Measurement_PowerTemplate = p.SegMeasurement.PowerTemplate;
            sets.Measurement_Obw = p.SegMeasurement.Obw;
            sets.Measurement_Sem = p.SegMeasurement.Sem;
            sets.Measurement_Aclr = p.SegMeasurement.Aclr;
            sets.Measurement_Mod = p.SegMeasurement.Mod;
            sets.Measurement_Pcde = p.SegMeasurement.Pcde;
            sets.Measurement_PowerCount = p.SegMeasurement.PowerCount;
            sets.Measurement_PowerTemplateCount = p.SegMeasurement.PowerTemplateCount;
            sets.Measurement_ObwCount = p.SegMeasurement.ObwCount;
            sets.Measurement_SemCount = p.SegMeasurement.SemCount;
            sets.Measurement_AclrCount = p.SegMeasurement.AclrCount;
            sets.Measurement_ModCount = p.SegMeasurement.ModCount;
            sets.Measurement_PcdeCount = p.SegMeasurement.PcdeCount;
            sets.Mod_GraphType = p.SegmentMod.GraphTypeSelector.SelectedValue().ToString();
            // SaveFile comes from the base class and writes the filled instance under the given
            // name.
            sets.SaveFile(filename);
        }

        public static void Load(string filename, PanelTdScdma p)
        {
            // If nothing could be read, the panel is left as it was.
            TdScdmaSettings sets = MT8870x.Common.Config.CvXmlSerializer.ReadFile<TdScdmaSettings>(filename);
            if (sets == null)
            {
                return;
            }

            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                p.SegPort00.InputPort.SelectItemByValue(sets.TdSInputPort);
                p.SegPort00.OutputPort.SelectItemByValue(sets.TdSOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both load flags are raised before any SegPort selection below; this method never
                // clears them.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                p.SegPort.InputPort.SelectItemByValue(sets.TdSInputPort);
            }
            // Only MU887002A decodes the output string; a null value leaves its output port and
            // flags untouched.
            if (p.MODEL_NUMBER == "MU887002A" && sets.TdSOutputPort != null)
            {
                // One token means "OFF" or a single port; more than one means broadcast to every
                // listed port.
                string[] op_port = sets.TdSOutputPort.Split(char.Parse(","));
                // All twelve flags are cleared first, so only the ports named in the file end up
                // set.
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

                if (op_port.Length == 1)
                {
                    if (sets.TdSOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // A value stored as "Port n" is applied as is, then rewritten to "PORTn"
                        // so the switch below can match it.
                        if (sets.TdSOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(sets.TdSOutputPort);
                            sets.TdSOutputPort = sets.TdSOutputPort.Replace("Port ", "PORT");
                        }
                        // e.g. "PORT3" is applied as "Port 3", then port3 is set below.
                        p.SegPort.SetOutputPort(sets.TdSOutputPort.Replace("PORT", "Port "));
                    }
                    // "OFF" and any unknown token fall to default and set no flag.
                    switch (sets.TdSOutputPort)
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
                else
                {
                    // e.g. "PORT2,PORT5" selects Broadcast with port2 and port5 set; tokens
                    // outside PORT1 to PORT12 are ignored.
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string op in op_port)
                    {
                        switch (op)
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

            // The remaining values are restored after the ports, in the same grouping Save used.
            p.Channel = sets.Channel;
            p.ULFrequency = sets.ULFrequency;
            p.InputLevel = sets.InputLevel;
            p.ULConfiguration.SelectItemByValue(sets.ULConfiguration);
            p.ScramblingCode = sets.ScramblingCode;
            p.TriggerLevel.SelectItemByValue(sets.TriggerLevel);
            p.TriggerTimeout.SelectItemByValue(sets.TriggerTimeout);
            p.MidambleConfiguration = sets.MidambleConfiguration;
            // The channelisation codes go through the panel's setter methods instead of plain
            // assignment.
            p.SetUplinkDPCHChannelisationCode(sets.UplinkDPCHChannelisationCode);
            p.SetUplinkDPCHChannelisationCode1(sets.UplinkDPCHChannelisationCode1);
            p.SetUplinkDPCHChannelisationCode2(sets.UplinkDPCHChannelisationCode2);
            p.MTrigger.SelectItemByValue(sets.MeasurementTrigger);
            p.EPuchMSlot.SelectItemByValue(sets.EPuchMeasurementSlot);
            sets.FillVsgSettings(p.SegVsg);
            p.SegSem.Rbw30k0d8MHz = sets.Sem_Rbw30k0d8MHz;
            p.SegSem.Rbw30k1d8MHz = sets.Sem_Rbw30k1d8MHz;
            p.SegSem.Rbw1M2d4MHz = sets.Sem_Rbw1M2d4MHz;
            p.SegSem.Rbw1m2d4to4MHz = sets.Sem_Rbw1m2d4to4MHz;
            p.SegSem.MaskTemplateLowerLimit = sets.Sem_MaskTemplateLowerLimit;
            p.SegMeasurement.Power = sets.Measurement_Power;
            p.SegMeasurement.PowerTemplate = sets.Measurement_PowerTemplate;
            p.SegMeasurement.Obw = sets.Measurement_Obw;
            p.SegMeasurement.Sem = sets.Measurement_Sem;
            p.SegMeasurement.Aclr = sets.Measurement_Aclr;
            p.SegMeasurement.Mod = sets.Measurement_Mod;
            p.SegMeasurement.Pcde = sets.Measurement_Pcde;
            p.SegMeasurement.PowerCount = sets.Measurement_PowerCount;
            p.SegMeasurement.PowerTemplateCount = sets.Measurement_PowerTemplateCount;
            p.SegMeasurement.ObwCount = sets.Measurement_ObwCount;
            p.SegMeasurement.SemCount = sets.Measurement_SemCount;
            p.SegMeasurement.AclrCount = sets.Measurement_AclrCount;
            p.SegMeasurement.ModCount = sets.Measurement_ModCount;
            p.SegMeasurement.PcdeCount = sets.Measurement_PcdeCount;
            p.SegmentMod.GraphTypeSelector.SelectItemByValue(sets.Mod_GraphType);
        }
    }
}
