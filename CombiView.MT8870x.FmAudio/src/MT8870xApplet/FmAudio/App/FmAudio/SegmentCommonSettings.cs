/*
 * Builds the "Common Setting" segment of the FM audio panel: the DUT, audio port and RF port
 * selectors, the FM input and output port lists, and the audio interface and I2S selectors. The
 * constructor fills each list once. Which items appear depends on the panel's model number and on
 * VisaFmAudio.IsX02Enabled. The two read-only properties then read the current selections of the
 * DUT selector and the audio interface to report which mode is active.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    using System;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager;

    class SegmentCommonSettings : BaseSegment
    {
        #region アクティブ状況
#pragma warning disable 1591
        /// <summary>
        /// True only when the selected DUT value, turned into a string, equals "FM Transmitter"
        /// exactly; string.Equals is case-sensitive, so any other spelling reads as false.
        /// </summary>
        [DoNotDisplay]
        public bool IsFmTransmitter { get { return ((DutType)this.DutSelector).SelectedValue().ToString().Equals("FM Transmitter"); } }
        /// <summary>
        /// Reads the displayed text of the audio interface, not a stored value. When X02 is off,
        /// the only item is "***", so this is false. With X02 on, "Analog" is selected first, so it
        /// starts true.
        /// </summary>
        [DoNotDisplay]
        public bool IsAnalog { get { return ExSpecificAnalysisControl.SelectedValue2Text(this.AudioInterface).Equals("Analog"); } }
#pragma warning restore 1591
        #endregion

        #region セグメント項目
        /// <summary>
        /// A single relation object is shared by the DUT, audio port and RF port selectors so they
        /// can act on each other.
        /// </summary>
        private DutTypeRealation _DutTypeRealation = new DutTypeRealation();

        public DutType DutSelector { get; set; }
        public AudioPort AudioPortSelector { get; set; }
        public RfTestPort RfTestPortSelector { get; set; }
        public SpecificAnalysisControl FMInputPort { get; set; }
        public SpecificAnalysisControl FMOutputPort { get; set; }

        public SpecificAnalysisControl AudioInterface { get; set; }
        public SpecificAnalysisControl DigitalAudioI2sSckWsDirection { get; set; }
        public SpecificAnalysisControl DigitalAudioI2sMckDirection { get; set; }
        public SpecificAnalysisControl DigitalAudioI2SInputWordLengthBits { get; set; }
        public SpecificAnalysisControl DigitalAudioI2SOutputWordLengthBits { get; set; }

        public bool FMInputPortState = true;
        public bool FMOutputPortState = true;

        #endregion
        /// <summary>
        /// Steps run in the numbered order: the DUT selector first, then the two selectors that
        /// share its relation object, then the port lists and the audio settings. The panel is read
        /// only for its MODEL_NUMBER, which is compared as an exact string.
        /// </summary>
        public SegmentCommonSettings(PanelFmAudio p) :
            base("Common Setting")
        {
            //1
            this.DutSelector = new DutType(this._DutTypeRealation, "DUT Type");
            ((DutType)this.DutSelector).FillItems(VisaFmAudio.IsX02Enabled);
            
            //2
            this.AudioPortSelector = new AudioPort(this._DutTypeRealation);
            
            //3
            this.RfTestPortSelector = new RfTestPort(this._DutTypeRealation);
            
            //4   

            this.FMInputPort = Ar2ComboBox.Create("Input");
            // Port lists depend on the model; any other model number leaves the lists empty.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                ExSpecificAnalysisControl.Fill(this.FMInputPort, "Port 1", "Port 2", "Port 3", "Port 4");
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // MU887002A offers more ports than the other two models and ends with an "Off"
                // entry, which the smaller models lack.
                ExSpecificAnalysisControl.Fill(this.FMInputPort, "Port 1", "Port 2", "Port 3", "Port 4", "Port 4", "Port 5", "Port 6", "Port 7",
                                               "Port 8", "Port 9", "Port 10", "Port 11", "Port 12", "Off");
            }
            // The output list goes through the same model test as the input list, so for every
            // model both lists hold the same items.
            this.FMOutputPort = Ar2ComboBox.Create("Outyput");
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                ExSpecificAnalysisControl.Fill(this.FMOutputPort, "Port 1", "Port 2", "Port 3", "Port 4");
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                ExSpecificAnalysisControl.Fill(this.FMOutputPort, "Port 1", "Port 2", "Port 3", "Port 4", "Port 4", "Port 5", "Port 6", "Port 7",
                                               "Port 8", "Port 9", "Port 10", "Port 11", "Port 12", "Off");
            }
            
            //5
            this.AudioInterface = Ar2ComboBox.Create("Audio Interface");
            // All five audio controls are created before the X02 test, so both branches below work
            // on controls that already exist and are still empty.
            this.DigitalAudioI2sSckWsDirection = Ar2ComboBox.Create("Digital Audio - I2S SCK/WS Direction");
            this.DigitalAudioI2sMckDirection = Ar2ComboBox.Create("Digital Audio - I2S MCK Direction");
            this.DigitalAudioI2SInputWordLengthBits = Ar2ComboBox.Create("Digital Audio - I2S Input Word Length(bits)");
            this.DigitalAudioI2SOutputWordLengthBits = Ar2ComboBox.Create("Digital Audio - I2S Output Word Length(bits)");
            
            // The digital audio settings are filled only when the X02 option is enabled; otherwise
            // each selector shows one placeholder item and is disabled.
            if(VisaFmAudio.IsX02Enabled == true)
            {
                // Only this selector gets text-only items with no separate stored value, which is
                // why IsAnalog compares its text.
                ExSpecificAnalysisControl.AddItems(this.AudioInterface, "Analog", "Digital");
                ExSpecificAnalysisControl.SelectFirstItem(this.AudioInterface);
                // The displayed text and the stored value differ, e.g. "Input" stores "INPUT".
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2sSckWsDirection, "Input", "INPUT");
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2sSckWsDirection, "Output", "OUTPUT");
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2sMckDirection, "Input", "INPUT");
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2sMckDirection, "Output", "OUTPUT");
                // The MCK direction has a third choice, "Disable", which the SCK/WS direction does
                // not offer.
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2sMckDirection, "Disable", "DISABLE");
                // Word lengths are stored as numbers, 16 or 24, while the list shows text.
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2SInputWordLengthBits, "16", 16);
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2SInputWordLengthBits, "24", 24);
                // Each word length starts at its first item, so the default is 16 bits.
                ExSpecificAnalysisControl.SelectFirstItem(this.DigitalAudioI2SInputWordLengthBits);
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2SOutputWordLengthBits, "16", 16);
                ExSpecificAnalysisControl.AddItem(this.DigitalAudioI2SOutputWordLengthBits, "24", 24);
                ExSpecificAnalysisControl.SelectFirstItem(this.DigitalAudioI2SOutputWordLengthBits);
            }
            else
            {
                // Without X02, the same five controls still exist but hold only the placeholder,
                // so code that reads them gets "***" rather than a real setting.
                this._DisableSelector(this.AudioInterface);
                this._DisableSelector(this.DigitalAudioI2sSckWsDirection);
                this._DisableSelector(this.DigitalAudioI2sMckDirection);
                this._DisableSelector(this.DigitalAudioI2SInputWordLengthBits);
                this._DisableSelector(this.DigitalAudioI2SOutputWordLengthBits);
            }
        }
        /// <summary>
        /// Adds one text-only item, disables the control and then selects that item. It is called
        /// once for each freshly created, empty control, so each list ends with exactly one entry.
        /// </summary>
        private void _DisableSelector(SpecificAnalysisControl s)
        {
            // A placeholder item is added before selection so that the disabled control still has
            // a selected item.
            ExSpecificAnalysisControl.AddItem(s, "***");
            ExSpecificAnalysisControl.SetEnabled(s, false);
            ExSpecificAnalysisControl.SelectFirstItem(s);
        }
    }
}
