/*
 * Holds the input and output port choice for a Cat-M measurement panel and converts between the
 * instrument's port report and twelve boolean port flags. LoadInstrumentInfo reads the instrument,
 * selects the input combo entry, sets the OutputPort text and resets updateCounter.
 * Update_OutputPort then refreshes the flags from the instrument, but only on the first call after
 * that reset and only while IsLoadClicked_update is false. The Broadcast_OutputPort command copies
 * the flags into the shared frmBroadcast dialog and shows it. OutputPort_FormClosed reads the
 * checkboxes back and reduces them to "Off", a single "Port n" or "Broadcast", and GsmSettings
 * also writes these flags and OutputPort directly.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentPort : BaseSegment
    {
        #region Vars.
        /// <summary>
        /// Backing field for OutputPort; in this class it is given "Off", "Port 1" to "Port 12" or
        /// "Broadcast", and it is null until the first SetOutputPort call.
        /// </summary>
        string _OutputPort;
        /// <summary>
        /// One flag per output port, with portN standing for port N; more than one true flag
        /// becomes "Broadcast" when the dialog closes. Update_OutputPort, OutputPort_FormClosed and
        /// GsmSettings.Load write them, and they are copied into the dialog checkboxes.
        /// </summary>
        public bool port1, port2, port3, port4, port5, port6, port7, port8, port9, port10, port11, port12;
        /// <summary>
        /// Counts Update_OutputPort calls since LoadInstrumentInfo last set it to 0; only the call
        /// that sees 0 queries the instrument, so later calls keep whatever flags the dialog
        /// produced.
        /// </summary>
        public int updateCounter;
        public bool IsLoadClicked_apply;
        /// <summary>
        /// While true, Update_OutputPort does nothing, so flags restored from a settings file are
        /// not replaced by the instrument's report.
        /// </summary>
        public bool IsLoadClicked_update;
        #endregion
        #region Properties
        /// <summary>
        /// Combo listing "Port 1" to "Port 12" and "Off"; LoadInstrumentInfo selects entries by
        /// these exact texts.
        /// </summary>
        public SpecificAnalysisControl InputPort { get; set; }
        /// <summary>
        /// Read-only to bindings; every change goes through SetOutputPort so that the change
        /// notification fires.
        /// </summary>
        [ReNaming(DisplayedText = "Output")]
        public string OutputPort
        {
            get { return this._OutputPort; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Raises the change notification only when the text actually differs, so a repeat call
        /// with the same value, as GsmSettings.Load can make, is silent.
        /// </summary>
        public void SetOutputPort(string value)
        {
            if (this._OutputPort != value)
            {
                this._OutputPort = value;
                OnPropertyChanged(() => OutputPort);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns a new command object on every read; running it refreshes the flags, copies all
        /// twelve into the dialog's checkboxes and blocks in ShowDialog until the user closes the
        /// dialog.
        /// </summary>
        [ReNaming(DisplayedText = "Output Port Setting")]
        public System.Windows.Input.ICommand Broadcast_OutputPort
        {
            get
            {
                return new MT8870x.Common.Command.GeneralButtonCommand(() =>
                {
                    this.OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
                    // Attached before ShowDialog so the close handler runs when this modal dialog
                    // closes and turns the checkbox states back into flags and the OutputPort
                    // text.
                    OutputPortForm.FormClosed += OutputPort_FormClosed;

                    // Must run before the checkbox copies below, so the dialog opens with the
                    // instrument's current routing whenever a fresh read is due.
                    this.Update_OutputPort();
                    this.OutputPortForm.checkbox1 = this.port1;
                    this.OutputPortForm.checkbox2 = this.port2;
                    this.OutputPortForm.checkbox3 = this.port3;
                    this.OutputPortForm.checkbox4 = this.port4;
                    this.OutputPortForm.checkbox5 = this.port5;
                    this.OutputPortForm.checkbox6 = this.port6;
                    this.OutputPortForm.checkbox7 = this.port7;
                    this.OutputPortForm.checkbox8 = this.port8;
                    this.OutputPortForm.checkbox9 = this.port9;
                    this.OutputPortForm.checkbox10 = this.port10;
                    this.OutputPortForm.checkbox11 = this.port11;
                    this.OutputPortForm.checkbox12 = this.port12;
                    this.OutputPortForm.ShowDialog();
                });
            }
        }
        #endregion
        #region Methods
        public void Update_OutputPort() // This method is needed in the case that someone switches sequence modes and the output port is changed, the port popup must be updated.
        {
            // Nothing happens after a settings load has set IsLoadClicked_update; otherwise only
            // the first call after LoadInstrumentInfo reset updateCounter to 0 reads the
            // instrument.
            if (IsLoadClicked_update == false)
            {
                if (this.updateCounter == 0)
                {
                    int raw_inputPort;
                    int raw_outputPort;
                    string raw_bCast;

                    // GetPort yields either a single output port number with an empty broadcast
                    // string, or a non-empty comma separated list that names the ports.
                    VisaCatM.GetPort(out raw_inputPort, out raw_outputPort, out raw_bCast);

                    // All flags are cleared first so that ports from an earlier read or dialog
                    // session do not stay set.
                    this.port1 = false;
                    this.port2 = false;
                    this.port3 = false;
                    this.port4 = false;
                    this.port5 = false;
                    this.port6 = false;
                    this.port7 = false;
                    this.port8 = false;
                    this.port9 = false;
                    this.port10 = false;
                    this.port11 = false; 
                    this.port12 = false;

                    if (raw_bCast == "")
                    {
                        // An output number outside 1 to 12 matches no case and leaves all flags
                        // false.
                        switch (raw_outputPort)
                        {
                            case 1:
                                this.port1 = true;
                                break;
                            case 2:
                                this.port2 = true;
                                break;
                            case 3:
                                this.port3 = true;
                                break;
                            case 4:
                                this.port4 = true;
                                break;
                            case 5:
                                this.port5 = true;
                                break;
                            case 6:
                                this.port6 = true;
                                break;
                            case 7:
                                this.port7 = true;
                                break;
                            case 8:
                                this.port8 = true;
                                break;
                            case 9:
                                this.port9 = true;
                                break;
                            case 10:
                                this.port10 = true;
                                break;
                            case 11:
                                this.port11 = true;
                                break;
                            case 12:
                                this.port12 = true;
                                break;
                        }
                    }
                    else
                    {
                        // Example: "PORT2,PORT5" splits into two items and sets port2 and port5.
                        // Items that match no case are ignored, and matching is exact, so an item
                        // with surrounding spaces sets nothing.
                        var item = raw_bCast.Split(',');

                        foreach (var i in item)
                        {
                            switch (i)
                            {
                                case "PORT1":
                                    this.port1 = true;
                                    break;
                                case "PORT2":
                                    this.port2 = true;
                                    break;
                                case "PORT3":
                                    this.port3 = true;
                                    break;
                                case "PORT4":
                                    this.port4 = true;
                                    break;
                                case "PORT5":
                                    this.port5 = true;
                                    break;
                                case "PORT6":
                                    this.port6 = true;
                                    break;
                                case "PORT7":
                                    this.port7 = true;
                                    break;
                                case "PORT8":
                                    this.port8 = true;
                                    break;
                                case "PORT9":
                                    this.port9 = true;
                                    break;
                                case "PORT10":
                                    this.port10 = true;
                                    break;
                                case "PORT11":
                                    this.port11 = true;
                                    break;
                                case "PORT12":
                                    this.port12 = true;
                                    break;
                            }
                        }
                    }
                    // The counter grows on every call whether or not it read the instrument, so
                    // only a reset to 0 in LoadInstrumentInfo brings about another read.
                    this.updateCounter += 1;
                }
                else
                    updateCounter += 1;
            }
        }
        /// <summary>
        /// Reads the twelve checkbox states back into the flags through out parameters, then
        /// derives the OutputPort text from how many of them are set.
        /// </summary>
        private void OutputPort_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.OutputPortForm.Save_Checkboxes(out port1, out port2, out port3, out port4, out port5, out port6, out port7, out port8, out port9, out port10, out port11, out port12);

            // With no port checked, the text becomes "Off".
            if (this.port1 == false &&
                this.port2 == false &&
                this.port3 == false &&
                this.port4 == false &&
                this.port5 == false &&
                this.port6 == false &&
                this.port7 == false &&
                this.port8 == false &&
                this.port9 == false &&
                this.port10 == false &&
                this.port11 == false &&
                this.port12 == false)
            {
                this.SetOutputPort("Off");
            }
            else
            {
                // PortString keeps the last checked port, but it is used only when exactly one
                // port is checked. Example: only port3 set gives PortCount 1 and "Port 3"; port2
                // and port7 set give PortCount 2 and "Broadcast".
                var PortCount = 0;
                var PortString = "";
                if (this.port1 == true)
                {
                    PortCount += 1;
                    PortString = "Port 1";
                }
                if (this.port2 == true)
                {
                    PortCount += 1;
                    PortString = "Port 2";
                }
                if (this.port3 == true)
                {
                    PortCount += 1;
                    PortString = "Port 3";
                }
                if (this.port4 == true)
                {
                    PortCount += 1;
                    PortString = "Port 4";
                }
                if (this.port5 == true)
                {
                    PortCount += 1;
                    PortString = "Port 5";
                }
                if (this.port6 == true)
                {
                    PortCount += 1;
                    PortString = "Port 6";
                }
                if (this.port7 == true)
                {
                    PortCount += 1;
                    PortString = "Port 7";
                }
                if (this.port8 == true)
                {
                    PortCount += 1;
                    PortString = "Port 8";
                }
                if (this.port9 == true)
                {
                    PortCount += 1;
                    PortString = "Port 9";
                }
                if (this.port10 == true)
                {
                    PortCount += 1;
                    PortString = "Port 10";
                }
                if (this.port11 == true)
                {
                    PortCount += 1;
                    PortString = "Port 11";
                }
                if (this.port12 == true)
                {
                    PortCount += 1;
                    PortString = "Port 12";
                }

                if (PortCount == 1)
                {
                    this.SetOutputPort(PortString);
                }
                else
                {
                    this.SetOutputPort("Broadcast");
                }
            }

        }
        #endregion
        /// <summary>
        /// These state flags feed SetPropertyStateColor; InitPropertyState resets InputPortState
        /// and OutputPortState to true.
        /// </summary>
        public bool InputPortState = true;

        /// <summary>
        /// One dialog instance is created with the segment and reused on every Broadcast_OutputPort
        /// run; GsmSettings.Save also reads the broadcast port list from it.
        /// </summary>
        public frmBroadcast OutputPortForm = new frmBroadcast();

        public bool OutputPortState = true;
        public bool Broadcast_OutputPortState = true;

        #region Constructor
        /// <summary>
        /// The input combo starts on its first item, "Port 1"; OutputPort stays null until
        /// LoadInstrumentInfo, the dialog or a settings load sets it.
        /// </summary>
        public SegmentPort()
            : base("Port")
        {
            this.InputPort = Ar2ComboBox
                .Create("Input",
                        new object[] {
                        "Port 1",
                        "Port 2",
                        "Port 3",
                        "Port 4",
                        "Port 5",
                        "Port 6",
                        "Port 7",
                        "Port 8",
                        "Port 9",
                        "Port 10",
                        "Port 11",
                        "Port 12",
                        "Off" },
                        null);

            ExSpecificAnalysisControl.SelectFirstItem(this.InputPort);
        }
        #endregion
        #region Methods
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.InputPort, this.InputPortState);
            this.SetPropertyStateColor(() => this.OutputPort, this.OutputPortState);
        }
        public override void InitPropertyState()
        {
            this.InputPortState = true;
            this.OutputPortState = true;
        }
        public void LoadSettings()
        {
        }
        /// <summary>
        /// Uses GetCatMPort, whereas Update_OutputPort uses GetPort. Input number 13 means off, and
        /// any other number n selects "Port n", so only 1 to 13 name entries that the combo holds.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            int raw_inputPort;
            int raw_outputPort;
            string raw_bCast;
            VisaCatM.GetCatMPort(out raw_inputPort, out raw_outputPort, out raw_bCast);

            if (raw_inputPort == 13)
            {
                ExSpecificAnalysisControl.SelectItemByValue(this.InputPort, "Off");
            }
            else
            {
                ExSpecificAnalysisControl.SelectItemByValue(this.InputPort, "Port " + raw_inputPort.ToString());
            }

            // Resetting the counter makes the next Update_OutputPort call read the instrument
            // again, so the dialog flags follow what was just read.
            this.updateCounter = 0;

            // With an empty broadcast string the single output number decides the text, with 13
            // meaning off, and numbers outside 1 to 13 leave OutputPort as it was. Any non-empty
            // broadcast string gives "Broadcast", and the flags themselves are filled later by
            // Update_OutputPort.
            if (raw_bCast == "")
            {
                switch (raw_outputPort)
                {
                    case 13:
                        this.SetOutputPort("Off");
                        break;
                    case 1:
                        this.SetOutputPort("Port 1");
                        break;
                    case 2:
                        this.SetOutputPort("Port 2");
                        break;
                    case 3:
                        this.SetOutputPort("Port 3");
                        break;
                    case 4:
                        this.SetOutputPort("Port 4");
                        break;
                    case 5:
                        this.SetOutputPort("Port 5");
                        break;
                    case 6:
                        this.SetOutputPort("Port 6");
                        break;
                    case 7:
                        this.SetOutputPort("Port 7");
                        break;
                    case 8:
                        this.SetOutputPort("Port 8");
                        break;
                    case 9:
                        this.SetOutputPort("Port 9");
                        break;
                    case 10:
                        this.SetOutputPort("Port 10");
                        break;
                    case 11:
                        this.SetOutputPort("Port 11");
                        break;
                    case 12:
                        this.SetOutputPort("Port 12");
                        break;
                }
            }
            else
            {
                this.SetOutputPort("Broadcast");
            }
        }
        #endregion
    }
}
