namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.WcdmaBs
{
    public class WcdmaBsSettings : Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.Config.SmallCellSettings
    {
        public const string Filename = "WCDMABS Settings.xml";

        public string WBInputPort;
        public string WBOutputPort;
        public double Frequency;
        public string Trigger;
        public string TriggerEdge;
        public int TriggerDelay;
        public double InputLevel;
        public string CHDetection;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector DTXSetup;
        public int PICHChannelizationCode;
        public int PICHTimingOffset;
        public string ScramblingCodeSync;
        public string ScramblingCode;

        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector StartFrameTriggerEnable;
        public double StartFrameTriggerDelay;
        public string StartFrameTriggerEdge;

        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector MAEnable;
        public int MAAvgCount;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector OBWEnable;
        public int OBWAvgCount;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector SEMEnable;
        public int SEMAvgCount;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector ACLREnable;
        public int ACLRAvgCount;
        public string TemplateType;

        public double RangeFrequency_StartRangeA;
        public double RangeFrequency_StartRangeB;
        public double RangeFrequency_StartRangeC;
        public double RangeFrequency_StartRangeD;
        public double RangeFrequency_StartRangeE;
        public double RangeFrequency_StopRangeA;
        public double RangeFrequency_StopRangeB;
        public double RangeFrequency_StopRangeC;
        public double RangeFrequency_StopRangeD;
        public double RangeFrequency_StopRangeE;
        public string RangeMode_ModeRangeA;
        public string RangeMode_ModeRangeB;
        public string RangeMode_ModeRangeC;
        public string RangeMode_ModeRangeD;
        public string RangeMode_ModeRangeE;
        public double RangeAbsoluteLevel_StartRangeA;
        public double RangeAbsoluteLevel_StartRangeB;
        public double RangeAbsoluteLevel_StartRangeC;
        public double RangeAbsoluteLevel_StartRangeD;
        public double RangeAbsoluteLevel_StartRangeE;
        public double RangeAbsoluteLevel_StopRangeA;
        public double RangeAbsoluteLevel_StopRangeB;
        public double RangeAbsoluteLevel_StopRangeC;
        public double RangeAbsoluteLevel_StopRangeD;
        public double RangeAbsoluteLevel_StopRangeE;
        public double RangeRelativeLevel_StartRangeA;
        public double RangeRelativeLevel_StartRangeB;
        public double RangeRelativeLevel_StartRangeC;
        public double RangeRelativeLevel_StartRangeD;
        public double RangeRelativeLevel_StartRangeE;
        public double RangeRelativeLevel_StopRangeA;
        public double RangeRelativeLevel_StopRangeB;
        public double RangeRelativeLevel_StopRangeC;
        public double RangeRelativeLevel_StopRangeD;
        public double RangeRelativeLevel_StopRangeE;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector RangeAdditionalMode_ModeRangeA;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector RangeAdditionalMode_ModeRangeB;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector RangeAdditionalMode_ModeRangeC;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector RangeAdditionalMode_ModeRangeD;
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.OnOffSelector RangeAdditionalMode_ModeRangeE;
        public double RangeAdditionalLevel_LevelRangeA;
        public double RangeAdditionalLevel_LevelRangeB;
        public double RangeAdditionalLevel_LevelRangeC;
        public double RangeAdditionalLevel_LevelRangeD;
        public double RangeAdditionalLevel_LevelRangeE;

        /// <summary>
        /// Save the settings to a file
        /// </summary>
        public static void Save(PanelWcdmaBs p, string filename)
        {
            WcdmaBsSettings appSettings = new WcdmaBsSettings();


            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                appSettings.WBInputPort = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort);
                appSettings.WBOutputPort = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                appSettings.WBInputPort = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort);
                if (p.SegPort.OutputPort == "Off")
                {
                    appSettings.WBOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    p.SegPort.OutputPortForm.Get_OutputPort(out appSettings.WBOutputPort);
                    appSettings.WBOutputPort = appSettings.WBOutputPort.Substring(1);
                }
                else
                {
                    appSettings.WBOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }
            appSettings.Frequency = p.Frequency;
            appSettings.Trigger = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.Trigger);
            appSettings.TriggerEdge = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.TriggerEdge);
            appSettings.TriggerDelay = p.TriggerDelay;
            appSettings.InputLevel = p.InputLevel;
            appSettings.CHDetection = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.CHDetection);
            appSettings.DTXSetup = p.DTXSetup;
            appSettings.PICHChannelizationCode = p.PICHChannelizationCode;
            appSettings.PICHTimingOffset = p.PICHTimingOffset;
            appSettings.ScramblingCodeSync = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.ScramblingCodeSync);
            appSettings.ScramblingCode = ((MT8870x.Common.UI.Ar2TextBox)p.ScramblingCode).Text;
            appSettings.ReadVsgSettings(p.SegVsgBs);

            appSettings.StartFrameTriggerEnable = p.SegStartFrameTrigger.TriggerEnable;
            appSettings.StartFrameTriggerDelay = p.SegStartFrameTrigger.TriggerDelay;
            appSettings.StartFrameTriggerEdge = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.SegStartFrameTrigger.TriggerEdge);

            appSettings.MAEnable = p.SegFundamental.MAEnable;
            appSettings.MAAvgCount = p.SegFundamental.MAAvgCount;
            appSettings.OBWEnable = p.SegFundamental.OBWEnable;
            appSettings.OBWAvgCount = p.SegFundamental.OBWAvgCount;
            appSettings.SEMEnable = p.SegFundamental.SEMEnable;
            appSettings.SEMAvgCount = p.SegFundamental.SEMAvgCount;
            appSettings.ACLREnable = p.SegFundamental.ACLREnable;
            appSettings.ACLRAvgCount = p.SegFundamental.ACLRAvgCount;
            appSettings.TemplateType = MT8870x.Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.SegSem.TemplateType);

            appSettings.SaveFile(filename);
        }

        /// <summary>
        /// Load the settings from a file
        /// </summary>
        public static void Load(string filename, PanelWcdmaBs p)
        {
            WcdmaBsSettings appSettings = MT8870x.Common.Config.CvXmlSerializer.ReadFile<WcdmaBsSettings>(filename);
            if (appSettings == null) return;


            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, appSettings.WBInputPort);
                MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, appSettings.WBOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;

                MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.InputPort, appSettings.WBInputPort);

                string[] g_port_temp = appSettings.WBOutputPort.Split(',');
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

                if (g_port_temp.Length == 1)
                {
                    if (appSettings.WBOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        if (appSettings.WBOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(appSettings.WBOutputPort);
                            appSettings.WBOutputPort = appSettings.WBOutputPort.Replace("Port ", "PORT");
                        }
                        p.SegPort.SetOutputPort(appSettings.WBOutputPort.Replace("PORT", "Port "));
                    }


                    switch (appSettings.WBOutputPort)
                    {

                        case "PORT1": p.SegPort.port1 = true; break;
                        case "PORT2": p.SegPort.port2 = true; break;
                        case "PORT3": p.SegPort.port3 = true; break;
                        case "PORT4": p.SegPort.port4 = true; break;
                        case "PORT5": p.SegPort.port5 = true; break;
                        case "PORT6": p.SegPort.port6 = true; break;
                        case "PORT7": p.SegPort.port7 = true; break;
                        case "PORT8": p.SegPort.port8 = true; break;
                        case "PORT9": p.SegPort.port9 = true; break;
                        case "PORT10": p.SegPort.port10 = true; break;
                        case "PORT11": p.SegPort.port11 = true; break;
                        case "PORT12": p.SegPort.port12 = true; break;
                        case "Off": break;
                    }
                }
                else
                {
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string temp in g_port_temp)
                    {
                        switch (temp)
                        {
                            case "PORT1": p.SegPort.port1 = true; break;
                            case "PORT2": p.SegPort.port2 = true; break;
                            case "PORT3": p.SegPort.port3 = true; break;
                            case "PORT4": p.SegPort.port4 = true; break;
                            case "PORT5": p.SegPort.port5 = true; break;
                            case "PORT6": p.SegPort.port6 = true; break;
                            case "PORT7": p.SegPort.port7 = true; break;
                            case "PORT8": p.SegPort.port8 = true; break;
                            case "PORT9": p.SegPort.port9 = true; break;
                            case "PORT10": p.SegPort.port10 = true; break;
                            case "PORT11": p.SegPort.port11 = true; break;
                            case "PORT12": p.SegPort.port12 = true; break;
                        }
                    }
                }
            }
            p.Frequency = appSettings.Frequency;
            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(p.Trigger, appSettings.Trigger);
            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(p.TriggerEdge, appSettings.TriggerEdge);
            p.TriggerDelay = appSettings.TriggerDelay;
            p.InputLevel = appSettings.InputLevel;
            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(p.CHDetection, appSettings.CHDetection);
            p.DTXSetup = appSettings.DTXSetup;
            p.PICHChannelizationCode = appSettings.PICHChannelizationCode;
            p.PICHTimingOffset = appSettings.PICHTimingOffset;
            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(p.ScramblingCodeSync, appSettings.ScramblingCodeSync);
            ((MT8870x.Common.UI.Ar2TextBox)p.ScramblingCode).Text = appSettings.ScramblingCode;
            appSettings.FillVsgSettings(p.SegVsgBs);

            p.SegStartFrameTrigger.TriggerEnable = appSettings.StartFrameTriggerEnable;
            p.SegStartFrameTrigger.TriggerDelay = appSettings.StartFrameTriggerDelay;
            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegStartFrameTrigger.TriggerEdge, appSettings.StartFrameTriggerEdge);

            p.SegFundamental.MAEnable = appSettings.MAEnable;
            p.SegFundamental.MAAvgCount = appSettings.MAAvgCount;
            p.SegFundamental.OBWEnable = appSettings.OBWEnable;
            p.SegFundamental.OBWAvgCount = appSettings.OBWAvgCount;
            p.SegFundamental.SEMEnable = appSettings.SEMEnable;
            p.SegFundamental.SEMAvgCount = appSettings.SEMAvgCount;
            p.SegFundamental.ACLREnable = appSettings.ACLREnable;
            p.SegFundamental.ACLRAvgCount = appSettings.ACLRAvgCount;
            MT8870x.Common.UI.ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegSem.TemplateType, appSettings.TemplateType);
        }
    }
}
