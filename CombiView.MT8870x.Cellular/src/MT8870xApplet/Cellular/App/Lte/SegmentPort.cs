/*
 * Defines the LTE "Port" segment. Input is chosen from a selector of Port 1 to Port 12 plus Off.
 * Output is a display string ("Off", "Port n" or "Broadcast") backed by twelve port flags that
 * EvdoSettings also writes directly. LoadInstrumentInfo reads both ports from VisaMain and resets
 * updateCounter. The Broadcast_OutputPort command opens a frmBroadcast dialog: first
 * Update_OutputPort may refresh the flags from the instrument, then the flags become the dialog's
 * checkboxes. When the dialog closes, OutputPort_FormClosed reads the checkboxes back and derives
 * the output display text from how many are ticked.
 */
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common;
using System.Windows.Input;
using System.Xml.Serialization;
using System.IO;
using System.Windows;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;

using System.Windows.Threading;
using System.Threading;
using System.Media;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public class SegmentPort : BaseSegment
    {
        public bool InputPortState = true;
        public bool OutputPortState = true;
        public bool Broadcast_OutputPortState = true;
        /// <summary>
        /// A single form instance is created with the segment and reused every time the dialog is
        /// opened.
        /// </summary>
        public frmBroadcast OutputPortForm = new frmBroadcast();

        /// <summary>
        /// Starts as null. It changes only through SetOutputPort, so every change raises the
        /// OutputPort notification.
        /// </summary>
        string _OutputPort;

        /// <summary>
        /// One flag per output port. Exactly one true flag means a single output, and more than one
        /// means broadcast.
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

        public SegmentPort()
            : base("Port")
        {
            // Thirteen entries: "Off" is last, after Port 1 to Port 12.
            InputPort = Ar2ComboBox.Create("Input"
                   , new[] { "Port 1", "Port 2", "Port 3", "Port 4", "Port 5", "Port 6", "Port 7", "Port 8", "Port 9", "Port 10", "Port 11", "Port 12", "Off" });
            ExSpecificAnalysisControl.SelectFirstItem( InputPort );
        }

        public SpecificAnalysisControl InputPort { get; set; }

        [ReNamingAttribute( DisplayedText = "Output" )]
        public string OutputPort
        {
            get { return _OutputPort; }
        }

        /// <summary>
        /// This is the only write path for OutputPort. Assigning the text it already holds raises
        /// no notification.
        /// </summary>
        public void SetOutputPort( string value )
        {
            if (value != _OutputPort)
            {
                _OutputPort = value;
                OnPropertyChanged( () => OutputPort );
            }
        }

        [ReNamingAttribute( DisplayedText = "Output Port Setting" )]
        public ICommand Broadcast_OutputPort
        {
                get
                {
                    // The getter builds a new command object on every read. The action runs each
                    // time the button is used.
                    return new GeneralButtonCommand(() =>
                    {
                        OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
                        OutputPortForm.FormClosed += OutputPort_FormClosed;
                        // This runs before the checkboxes are copied, so the dialog shows
                        // instrument state whenever Update_OutputPort actually re-reads it.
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
                        // ShowDialog blocks until the form closes. FormClosed then reads the
                        // checkboxes back into the flags and updates the output text.
                        OutputPortForm.ShowDialog();
                    });
                }

        }

        /// <summary>
        /// LoadInstrumentInfo sets this to 0. Update_OutputPort queries the instrument only while
        /// it is 0 and then increments it, so only the first dialog opening after a load re-reads
        /// the ports.
        /// </summary>
        public int updateCounter;
        public bool IsLoadClicked_apply;
        /// <summary>
        /// Both flags are set by EvdoSettings.Load. In the code shown, only the update flag is
        /// read, and it blocks the re-read in Update_OutputPort.
        /// </summary>
        public bool IsLoadClicked_update;

        public void Update_OutputPort()
        {
            if (IsLoadClicked_update == false)
            {
                if (updateCounter == 0)
                {
                    int input_temp;
                    int output_temp;
                    string outputport;
                    // An empty outputport means one output whose number is in output_temp.
                    // Otherwise outputport holds a comma-separated list of "PORTn" names.
                    VisaLte.GetPort(out input_temp, out output_temp, out outputport);

                    // Clearing every flag first ensures the result reflects only what the
                    // instrument reports.
                    port1 = false; port2 = false; port3 = false; port4 = false; port5 = false; port6 = false; port7 = false; port8 = false; port9 = false; port10 = false; port11 = false; port12 = false;
                    if (outputport == "")
                    {
                        // For example, output_temp = 4 sets only port4. Values outside 1 to 12,
                        // such as 13, leave every flag false.
                        switch (output_temp)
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
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // For example, "PORT1,PORT3" sets port1 and port3. Unknown names are
                        // ignored.
                        string[] input = outputport.Split(',');
                        foreach (string name in input)
                        {
                            switch (name)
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
                                default:
                                    break;
                            }
                        }
                    }

                    // The counter advances on every call that passes the IsLoadClicked_update
                    // check, so later calls leave the flags untouched.
                    updateCounter++;
                }
                else
                    updateCounter++;
            }
        }

        /// <summary>
        /// Derives the display text from the checkboxes: none ticked gives "Off", exactly one gives
        /// that port's "Port n" text, and two or more give "Broadcast".
        /// </summary>
        private void OutputPort_FormClosed(object sender, FormClosedEventArgs e)
        {
            OutputPortForm.Save_Checkboxes(out port1, out port2, out port3, out port4, out port5, out port6, out port7, out port8, out port9, out port10, out port11, out port12);

            if (!port1 && !port2 && !port3 && !port4 && !port5 && !port6 && !port7 && !port8 && !port9 && !port10 && !port11 && !port12)
            {
                SetOutputPort("Off");
            }
            else
            {
                // The variable display keeps the last ticked port seen, but it is used only when
                // count is 1. For example, if port2 and port7 are ticked, count is 2 and the
                // result is "Broadcast".
                int count = 0;
                string display = "";

                if (port1)
                {
                    count++;
                    display = "Port 1";
                }
                if (port2)
                {
                    count++;
                    display = "Port 2";
                }
                if (port3)
                {
                    count++;
                    display = "Port 3";
                }
                if (port4)
                {
                    count++;
                    display = "Port 4";
                }
                if (port5)
                {
                    count++;
                    display = "Port 5";
                }
                if (port6)
                {
                    count++;
                    display = "Port 6";
                }
                if (port7)
                {
                    count++;
                    display = "Port 7";
                }
                if (port8)
                {
                    count++;
                    display = "Port 8";
                }
                if (port9)
                {
                    count++;
                    display = "Port 9";
                }
                if (port10)
                {
                    count++;
                    display = "Port 10";
                }
                if (port11)
                {
                    count++;
                    display = "Port 11";
                }
                if (port12)
                {
                    count++;
                    display = "Port 12";
                }

                if (count == 1)
                {
                    SetOutputPort(display);
                }
                else
                {
                    SetOutputPort("Broadcast");
                }
            }
        }


        /// <summary>
        /// Colors only the input and output selectors, each according to its own state flag.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor( () => InputPort, InputPortState );
            SetPropertyStateColor( () => OutputPort, OutputPortState );
        }

        /// <summary>
        /// Resets the two state flags that SetPropertyStateColor uses back to true.
        /// </summary>
        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
        }

        public void LoadSettings()
        {
        }

        /// <summary>
        /// Input 13 selects "Off", and any other number selects "Port n"; for example, 5 selects
        /// "Port 5". The output is "Broadcast" whenever the instrument returns a port list.
        /// Otherwise it comes from the single port number.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            VisaMain.GetPort(out int input, out int output, out string outputport);

            if (input == 13) //Off
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Off");
            else
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + input);

            // Resetting the counter makes the next dialog opening re-read the port flags from the
            // instrument.
            updateCounter = 0;

            if (outputport == "")
            {
                // 13 sets "Off". The switch below has no case for 13, so nothing overrides it.
                // Numbers other than 1 to 13 leave the output text unchanged.
                if (output == 13)
                {
                    SetOutputPort("Off");
                }

                switch (output)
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
                    default:
                        break;

                }
            }
            else
            {
                // Here the individual port flags are not set. They are filled from the instrument
                // on the next Update_OutputPort.
                SetOutputPort("Broadcast");
            }
        }


    }
}
