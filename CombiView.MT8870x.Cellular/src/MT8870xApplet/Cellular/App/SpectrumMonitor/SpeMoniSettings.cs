/*
 * Writes the spectrum monitor panel's settings to an XML file and reads them back. Save fills a
 * new instance from the panel, adds the VSG segment's settings, and writes it with SaveFile. Load
 * reads the file, returns if nothing was read, then restores ports, measurement and trigger values
 * and finally the VSG segment. Port handling depends on the panel's MODEL_NUMBER: two model
 * strings use SegPort00 selectors directly, a third uses SegPort with an output string that Load
 * splits into twelve per-port flags, and any other model leaves both port fields null.
 */
using System;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
    public class SpeMoniSettings : CellularSettings
    {

        /// <summary>
        /// File name for these settings; Save and Load themselves take the file name as a
        /// parameter.
        /// </summary>
        public const string Filename = "Spectrum Monitor Settings.xml";

		/// <summary>
		/// For the SegPort model the output string is "OFF", one "PORTn" name, or a comma-separated
		/// list of such names when output is Broadcast.
		/// </summary>
		public string SMInputPort;
        public string SMOutputPort;

        public double Frequency;
        public double InputLevel;
        public string Span;
        public string Rbw;
        public string Detection;
        public string Storage;
        public int StorageCount;
        public int AnalysisTime;
        public double PowerMeasurementBw;
        public string TriggerSource;
        public double TriggerDelay;
        public int TriggerTimeout;

        public static void Save(PanelSpectrumMonitor p, string filename)
        {
            SpeMoniSettings settings = new SpeMoniSettings();

            // Any model string other than the three checked here leaves SMInputPort and
            // SMOutputPort null.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                settings.SMInputPort = p.SegPort00.InputPort.SelectedName();
                settings.SMOutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                settings.SMInputPort = p.SegPort.InputPort.SelectedName();

                // Conversions: "Off" becomes "OFF", "Port 3" becomes "PORT3", and Broadcast takes
                // Get_OutputPort's text minus its first character, e.g. ",PORT1,PORT3" would be
                // stored as "PORT1,PORT3".
                if (p.SegPort.OutputPort == "Off")
                {
                    settings.SMOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    p.SegPort.OutputPortForm.Get_OutputPort(out settings.SMOutputPort);
                    settings.SMOutputPort = settings.SMOutputPort.Substring(1);
                }
                else
                {
                    settings.SMOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }

            settings.Frequency = p.Frequency;
            settings.InputLevel = p.InputLevel;
            // Span and Rbw are stored by display name, while Detection, Storage, AnalysisTime and
            // trigger source are stored by value. Load uses the matching select methods, so each
            // pair must stay in step.
            settings.Span = p.Span.SelectedName();
            settings.Rbw = p.Rbw.SelectedName();
            settings.Detection = p.Detection.SelectedValue().ToString();
            settings.Storage = p.Storage.SelectedValue().ToString();
            settings.StorageCount = p.StorageCount;
            settings.AnalysisTime = p.AnalysisTime.SelectedValue().ToInt();
            settings.PowerMeasurementBw = p.PowerMeasurementBw;
            settings.TriggerSource = p.TrgSource.SelectedValue().ToString();
            settings.TriggerDelay = p.TrgDelay;
            settings.TriggerTimeout = p.TrgTimeout;

            // Copies the VSG segment's values into this instance so they are written to the same
            // file.
            settings.ReadVsgSettings(p.SegVsg);

            settings.SaveFile(filename);
        }

        public static void Load(string filename, PanelSpectrumMonitor p)
        {
            // A null result leaves the panel unchanged.
            SpeMoniSettings settings = CvXmlSerializer.ReadFile<SpeMoniSettings>(filename);
            if (settings == null)
            {
                return;
            }
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                p.SegPort00.InputPort.SelectItemByValue(settings.SMInputPort);
                p.SegPort00.OutputPort.SelectItemByValue(settings.SMOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both flags are set to true before the input port is selected for this model.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;

                p.SegPort.InputPort.SelectItemByValue(settings.SMInputPort);
            }
            // Output port restore runs only for this model and when the file contains an output
            // string.
            if (p.MODEL_NUMBER == "MU887002A" && settings.SMOutputPort != null)
            {

                string[] loadOutputPort = settings.SMOutputPort.Split(',');
                // All twelve flags are cleared first, so afterwards only the ports named in the
                // file are true.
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

                // A single entry means "OFF" or one port. E.g. "PORT5" calls SetOutputPort("Port
                // 5") and sets port5; a stored "Port 5" is applied as is, changed to "PORT5", then
                // applied again in that form.
                if (loadOutputPort.Length == 1)
                {
                    if (settings.SMOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        if (settings.SMOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(settings.SMOutputPort);
                            settings.SMOutputPort = settings.SMOutputPort.Replace("Port ", "PORT");
                        }

                        p.SegPort.SetOutputPort(settings.SMOutputPort.Replace("PORT", "Port "));
                    }

                    // "OFF" and any name outside PORT1 to PORT12 reach the default case and leave
                    // every port flag false.
                    switch (settings.SMOutputPort)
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
                        default:
                            break;
                    }
                }
                else
                {
                    // Several entries select Broadcast and set a flag for each recognised name,
                    // e.g. "PORT1,PORT3" sets port1 and port3; unknown names are ignored.
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string item in loadOutputPort)
                    {
                        switch (item)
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

            // Span and Rbw are selected by display text and the rest by value, matching how Save
            // stored them.
            p.Frequency = settings.Frequency;
            p.InputLevel = settings.InputLevel;
            p.Span.SelectItemByDisplayText(settings.Span);
            p.Rbw.SelectItemByDisplayText(settings.Rbw);
            p.Detection.SelectItemByValue(settings.Detection);
            p.Storage.SelectItemByValue(settings.Storage);
            p.StorageCount = settings.StorageCount;
            p.AnalysisTime.SelectItemByValue(settings.AnalysisTime);
            p.PowerMeasurementBw = settings.PowerMeasurementBw;
            p.TrgSource.SelectItemByValue(settings.TriggerSource);
            p.TrgDelay = settings.TriggerDelay;
            p.TrgTimeout = settings.TriggerTimeout;

            // VSG settings are applied last, after every panel value above has been restored.
            settings.FillVsgSettings(p.SegVsg);
        }
    }
}
