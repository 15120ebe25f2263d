/*
 * Manages the input and output port settings of a segment named "Port". The input is a combo box
 * of "Port 1" to "Port 12" and "Off"; the output is a display string reading "Off", one "Port N",
 * or "Broadcast". LoadInstrumentInfo reads the ports from VisaMain and resets updateCounter; the
 * Broadcast_OutputPort command opens a twelve-checkbox dialog filled from the port flags, which
 * Update_OutputPort reloads from VisaTdScdma only on the first opening after that reset. Closing
 * the dialog copies the checkboxes back and derives the output string.
 */
using System;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;


using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
	public class SegmentPort : BaseSegment
	{
		public bool InputPortState = true;
		public bool OutputPortState = true;
		public bool Broadcast_OutputPortState = true;
		public bool IsLoadClicked_apply = false;
		public bool IsLoadClicked_update = false;
		/// <summary>
		/// Counts calls to Update_OutputPort since LoadInstrumentInfo set it to zero; only the call
		/// made at zero queries the instrument.
		/// </summary>
		public int updateCounter;

		public SpecificAnalysisControl InputPort { get; set; }

		private string _OutputPort;
		[ReNaming(DisplayedText = "Output")]
		public string OutputPort
		{ get { return _OutputPort; } }
        /// <summary>
        /// Only a changed value raises PropertyChanged for OutputPort, which has no setter of its
        /// own.
        /// </summary>
        public void SetOutputPort(string value)
        {
            if (_OutputPort != value)
            {
                _OutputPort = value;
                OnPropertyChanged(() => OutputPort);
            }
        }


		public CombiView.MT8870x.Common.UI.frmBroadcast OutputPortForm = new CombiView.MT8870x.Common.UI.frmBroadcast();
		/// <summary>
		/// One flag per output port; they fill the dialog checkboxes and are overwritten when it
		/// closes.
		/// </summary>
		public bool port1, port2, port3, port4, port5, port6, port7, port8, port9, port10, port11, port12;
		[ReNaming(DisplayedText = "Output Port Setting")]
		public System.Windows.Input.ICommand Broadcast_OutputPort
		{
			get
			{
                // A new command object is built on each read of the property; its action
                // subscribes the close handler, refreshes the flags, copies them into the dialog
                // and shows it modally.
                return new GeneralButtonCommand(() =>
				{

					OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";

                    OutputPortForm.FormClosed += OutputPort_FormClosed;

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

				    OutputPortForm.ShowDialog();
			    });
			}
		}

		public void Update_OutputPort()
		{
            // When IsLoadClicked_update is true nothing happens, and the counter is not advanced
            // either.
            if (!IsLoadClicked_update)
			    {
				if (updateCounter == 0)
				{
                int onoff;
                int output;
                string broadcast;
                VisaTdScdma.GetPort(out onoff, out output, out broadcast);

				// All flags are cleared before decoding, so flags set before the query never
				// survive it.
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

                // An empty broadcast string means a single output number: 1 to 12 set that one
                // flag, while 13, which LoadInstrumentInfo shows as Off, or any other number
                // leaves all flags false.
                if (broadcast == "")
                {
					if (output == 13)
					{
					}
					else
                    switch (output)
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
                    // Otherwise the broadcast string is a comma list such as "PORT2,PORT5", which
                    // sets port2 and port5; tokens must match exactly, so spaces or lower case set
                    // nothing.
                    string[] tokens = broadcast.Split(',');
                    foreach (string token in tokens)
                    {
                        switch (token)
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
				updateCounter += 1;
				}
				else
				{
					// Later calls skip the query and keep the flags the dialog last saved.
					updateCounter += 1;
				}
				}
		}

		private void OutputPort_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {

			// The dialog's checkbox states replace all twelve flags before the summary string is
			// worked out.
			OutputPortForm.Save_Checkboxes(out port1, out port2, out port3, out port4, out port5, out port6, out port7, out port8, out port9, out port10, out port11, out port12);

			if (!port1 && !port2 && !port3 && !port4 && !port5 && !port6 && !port7 && !port8 && !port9 && !port10 && !port11 && !port12)
            {
				SetOutputPort("Off");
				return;
			}

			int selectedNumber = 0;
			string selectedPort = "";
			// Counts the checked ports and keeps the name of the last one; for example port3 and
			// port7 give a count of 2 and "Port 7", so the result is "Broadcast".
			if (port1) { selectedNumber +=1; selectedPort = "Port 1"; }
			if (port2) { selectedNumber +=1; selectedPort = "Port 2"; }
			if (port3) { selectedNumber +=1; selectedPort = "Port 3"; }
			if (port4) { selectedNumber +=1; selectedPort = "Port 4"; }
			if (port5) { selectedNumber +=1; selectedPort = "Port 5"; }
			if (port6) { selectedNumber +=1; selectedPort = "Port 6"; }
			if (port7) { selectedNumber +=1; selectedPort = "Port 7"; }
			if (port8) { selectedNumber +=1; selectedPort = "Port 8"; }
			if (port9) { selectedNumber +=1; selectedPort = "Port 9"; }
			if (port10) { selectedNumber +=1; selectedPort = "Port 10"; }
			if (port11) { selectedNumber +=1; selectedPort = "Port 11"; }
			if (port12) { selectedNumber +=1; selectedPort = "Port 12"; }

			if (selectedNumber == 1)
			{
				SetOutputPort(selectedPort);
				return;
			}

			SetOutputPort("Broadcast");
			return;
		}

        public SegmentPort() : base("Port")
		{
			InputPort = Ar2ComboBox.Create("Input", new string[] 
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
                "Off"});
			// The first entry, "Port 1", stays selected until LoadInstrumentInfo applies the
			// instrument's value.
			InputPort.SelectFirstItem();

		}

        public override void SetPropertyStateColor()
        {
			SetPropertyStateColor(() => InputPort, InputPortState);
			SetPropertyStateColor(() => OutputPort, OutputPortState);
		}

        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
        }

		public void LoadSettings()
		{
		}

		public void LoadInstrumentInfo()
		{
			int onoff;
            int output;
            string broadcast;
            VisaMain.GetPort(out onoff, out output, out broadcast);

			// The instrument's input number 13 maps to the item value "Off" and any other number n
			// to "Port n".
			if (onoff == 13)
				InputPort.SelectItemByValue("Off");
			else
			InputPort.SelectItemByValue("Port " + onoff.ToString());

			// Resetting the counter makes the next dialog opening reload the checkbox flags from
			// the instrument.
			updateCounter = 0;
			if (broadcast == "")
			{
				if (output == 13)
					SetOutputPort("Off");
                else
				switch (output)
				{
					case 1: SetOutputPort("Port 1"); break;
					case 2:	SetOutputPort("Port 2");break;
					case 3: SetOutputPort("Port 3");break;
					case 4: SetOutputPort("Port 4");break;
					case 5: SetOutputPort("Port 5"); break;
					case 6: SetOutputPort("Port 6"); break;
					case 7: SetOutputPort("Port 7"); break;
					case 8: SetOutputPort("Port 8"); break;
					case 9: SetOutputPort("Port 9"); break;
					case 10: SetOutputPort("Port 10"); break;
					case 11: SetOutputPort("Port 11"); break;
					case 12: SetOutputPort("Port 12"); break;
				}
			}
			else
			{
				// A non-empty broadcast list always shows as "Broadcast", however many ports it
				// names.
				SetOutputPort("Broadcast");
			}
		}
	}
}
