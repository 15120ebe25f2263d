/*
 * Manages the input and output port settings of the spectrum monitor. The input port is a combo of
 * Port 1 to Port 12 plus Off. The output port is read-only text holding a single port name, Off or
 * Broadcast, and it is backed by twelve flags that mirror the checkboxes of a reused broadcast
 * dialog. LoadInstrumentInfo reads the ports from the instrument, fills both displays and sets
 * updateCounter to zero. As a result, the next opening of the dialog reloads the flags from the
 * instrument, while later openings reuse the flags saved when the dialog last closed. Closing the
 * dialog turns the checked boxes back into the output port text.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
    #region CLASS : TabSegment Port
    public class SegmentPort : BaseSegment
    {
        #region Constructor & Initialize members
        public SegmentPort()
            : base("Port")
        {
            InputPort
                = Ar2ComboBox.Create(
                     "Input",
                     new string[] { "Port 1", "Port 2", "Port 3", "Port 4", "Port 5", "Port 6", "Port 7", "Port 8", "Port 9", "Port 10", "Port 11", "Port 12", "Off" });
            // Port 1 is selected until LoadInstrumentInfo selects the instrument's input port.
            ExSpecificAnalysisControl.SelectFirstItem(InputPort);
        }
        #endregion

        #region Input Port
        #region Output Port
        /// <summary>
        /// There is no setter: SetOutputPort is the only writer, and it raises a change event only
        /// when the string differs.
        /// </summary>
        private string _OutputPort;
        [ReNaming(DisplayedText = "Output")]
        public string OutputPort
        {
            get { return _OutputPort; }
        }

        public void SetOutputPort(string value)
        {
            if (_OutputPort != value)
            {
                _OutputPort = value;
                OnPropertyChanged(() => OutputPort);
            }
        }

        #endregion
        #region Broadcast_OutputPort
        /// <summary>
        /// One flag per output port, true when that port is selected. The flags carry the selection
        /// between openings of the dialog.
        /// </summary>
        public bool port1;
        public bool port2;
        public bool port3;
        public bool port4;
        public bool port5;
        public bool port6;
        public bool port7;
        public bool port8;
        public bool port9;
        public bool port10;
        public bool port11;
        public bool port12;
        /// <summary>
        /// Zero means the next Update_OutputPort call queries the instrument. Each call increments
        /// it while IsLoadClicked_update is false, and LoadInstrumentInfo sets it back to zero.
        /// </summary>
        public int updateCounter;
        public bool IsLoadClicked_apply;
        public bool IsLoadClicked_update;

        [ReNaming(DisplayedText = "Output Port Setting")]
        public System.Windows.Input.ICommand Broadcast_OutputPort
        {
            get
            {
                // Every read of the property returns a new command object, but each run shows the
                // same OutputPortForm instance.
                return new GeneralButtonCommand(() => {

                    OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
                    OutputPortForm.FormClosed += OutputPort_FormClosed;

                    // The flags are refreshed before being copied into the dialog, so the first
                    // opening after a load shows the instrument's current output ports.
                    Update_OutputPort();

                    OutputPortForm.checkbox1 = port1;
                    OutputPortForm.checkbox2 = port2;
                    OutputPortForm.checkbox3 = port3;
                    OutputPortForm.checkbox4 = port4;
                    OutputPortForm.checkbox5 = port5;
                    OutputPortForm.checkbox6 = port6;
                    OutputPortForm.checkbox7 = port7;
                    OutputPortForm.checkbox8 = port8;
                    OutputPortForm.checkbox9 = port9;
                    OutputPortForm.checkbox10 = port10;
                    OutputPortForm.checkbox11 = port11;
                    OutputPortForm.checkbox12 = port12;

                    // The dialog is modal. Copying back into the flags and the output text happens
                    // in OutputPort_FormClosed once it closes.
                    OutputPortForm.ShowDialog();
                });
            }   
        }

        public void Update_OutputPort()
        {
            // While IsLoadClicked_update is true the method does nothing, not even the counter
            // increment, so the flags stay as they are.
            if (!IsLoadClicked_update)
            {
                // Only the first call after a reset queries the instrument. Later calls only
                // count, which keeps the flags the dialog saved when it closed.
                if (updateCounter == 0)
                {
                    int base_port, min_port;
                    string ext_port;

                    VisaSpectrumMonitor.GetPort(out base_port, out min_port, out ext_port);
                    // All flags are cleared first, so only ports named in the reply end up set.
                    port1 = false;
                    port2 = false;
                    port3 = false;
                    port4 = false;
                    port5 = false;
                    port6 = false;
                    port7 = false;
                    port8 = false;
                    port9 = false;
                    port10 = false;
                    port11 = false;
                    port12 = false;

                    if (ext_port == "")
                    {
                        // An empty extended list means a single output given by min_port. A value
                        // of 13, which LoadInstrumentInfo shows as Off, leaves every flag false,
                        // as does any number outside 1 to 12.
                        if (min_port != 13)
                        {
                            switch (min_port)
                            {
                                case 1:
                                    port1 = true;
                                    break;
                                case 2:
                                    port2 = true;
                                    break;
                                case 3:
                                    port3 = true;
                                    break;
                                case 4:
                                    port4 = true;
                                    break;
                                case 5:
                                    port5 = true;
                                    break;
                                case 6:
                                    port6 = true;
                                    break;
                                case 7:
                                    port7 = true;
                                    break;
                                case 8:
                                    port8 = true;
                                    break;
                                case 9:
                                    port9 = true;
                                    break;
                                case 10:
                                    port10 = true;
                                    break;
                                case 11:
                                    port11 = true;
                                    break;
                                case 12:
                                    port12 = true;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the reply is a comma list such as "PORT2,PORT5", which sets
                        // port2 and port5. Tokens must match exactly, so a token with a space or
                        // different case sets nothing.
                        string[] portNames = ext_port.Split(',');
                        foreach (string result in portNames)
                        {
                            switch (result)
                            {
                                case "PORT1":
                                    port1 = true;
                                    break;
                                case "PORT2":
                                    port2 = true;
                                    break;
                                case "PORT3":
                                    port3 = true;
                                    break;
                                case "PORT4":
                                    port4 = true;
                                    break;
                                case "PORT5":
                                    port5 = true;
                                    break;
                                case "PORT6":
                                    port6 = true;
                                    break;
                                case "PORT7":
                                    port7 = true;
                                    break;
                                case "PORT8":
                                    port8 = true;
                                    break;
                                case "PORT9":
                                    port9 = true;
                                    break;
                                case "PORT10":
                                    port10 = true;
                                    break;
                                case "PORT11":
                                    port11 = true;
                                    break;
                                case "PORT12":
                                    port12 = true;
                                    break;
                            }
                        }
                    }
                    // The counter goes up after a query and also on every later call, so only a
                    // reset to zero brings back a fresh query.
                    updateCounter++;
                }
                else
                {
                    updateCounter++;
                }
            }
        }

        void OutputPort_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The dialog's checkbox values overwrite all twelve flags. The next opening shows
            // these values for as long as updateCounter is not reset.
            OutputPortForm.Save_Checkboxes(out port1, out port2, out port3, out port4, out port5, out port6, out port7, out port8, out port9, out port10, out port11, out port12);

            if (port1 == false && port2 == false && port3 == false && port4 == false && port5 == false && port6 == false && port7 == false && port8 == false && port9 == false && port10 == false && port11 == false && port12 == false)
            {
                SetOutputPort("Off");
            }
            else
            {
                // Counts the checked ports and keeps the name of the highest-numbered one, which
                // is used only when exactly one is checked. With port 5 alone the text is "Port
                // 5"; with ports 3 and 7, cCounter is 2 and the text is "Broadcast".
                int cCounter = 0;
                string printString = "";

                if (port1)
                {
                    cCounter++;
                    printString = "Port 1";
                }
                if (port2)
                {
                    cCounter++;
                    printString = "Port 2";
                }
                if (port3)
                {
                    cCounter++;
                    printString = "Port 3";
                }
                if (port4)
                {
                    cCounter++;
                    printString = "Port 4";
                }
                if (port5)
                {
                    cCounter++;
                    printString = "Port 5";
                }
                if (port6)
                {
                    cCounter++;
                    printString = "Port 6";
                }
                if (port7)
                {
                    cCounter++;
                    printString = "Port 7";
                }
                if (port8)
                {
                    cCounter++;
                    printString = "Port 8";
                }
                if (port9)
                {
                    cCounter++;
                    printString = "Port 9";
                }
                if (port10)
                {
                    cCounter++;
                    printString = "Port 10";
                }
                if (port11)
                {
                    cCounter++;
                    printString = "Port 11";
                }
                if (port12)
                {
                    cCounter++;
                    printString = "Port 12";
                }

                if (cCounter == 1)
                {
                    SetOutputPort(printString);
                }
                else
                {
                    SetOutputPort("Broadcast");
                }
            }
        }

        /// <summary>
        /// Created once with the segment and shown again on every run of the Broadcast_OutputPort
        /// command.
        /// </summary>
        public frmBroadcast OutputPortForm = new frmBroadcast();
        #endregion
        #region PROPERTY UI : Input Port
        public SpecificAnalysisControl InputPort { get; set; }
        #endregion

        #region Propery PropertyState
        public bool InputPortState = true;
        #endregion
        #endregion
        #region Propery PropertyState
        public bool OutputPortState = true;
        public bool Broadcast_OutputPortState = true;
        #endregion
        #region UpdatePropertyStateColor()
        /// <summary>
        /// Colours InputPort and OutputPort from their state flags, and InitPropertyState sets both
        /// flags back to true.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor<SpecificAnalysisControl>(() => InputPort, InputPortState);
            SetPropertyStateColor<string>(() => OutputPort, OutputPortState);
        }
        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
        }
        #endregion

        #region Load Settings
        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            int base_port;
            int min_port;
            string ext_port;

            // base_port is used as the input port, min_port as the single output port and ext_port
            // as the extended output list, as handled below.
            VisaMain.GetPort(out base_port, out min_port, out ext_port);

            // 13 maps to Off. Any other number selects the "Port n" entry, so 4 selects "Port 4".
            if (base_port == 13)
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Off");
            }
            else
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + base_port.ToString());
            }

            // Resetting the counter makes the next opening of the dialog rebuild the port flags
            // from the instrument instead of reusing the last saved ones.
            updateCounter = 0;

            // With no extended list, the single output port is shown: 13 as Off and 1 to 12 by
            // name. Any other number leaves the previous text.
            if (ext_port == "")
            {
                if (min_port == 13)
                {
                    SetOutputPort("Off");
                }
                else
                {
                    switch (min_port)
                    {
                        case 1:
                            SetOutputPort("Port 1");
                            break;
                        case 2:
                            SetOutputPort("Port 2");
                            break;
                        case 3:
                            SetOutputPort("Port 3");
                            break;
                        case 4:
                            SetOutputPort("Port 4");
                            break;
                        case 5:
                            SetOutputPort("Port 5");
                            break;
                        case 6:
                            SetOutputPort("Port 6");
                            break;
                        case 7:
                            SetOutputPort("Port 7");
                            break;
                        case 8:
                            SetOutputPort("Port 8");
                            break;
                        case 9:
                            SetOutputPort("Port 9");
                            break;
                        case 10:
                            SetOutputPort("Port 10");
                            break;
                        case 11:
                            SetOutputPort("Port 11");
                            break;
                        case 12:
                            SetOutputPort("Port 12");
                            break;
                    }
                }
            }
            else
            {
                // Any non-empty extended list is shown as Broadcast, even one naming a single
                // port. The dialog's close handler, by contrast, names a lone checked port.
                SetOutputPort("Broadcast");
            }
        }
        #endregion

    }
    #endregion
}
