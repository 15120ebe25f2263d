/*
 * Shows and sets the instrument's port routing: one input port, and an output that is a single
 * port, a broadcast set of ports, or off. LoadInstrumentInfo reads the state through
 * VisaMain.GetPort, seeds the broadcast form's output text and the displayed output, and resets
 * updateCounter. The Output Port Setting button refreshes the twelve port flags from the
 * instrument once after each load, copies them into the form and shows it modally; closing the
 * form copies the checkboxes back into the flags and calls SetOutputPort, which writes PORT. A
 * change of input in applet mode also writes PORT, using the form's output list, when that list
 * differs from the instrument's broadcast string.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Forms;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Port panel: one input port combo and an output selection that is one port, several
    /// (broadcast) or off.
    /// </summary>
    public class SegmentPort : BaseSegment
    {
        /// <summary>
        /// Filled in the constructor with "Port 1" to "Port 12" and "Off"; the selected name is
        /// mapped to a PORT command token.
        /// </summary>
        public SpecificAnalysisControl InputPort { get; set; }
        /// <summary>
        /// Displayed output text, one of "Off", "Port n" or "Broadcast"; the property has no
        /// setter, so it changes only through SetOutputPort.
        /// </summary>
        private string _OutputPort;
        /// <summary>
        /// Together with OutputPortState, chooses the colour that SetPropertyStateColor gives each
        /// property; InitPropertyState sets both back to true.
        /// </summary>
        public bool InputPortState = true;
        /// <summary>
        /// One form instance is created with the segment and reused for every button press, so its
        /// checkboxes and output text persist between openings.
        /// </summary>
        public frmBroadcast OutputPortForm = new frmBroadcast();
        public bool OutputPortState = true;
        public bool Broadcast_OutputPortState = true;

        /// <summary>
        /// port1..port12 mirror the twelve output checkboxes in OutputPortForm.
        /// </summary>
        public bool port1 = false;
        public bool port2 = false;
        public bool port3 = false;
        public bool port4 = false;
        public bool port5 = false;
        public bool port6 = false;
        public bool port7 = false;
        public bool port8 = false;
        public bool port9 = false;
        public bool port10 = false;
        public bool port11 = false;
        public bool port12 = false;

        /// <summary>
        /// Update_OutputPort reads the instrument only while this is 0; LoadInstrumentInfo resets
        /// it to 0.
        /// </summary>
        public int updateCounter = 0;
        public bool IsLoadClicked_apply = false;
        /// <summary>
        /// While true, Update_OutputPort does nothing at all, not even counting up.
        /// </summary>
        public bool IsLoadClicked_update = false;

        public SegmentPort() : base("Port")
        {
            // The handler acts only on events named "Input", the same text given here as the
            // combo's name.
            InputPort = Ar2ComboBox.Create("Input", new string[] { "Port 1", "Port 2", "Port 3", "Port 4", "Port 5", "Port 6", "Port 7", "Port 8", "Port 9", "Port 10", "Port 11", "Port 12", "Off" });
            // Port 1 is shown until LoadInstrumentInfo selects the instrument's input.
            InputPort.SelectFirstItem();
        }

        public override void AddPropertyChangedHandler()
        {
            // The segment's own notifications and the combo's go to the same handler, which
            // filters on the property name, so only input changes lead to a write.
            PropertyChanged += new PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
            ((Ar2ComboBox)InputPort).PropertyChanged += new PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
        }

        /// <summary>
        /// On an input change, resends PORT with the form's output list, but only when that list
        /// differs from the instrument's current broadcast setting.
        /// </summary>
        private void PanelVisaNR_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Outside applet mode an input change stays in the UI and nothing is sent to the
            // instrument.
            if (!AppletViewer.IsApplet)
            {
                return;
            }

            if (e.PropertyName == "Input")
            {
                string input = "";

                // Maps the displayed name to the command token, e.g. "Port 10" gives "PORT10" and
                // "Off" gives "OFF".
                switch (InputPort.SelectedName())
                {
                    case "Port 1":
                        input = "PORT1";
                        break;
                    case "Port 2":
                        input = "PORT2";
                        break;
                    case "Port 3":
                        input = "PORT3";
                        break;
                    case "Port 4":
                        input = "PORT4";
                        break;
                    case "Port 5":
                        input = "PORT5";
                        break;
                    case "Port 6":
                        input = "PORT6";
                        break;
                    case "Port 7":
                        input = "PORT7";
                        break;
                    case "Port 8":
                        input = "PORT8";
                        break;
                    case "Port 9":
                        input = "PORT9";
                        break;
                    case "Port 10":
                        input = "PORT10";
                        break;
                    case "Port 11":
                        input = "PORT11";
                        break;
                    case "Port 12":
                        input = "PORT12";
                        break;
                    case "Off":
                        input = "OFF";
                        break;
                    default:
                        // Any unknown name falls back to PORT1.
                        input = "PORT1"; //default
                        break;
                }

                //Update OutputPort settings
                VisaMain.GetPort(out int c_input, out int c_output, out string c_broadcast);
                string n_output;
                // The form returns its output list with a leading comma, e.g. ",PORT1,PORT2".
                OutputPortForm.Get_OutputPort(out n_output);
                // The form's output string starts with a comma, which the PORT command must not get twice.
                n_output = n_output.Substring(1); //remove @

                // Example: instrument broadcast "PORT1,PORT2" and form ",PORT1,PORT2" become equal
                // after the first character is dropped, so nothing is written. With a single
                // output the broadcast string is empty, so any form list differs and PORT is sent.
                if (string.Compare(c_broadcast, n_output) != 0) //does the new output port differ from the current broadcast setting?
                {
                    // Sends the new input with the form's full output list, e.g. "PORT
                    // PORT4,PORT2".
                    VisaMain.Write("PORT " + input + "," + n_output);
                }
            }
        }

        /// <summary>
        /// Labelled "Output" in the panel; the attribute sets only the displayed text.
        /// </summary>
        [ReNaming(DisplayedText = "Output")]
        public string OutputPort
        {
            get { return _OutputPort; }
        }

        /// <summary>
        /// Stores the displayed output text and notifies only on change, but always writes PORT to
        /// the instrument.
        /// </summary>
        public void SetOutputPort(string value)
        {
            // The change check covers only the notification; the write below happens on every
            // call.
            if (_OutputPort != value) 
            {
                _OutputPort = value;
                OnPropertyChanged(() => OutputPort);
            }
            string input = "";

            // Same name-to-token mapping as the input handler; unknown names also fall back to
            // PORT1.
            switch (InputPort.SelectedName())
            {
                case "Port 1":
                    input = "PORT1";
                    break;
                case "Port 2":
                    input = "PORT2";
                    break;
                case "Port 3":
                    input = "PORT3";
                    break;
                case "Port 4":
                    input = "PORT4";
                    break;
                case "Port 5":
                    input = "PORT5";
                    break;
                case "Port 6":
                    input = "PORT6";
                    break;
                case "Port 7":
                    input = "PORT7";
                    break;
                case "Port 8":
                    input = "PORT8";
                    break;
                case "Port 9":
                    input = "PORT9";
                    break;
                case "Port 10":
                    input = "PORT10";
                    break;
                case "Port 11":
                    input = "PORT11";
                    break;
                case "Port 12":
                    input = "PORT12";
                    break;
                case "Off":
                    input = "OFF";
                    break;
                default:
                    input = "PORT1"; //default
                    break;
            }

            //Update OutputPort setting
            VisaMain.GetPort(out int current_input, out int current_output, out string current_broadcast);
            // The value argument only sets the displayed text; the output part of the command
            // comes from the form's stored list.
            string new_output;
            OutputPortForm.Get_OutputPort(out new_output);
            new_output = new_output.Substring(1); //remove @
            // Written even when the value is unchanged, e.g. "PORT PORT3,PORT1,PORT2".
            VisaMain.Write("PORT " + input + "," + new_output);
        }

        [ReNaming(DisplayedText = "Output Port Setting")]
        public ICommand Broadcast_OutputPort
        {
            get
            {
                // A new command object is built on each read of the property; its action runs when
                // the button is pressed.
                return new GeneralButtonCommand(() =>
                {
                    // Title the form uses for its error messages.
                    OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
                    // Subscribed on every button press, so each press adds one more FormClosed
                    // handler.
                    OutputPortForm.FormClosed += OutputPort_FormClosed;
                    
                    // Runs before the flags are copied, so on the first press after a load the
                    // form shows the instrument's current outputs rather than stale flags.
                    Update_OutputPort();

                    // Copies the twelve flags into the form's checkboxes before it is shown.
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

                    // Blocks until the form closes; the FormClosed handlers then store the
                    // checkboxes in the flags and write PORT through SetOutputPort.
                    OutputPortForm.ShowDialog();
                });
            }
        }

        /// <summary>
        /// Refreshes the port flags from the instrument only on the first call after a load; later
        /// calls just count up.
        /// </summary>
        public void Update_OutputPort()
        {
            if (IsLoadClicked_update == false)
            {
                // The counter is 0 initially and after each LoadInstrumentInfo, so only the first
                // press after a load reads the instrument. Later presses keep the flags that the
                // last FormClosed stored.
                if (updateCounter == 0)
                {
                    VisaMain.GetPort(out int c_input, out int c_output, out string c_broadcast); 

                    // All flags are cleared first so that any port the instrument no longer
                    // reports ends up unchecked.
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

                    // An empty broadcast string means a single output port, given as a number from
                    // 1 to 12.
                    if (c_broadcast == "")
                    {
                        // An output number outside 1 to 12, such as 13 for Off, matches no case
                        // and leaves every flag false.
                        switch (c_output)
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

                        // Counting up makes the next call skip the instrument read.
                        updateCounter++;
                        return;
                    }

                    // Broadcast lists ports comma-separated, e.g. "PORT1,PORT3" sets port1 and
                    // port3; unknown entries are ignored.
                    string[] s_port = c_broadcast.Split(',');

                    // Matching is exact and case-sensitive; continue only moves on to the next
                    // piece.
                    foreach (string s in s_port)
                    {
                        switch (s)
                        {
                            case "PORT1":
                                port1 = true;
                                continue;
                            case "PORT2":
                                port2 = true;
                                continue;
                            case "PORT3":
                                port3 = true;
                                continue;
                            case "PORT4":
                                port4 = true;
                                continue;
                            case "PORT5":
                                port5 = true;
                                continue;
                            case "PORT6":
                                port6 = true;
                                continue;
                            case "PORT7":
                                port7 = true;
                                continue;
                            case "PORT8":
                                port8 = true;
                                continue;
                            case "PORT9":
                                port9 = true;
                                continue;
                            case "PORT10":
                                port10 = true;
                                continue;
                            case "PORT11":
                                port11 = true;
                                continue;
                            case "PORT12":
                                port12 = true;
                                continue;
                        }
                    }

                    updateCounter++;
                    return;
                }
                // A call made after the first read only counts; the flags are left as they are.
                updateCounter++;
            }//no need to update if broadcast settings button were clicked
        }

        /// <summary>
        /// Turns the closed form's checkboxes into the output text: none checked gives "Off", one
        /// gives its name, more give "Broadcast".
        /// </summary>
        private void OutputPort_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Every flag is overwritten with the form's checkbox state through the out parameters.
            this.OutputPortForm.Save_Checkboxes(out this.port1, out this.port2, out this.port3, out this.port4, out this.port5, out this.port6, out this.port7, out this.port8, out this.port9, out this.port10, out this.port11, out this.port12);

            //All ports are off
            if (!port1 && !port2 && !port3 && !port4 && !port5 && !port6 && !port7 && !port8 && !port9 && !port10 && !port11 && !port12)
            {
                // The shown text becomes "Off", and PORT is still written with the form's list.
                SetOutputPort("Off");
                return;
            }

            // Example: only port5 checked gives count 1 and "Port 5"; port2 and port5 checked give
            // count 2 and "Broadcast".
            int count_ports = 0;
            string single_port = "";
            #region Switch Ports
            if (port1)
            {
                count_ports += 1;
                // single_port keeps the last checked port, which only matters when exactly one is
                // checked.
                single_port = "Port 1";
            }

            if (port2)
            {
                count_ports += 1;
                single_port = "Port 2";
            }

            if (port3)
            {
                count_ports += 1;
                single_port = "Port 3";
            }

            if (port4)
            {
                count_ports += 1;
                single_port = "Port 4";
            }

            if (port5)
            {
                count_ports += 1;
                single_port = "Port 5";
            }

            if (port6)
            {
                count_ports += 1;
                single_port = "Port 6";
            }

            if (port7)
            {
                count_ports += 1;
                single_port = "Port 7";
            }

            if (port8)
            {
                count_ports += 1;
                single_port = "Port 8";
            }

            if (port9)
            {
                count_ports += 1;
                single_port = "Port 9";
            }

            if (port10)
            {
                count_ports += 1;
                single_port = "Port 10";
            }

            if (port11)
            {
                count_ports += 1;
                single_port = "Port 11";
            }

            if (port12)
            {
                count_ports += 1;
                single_port = "Port 12";
            }
            #endregion

            if (count_ports == 1)
            {
                SetOutputPort(single_port);
                return;
            }
            
            SetOutputPort("Broadcast");
        }

        /// <summary>
        /// Applies the colours for the input combo and the output text from the two state flags.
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

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        public void LoadSettings()
        {
        }

        /// <summary>
        /// Reads ports from the instrument; port number 13 means "Off" for both input and output.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            //Input & Output Port Settings
            
            VisaMain.GetPort(out int inputport, out int outputport, out string broadcast_port);
            // The form keeps the output as the PORT command's tail after its comma, ",OFF" for off.
            string outputport_text = "," + broadcast_port;
            // A non-zero number names one port (1 to 12) or Off (13); 0 keeps the broadcast list.
            // For example, 3 gives ",PORT3", and 0 with "PORT1,PORT2" gives ",PORT1,PORT2".
            if (outputport != 0)
            {
                outputport_text = outputport == 13 ? ",OFF" : ",PORT" + outputport.ToString();
            }
            // Passed by ref; the form may change the text.
            OutputPortForm.Set_OutputPort(ref outputport_text);

            //Input Port Settings
            if (inputport == 13)
            {
                // Input 13 selects the "Off" item; any other number selects "Port n", e.g. 5
                // selects "Port 5".
                InputPort.SelectItemByValue("Off");
            }
            else
            {
                InputPort.SelectItemByValue("Port " + inputport.ToString());
            }

            //OuputPort Settings
            updateCounter = 0;
            // A non-empty broadcast string skips this block and shows "Broadcast".
            if (broadcast_port == "") //single port, not broadcast port
            {
                // Every SetOutputPort call below also writes PORT, so loading sends the instrument
                // back its own settings, built from the form text set above.
                if (outputport == 13) //Off
                {
                    SetOutputPort("Off");
                    return;
                }

                // Each single port from 1 to 12 is shown by name and the method returns at once.
                switch (outputport)
                {
                    case 1:
                        SetOutputPort("Port 1");
                        return;
                    case 2:
                        SetOutputPort("Port 2");
                        return;
                    case 3:
                        SetOutputPort("Port 3");
                        return;
                    case 4:
                        SetOutputPort("Port 4");
                        return;
                    case 5:
                        SetOutputPort("Port 5");
                        return;
                    case 6:
                        SetOutputPort("Port 6");
                        return;
                    case 7:
                        SetOutputPort("Port 7");
                        return;
                    case 8:
                        SetOutputPort("Port 8");
                        return;
                    case 9:
                        SetOutputPort("Port 9");
                        return;
                    case 10:
                        SetOutputPort("Port 10");
                        return;
                    case 11:
                        SetOutputPort("Port 11");
                        return;
                    case 12:
                        SetOutputPort("Port 12");
                        return;
                    // An output number outside 1 to 13 leaves the displayed output unchanged.
                    default:
                        return;
                }
            }
            // Reached only when a broadcast list is present, whatever the output number.
            SetOutputPort("Broadcast");
        }
    }
}
