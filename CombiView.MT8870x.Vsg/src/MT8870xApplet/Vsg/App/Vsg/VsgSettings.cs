/*
 * Persists the VSG panel's settings as an XML file and restores them. Save copies values from the
 * panel's segments into a new instance of this class and writes it through SaveFile. Load reads an
 * instance back with ReadFile and pushes each field into the panel. Port handling depends on the
 * panel's model number: MU887000A and MU887001A use the SegPort00 combo boxes, MU887002A uses
 * SegPort with a text output port, and any other model stores and restores no port data. All other
 * fields are saved and restored for every model.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class VsgSettings:CvXmlSerializer
    {
        // Make a filename const so that everybody can use it
        public const string Filename = "Vsg Settings.xml";

        // PORT
        public string VSGInputPort;
        /// <summary>
        /// For MU887002A this holds "OFF", a single name such as "PORT3", or comma-separated names
        /// in broadcast mode. For the other two models it holds the output combo's selected name.
        /// </summary>
        public string VSGOutputPort;
        // COMMON
        public double Comman_Frequency;     //Freq 
        public double Comman_Level;         //Lev
        public OnOffSelector Comman_Output; //Out
        public string Comman_Modulation;	//Mod
        public string Comman_Mode;	        //Mode
        public string Comman_SubSectionSwitch;

        // BASEBAND
        public string Baseband_Reverse = null;	//Spectrum Reverse
        // ARB
        public string Arb_SelectWaveformToLoad;
        public string Arb_SelectWaveform;
        public string Arb_SelectPatternFromWaveform;
        // AWGN
        public int Awgn_CnRatio;   //C/N Ratio(DB)
        public OnOffSelector Awgn_Output;	//Out
        // GSM
        public double Gsm_CchFrequency;//CCH Freq.
        /// <summary>
        /// One level per GSM slot, slots 1 to 8 in order.
        /// </summary>
        public double Gsm_SlotLevel1;//Slot1－Slot8
        public double Gsm_SlotLevel2;
        public double Gsm_SlotLevel3;
        public double Gsm_SlotLevel4;
        public double Gsm_SlotLevel5;
        public double Gsm_SlotLevel6;
        public double Gsm_SlotLevel7;
        public double Gsm_SlotLevel8;
        public int Gsm_TchSlotNumber;
        public int Gsm_TchSlotPosition;
        public int Gsm_WaveformSelect; //Waveform
        /// <summary>
        /// Fills a fresh instance from the panel and writes it to the given filename, which need
        /// not be Filename.
        /// </summary>
        public static void Save(PanelVsg p, string filename)
        {
            VsgSettings a = new VsgSettings();


            // Model numbers are compared as exact strings. An unmatched model leaves both port
            // fields null in the file.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                a.VSGInputPort = p.SegPort00.InputPort.SelectedName();
                a.VSGOutputPort = p.SegPort00.OutputPort.SelectedName();

            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                a.VSGInputPort = p.SegPort.InputPort.SelectedName();
                

                // OutputPort is compared as text here, and its three cases decide how the stored
                // port string is formed.
                if (p.SegPort.OutputPort == "Off")
                    a.VSGOutputPort = "OFF";
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    // In broadcast mode the output form supplies the port string, and its first
                    // character is dropped before it is stored.
                    p.SegPort.OutputPortForm.Get_OutputPort(out a.VSGOutputPort);
                    a.VSGOutputPort = a.VSGOutputPort.Substring(1);
                }
                else
                    a.VSGOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
            }
            
            a.Comman_Frequency = p.SegCommon.Frequency;
            a.Comman_Level = p.SegCommon.Level;
            a.Comman_Output = p.SegCommon.OutPut;
            // Selector values are stored through ToString and matched by value on Load, while the
            // ARB selections are stored by name.
            a.Comman_Modulation = p.SegCommon.Modulation.SelectedValue().ToString();
            a.Comman_Mode = p.SegCommon.ModeSelector.SelectedValue().ToString();
            a.Comman_SubSectionSwitch = p.SegCommon.SubSectionSwitchCbx.SelectedValue().ToString();


            a.Baseband_Reverse = p.SegBaseBand.SpectrumReverse.SelectedValue().ToString();
            a.Arb_SelectWaveformToLoad=p.SegArb.WaveformList.SelectedName();
            a.Arb_SelectWaveform=p.SegArb.FileSelector.SelectedName();
            a.Arb_SelectPatternFromWaveform=p.SegArb.PatternSelector.SelectedName();

            a.Awgn_CnRatio = p.SegAwgn.CNRatio;
            a.Awgn_Output = p.SegAwgn.Output;
            a.Gsm_CchFrequency = p.SegGsm.CCHFrequency;
            a.Gsm_SlotLevel1 = p.SegGsm.SlotLevel1;
            a.Gsm_SlotLevel2 = p.SegGsm.SlotLevel2;
            a.Gsm_SlotLevel3 = p.SegGsm.SlotLevel3;
            a.Gsm_SlotLevel4 = p.SegGsm.SlotLevel4;
            a.Gsm_SlotLevel5 = p.SegGsm.SlotLevel5;
            a.Gsm_SlotLevel6 = p.SegGsm.SlotLevel6;
            a.Gsm_SlotLevel7 = p.SegGsm.SlotLevel7;
            a.Gsm_SlotLevel8 = p.SegGsm.SlotLevel8;
            a.Gsm_TchSlotNumber = p.SegGsm.TCHSlotNum;
            a.Gsm_TchSlotPosition = p.SegGsm.TCHSlotPos;
            a.Gsm_WaveformSelect = p.SegGsm.WaveformSel;
            // The file is written only after every field has been set.
            a.SaveFile(filename);
            
        }
        /// <summary>
        /// Reads the file and applies it to the panel. When ReadFile returns null, the method
        /// returns and the panel is left unchanged.
        /// </summary>
        public static void Load(string filename, PanelVsg p)
        {

            VsgSettings a = ReadFile<VsgSettings>(filename);
            if (a == null)
            {
                return;
            }

            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                p.SegPort00.InputPort.SelectItemByValue(a.VSGInputPort);
                p.SegPort00.OutputPort.SelectItemByValue(a.VSGOutputPort);
            
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both flags are set before any port control is changed, and this method does not
                // clear them.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                p.SegPort.InputPort.SelectItemByValue(a.VSGInputPort);
                String[] ports;
                // One element means Off or a single port. More than one element means broadcast to
                // each listed port.
                ports = a.VSGOutputPort.Split(',');
                // All twelve port flags are cleared first, so only the ports named in the file end
                // up set.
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
            if (ports.Length == 1)
                {
                    // "OFF" maps to the Off mode. The switch below has no "OFF" case, so every
                    // port flag stays false.
                    if (a.VSGOutputPort == "OFF")
                        p.SegPort.SetOutputPort("Off");
                    else
                    {
                        // Also accepts the spaced "Port n" spelling: it is applied, then rewritten
                        // to "PORTn" so the switch can match it.
                        if (a.VSGOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(a.VSGOutputPort);
                            a.VSGOutputPort = a.VSGOutputPort.Replace("Port ", "PORT");
                        }
                        // The control takes the spaced form, so a stored "PORT3" is applied as
                        // "Port 3" and then sets port3 below.
                        p.SegPort.SetOutputPort(a.VSGOutputPort.Replace("PORT", "Port "));
                    }
                        switch (a.VSGOutputPort)
                    {
                        case "Off":
                            break;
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
                    }
                }
                else
                {
                    // For example, "PORT1,PORT3" selects Broadcast and sets port1 and port3. Names
                    // outside PORT1 to PORT12 match no case and are ignored.
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string s in ports)
                    {
                        switch (s)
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
                        }
                    }

                }
            }
                     // The common, baseband, ARB, AWGN and GSM values are applied for every model,
                     // after the port settings.
                     p.SegCommon.Frequency = a.Comman_Frequency;
                             p.SegCommon.Level = a.Comman_Level;
                p.SegCommon.OutPut = a.Comman_Output;
                p.SegCommon.Modulation.SelectItemByValue(a.Comman_Modulation);
                p.SegCommon.ModeSelector.SelectItemByValue(a.Comman_Mode);
                p.SegCommon.SubSectionSwitchCbx.SelectItemByValue(a.Comman_SubSectionSwitch);
                p.SegBaseBand.SpectrumReverse.SelectItemByValue(a.Baseband_Reverse);
                // ARB selections are matched by display text against the names that Save stored.
                p.SegArb.WaveformList.SelectItemByDisplayText(a.Arb_SelectWaveformToLoad);
                p.SegArb.FileSelector.SelectItemByDisplayText(a.Arb_SelectWaveform);
                p.SegArb.PatternSelector.SelectItemByDisplayText(a.Arb_SelectPatternFromWaveform);

                p.SegAwgn.CNRatio = a.Awgn_CnRatio;
                p.SegAwgn.Output = a.Awgn_Output;
                p.SegGsm.CCHFrequency = a.Gsm_CchFrequency;
                p.SegGsm.SlotLevel1 = a.Gsm_SlotLevel1;
                p.SegGsm.SlotLevel2 = a.Gsm_SlotLevel2;
                p.SegGsm.SlotLevel3 = a.Gsm_SlotLevel3;
                p.SegGsm.SlotLevel4 = a.Gsm_SlotLevel4;
                p.SegGsm.SlotLevel5 = a.Gsm_SlotLevel5;
                p.SegGsm.SlotLevel6 = a.Gsm_SlotLevel6;
                p.SegGsm.SlotLevel7 = a.Gsm_SlotLevel7;
                p.SegGsm.SlotLevel8 = a.Gsm_SlotLevel8;
                p.SegGsm.TCHSlotNum = a.Gsm_TchSlotNumber;
                p.SegGsm.TCHSlotPos = a.Gsm_TchSlotPosition;
                p.SegGsm.WaveformSel = a.Gsm_WaveformSelect;
        }
    }
}
