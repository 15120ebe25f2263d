/*
 * Port segment with an Input combo (Port 1 to Port 12 or Off) and a read-only Output text that
 * reads a single port name, Off or Broadcast. The twelve fields port1 to port12 carry the output
 * selection through three steps. Update_OutputPort fills them from the instrument, the
 * Broadcast_OutputPort command copies them into the checkbox form and shows it modally, and
 * OutputPort_FormClosed reads the checkboxes back and derives the Output text. LoadInstrumentInfo
 * reads the instrument, sets both controls and zeroes updateCounter, so the next dialog opening
 * queries the instrument again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class SegmentPort : BaseSegment
    {
        #region Members
        /// <summary>
        /// InputPortState and OutputPortState are passed to SetPropertyStateColor for the two
        /// controls, and InitPropertyState sets both back to true.
        /// </summary>
        public bool InputPortState = true;
        /// <summary>
        /// One form instance is created with the segment and reused every time the output dialog
        /// opens.
        /// </summary>
        public frmBroadcast OutputPortForm = new frmBroadcast();
        public bool OutputPortState = true;
        private string _OutputPort;
        /// <summary>
        /// Checked state of output ports 1 to 12, in the same order as the form's checkbox1 to
        /// checkbox12.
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

        public bool Broadcast_OutputPortState = true;
        /// <summary>
        /// Counts Update_OutputPort calls since LoadInstrumentInfo last zeroed it; only the call
        /// made while it is 0 queries the instrument.
        /// </summary>
        public int updateCounter = 0;
        public bool IsLoadClicked_apply = false;
        public bool IsLoadClicked_update = false;

        #endregion

        #region Constractor
        public SegmentPort() : base("Port")
        {
            // Twelve port entries plus Off; SelectFirstItem below leaves Port 1 selected until
            // instrument data is loaded.
            InputPort = Ar2ComboBox.Create("Input",
                new String[]
                {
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
                    "Off"
                });

            ExSpecificAnalysisControl.SelectFirstItem(InputPort);
        }
        #endregion

        #region Properties
        public SpecificAnalysisControl InputPort { get; set; }

        /// <summary>
        /// Read-only to bindings; writes go through SetOutputPort so that the change notification
        /// is raised. The value is null until it is first set.
        /// </summary>
        [ReNaming(DisplayedText = "Output")]
        public String OutputPort
        {
            get { return _OutputPort; }
        }

        public void SetOutputPort(string value)
        {
            // Notifies only on an actual change, so repeated writes of the same text raise
            // nothing.
            if (_OutputPort != value)
            {
                _OutputPort = value;
                this.OnPropertyChanged(() => OutputPort);
            }
        }
        #endregion

        #region Commands

        [ReNaming(DisplayedText = "Output Port Setting")]
        public System.Windows.Input.ICommand Broadcast_OutputPort
        {
            get
            {
                return new GeneralButtonCommand(
                () =>
                {
                    OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
                    // OutputPort_FormClosed copies the checkbox states back into the fields when
                    // this modal dialog closes.
                    OutputPortForm.FormClosed += OutputPort_FormClosed;

                    // Refreshes port1 to port12 before they are copied into the checkboxes. From
                    // the second opening after a load, Update_OutputPort leaves them as the
                    // previous close saved them.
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

                    // ShowDialog blocks until the form closes; by then the FormClosed handler has
                    // updated the fields and Output.
                    OutputPortForm.ShowDialog();
                });

            }
        }

        /// <summary>
        /// Rebuilds the port flags from the instrument only when IsLoadClicked_update is false and
        /// updateCounter is 0. Any other call with the flag false only increments the counter and
        /// keeps the flags as they are; with the flag true, nothing changes.
        /// </summary>
        public void Update_OutputPort()
        {
            if (!IsLoadClicked_update)
            {
                if (updateCounter == 0)
                {
                    int portCount;
                    int portIdx;
                    String portList;
                    // The code reads an empty portList as a single port given by portIdx, and a
                    // non-empty one as comma-separated port names.
                    VisaVsg.GetPort(out portCount, out portIdx, out portList);
                    // All flags are cleared first, so ports missing from the reply end up
                    // unchecked.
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

                    if (portList == "")
                    {
                        // portIdx 1 to 12 checks that one port; 13 and any other value leave every
                        // flag false, so the dialog opens with all checkboxes cleared.
                        switch (portIdx)
                        {
                            case 13: break;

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
                    else
                    {
                        // Tokens must equal PORT1 to PORT12 exactly, in upper case and without
                        // spaces; any other token is ignored. Example: "PORT2,PORT7" sets port2
                        // and port7 only.
                        String[] CheckedPorts = portList.Split(',');
                        foreach (string port in CheckedPorts)
                        {
                            switch (port)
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

                    // Both branches count the call, so after a load only the first opening reads
                    // the instrument.
                    updateCounter++;
                }
                else
                {
                    updateCounter++;
                }
            }
        }

        /// <summary>
        /// Takes the checkbox states back into port1 to port12, then sums them up as the Output
        /// text.
        /// </summary>
        private void OutputPort_FormClosed(object sender, FormClosedEventArgs e)
        {
            OutputPortForm.Save_Checkboxes(out port1,
                out port2,
                out port3,
                out port4,
                out port5,
                out port6,
                out port7,
                out port8,
                out port9,
                out port10,
                out port11,
                out port12
            );

            // With no port checked, Output becomes Off.
            if (!(port1 || port2 || port3 || port4 || port5 || port6 || port7 || port8 || port9 || port10 || port11 || port12))
            {
                SetOutputPort("Off");
            }
            else
            {
                // cnt counts the checked ports, and ports keeps the name of the highest-numbered
                // one seen; that name is used only when exactly one port is checked. Example: only
                // port 3 gives cnt 1 and Port 3, while ports 2 and 5 give cnt 2 and Broadcast.
                int cnt = 0;
                string ports = "";
                if (port1)
                {
                    ++cnt; ports = "Port 1";
                }
                if (port2)
                {
                    ++cnt; ports = "Port 2";
                }
                if (port3)
                {
                    ++cnt; ports = "Port 3";
                }
                if (port4)
                {
                    ++cnt; ports = "Port 4";
                }
                if (port5)
                {
                    ++cnt; ports = "Port 5";
                }
                if (port6)
                {
                    ++cnt; ports = "Port 6";
                }
                if (port7)
                {
                    ++cnt; ports = "Port 7";
                }
                if (port8)
                {
                    ++cnt; ports = "Port 8";
                }
                if (port9)
                {
                    ++cnt; ports = "Port 9";
                }
                if (port10)
                {
                    ++cnt; ports = "Port 10";
                }
                if (port11)
                {
                    ++cnt; ports = "Port 11";
                }
                if (port12)
                {
                    ++cnt; ports = "Port 12";
                }

                if (cnt == 1)
                {
                    SetOutputPort(ports);
                }
                else
                {
                    SetOutputPort("Broadcast");
                }
            }
        }

        #endregion

        #region Method
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => InputPort, InputPortState);
            this.SetPropertyStateColor(() => OutputPort, OutputPortState);
        }

        /// <summary>
        /// Resets both flags to true; the colours change only when SetPropertyStateColor runs
        /// afterwards.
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
        /// Reads the instrument's port setting once and writes both controls from it, then zeroes
        /// updateCounter so that the next Output dialog refreshes the flags from the instrument.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            int portCount;
            int portIdx;
            String portList;

            VisaVsg.GetPort(out portCount, out portIdx, out portList);

            // Input is chosen from portCount: 13 selects Off, and any other value selects "Port "
            // plus the number, so 4 gives Port 4.
            if (portCount == 13)
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Off");
            }
            else
            {
                ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + portCount);
            }
            updateCounter = 0;
            // When portList is empty, Output comes from portIdx: 1 to 12 give that port name, 13
            // gives Off, and any other index leaves Output unchanged. A non-empty list always
            // gives Broadcast, even when it names one port.
            if (portList == "")
            {
                switch (portIdx)
                {
                    case 13:
                        SetOutputPort("Off");
                        break;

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
            else
            {
                SetOutputPort("Broadcast");
            }
        }

        #endregion

    }
}
