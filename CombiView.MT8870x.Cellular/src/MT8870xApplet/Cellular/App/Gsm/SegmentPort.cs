/*
 * GSM port segment. It shows an input port combo (Port 1 to Port 12, then Off) and an output port
 * text of a single port name, "Broadcast" or "Off". Twelve public flags mirror the selected output
 * ports. Update_OutputPort fills the flags from the instrument only on its first call after
 * LoadInstrumentInfo resets updateCounter, and only while IsLoadClicked_update is false. The
 * button copies the flags into the frmBroadcast dialog. When the dialog closes, the checkboxes are
 * read back and the output text is recomputed.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
	public class SegmentPort : BaseSegment
	{
		private string _OutputPort;            // Output Port

		/// <summary>
		/// One flag per output port, true when that port is selected.
		/// </summary>
		public bool port1, port2, port3, port4, port5, port6,
					port7, port8, port9, port10, port11, port12;
		/// <summary>
		/// Counts Update_OutputPort calls since the last LoadInstrumentInfo. The instrument is read
		/// only when the count is 0.
		/// </summary>
		public int updateCounter;

		public bool IsLoadClicked_apply = false;
		public bool IsLoadClicked_update = false;

		public SpecificAnalysisControl InputPort { get; set; }                                    // Input Port

		[ReNamingAttribute(DisplayedText = "Output")]
		public string OutputPort
		{
			// Read-only, so changes go through SetOutputPort, which raises the change
			// notification.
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

		[ReNamingAttribute(DisplayedText = "Output Port Setting")]
		public ICommand Broadcast_OutputPort
		{
			get
			{
				// Order matters: the close handler is attached, the flags are refreshed, then
				// copied into the checkboxes before the modal dialog is shown.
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
			if (IsLoadClicked_update == false)
			{
				if (updateCounter == 0)
				{
					int returnValue0, returnValue1;
					string returnValue2;
					// When the third output is empty, the second output picks a single port
					// number. Otherwise the third output is a comma-separated list of port names.
					VisaGsm.GetPort(out returnValue0, out returnValue1, out returnValue2);

					// All flags are cleared first, so ports from an earlier read do not survive.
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


					if (returnValue2 == "")
					{
						// Values 1 to 12 set one flag. A value of 13, or any other value, leaves
						// every flag false.
						switch (returnValue1)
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
							case 13:
								break;
						}
					}
					else
					{
						String[] itemList = returnValue2.Split(',');
						foreach (String item in itemList)
						{

							// Tokens must match exactly. For example, "PORT1,PORT3" sets port1 and
							// port3, but "PORT1, PORT3" sets only port1 because of the space.
							switch (item)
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
					// The counter advances on every call, so later calls skip the read until
					// LoadInstrumentInfo resets it.
					updateCounter++;
				}
				else
				{
					updateCounter++;
				}
			}


		}


		/// <summary>
		/// Reads the dialog's checkboxes back into the flags. No port checked gives "Off", exactly
		/// one gives its name, and more gives "Broadcast". For example, port5 alone gives "Port 5",
		/// while port2 with port7 gives "Broadcast".
		/// </summary>
		private void OutputPort_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			OutputPortForm.Save_Checkboxes(out port1, out port2, out port3, out port4, out port5, out port6,
				out port7, out port8, out port9, out port10, out port11, out port12);

			if (!(port1 || port2 || port3 || port4 || port5 || port6 || port7 || port8 || port9 || port10 || port11 || port12))
			{
				SetOutputPort("Off");
			}
			else
			{
				int count = 0;
				// Holds the last checked port and is used only when count is 1.
				String name = "";

				if (port1)
				{
					count++;
					name = "Port 1";
				}
				if (port2)
				{
					count++;
					name = "Port 2";
				}
				if (port3)
				{
					count++;
					name = "Port 3";
				}
				if (port4)
				{
					count++;
					name = "Port 4";
				}
				if (port5)
				{
					count++;
					name = "Port 5";
				}
				if (port6)
				{
					count++;
					name = "Port 6";
				}
				if (port7)
				{
					count++;
					name = "Port 7";
				}
				if (port8)
				{
					count++;
					name = "Port 8";
				}
				if (port9)
				{
					count++;
					name = "Port 9";
				}
				if (port10)
				{
					count++;
					name = "Port 10";
				}
				if (port11)
				{
					count++;
					name = "Port 11";
				}
				if (port12)
				{
					count++;
					name = "Port 12";
				}

				if (count == 1)
				{
					SetOutputPort(name);
				}
				else
				{
					SetOutputPort("Broadcast");
				}
			}
		}

		public bool InputPortState			= true;
		/// <summary>
		/// One form instance is reused each time the dialog opens.
		/// </summary>
		public frmBroadcast OutputPortForm = new frmBroadcast();

		public bool OutputPortState			= true;
		public bool Broadcast_OutputPortState = true;

		public SegmentPort()
			:base("Port")
		{

			// The combo's first item, "Port 1", is selected initially.
			InputPort = Ar2ComboBox.Create("Input", new String[]
			{
				"Port 1","Port 2","Port 3","Port 4","Port 5","Port 6","Port 7","Port 8",
				"Port 9","Port 10","Port 11","Port 12",
				"Off"
			});

			ExSpecificAnalysisControl.SelectFirstItem(InputPort);
		}

		public override void SetPropertyStateColor()
		{
			this.SetPropertyStateColor(() => InputPort,			        InputPortState);
			this.SetPropertyStateColor(() => OutputPort,                OutputPortState);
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
			int returnValue0, returnValue1;
			string returnValue2;
			// The first output gives the input port, where 13 selects "Off" and, for example, 4
			// selects "Port 4".
			VisaMain.GetPort(out returnValue0, out returnValue1, out returnValue2);

			if (returnValue0 == 13)
			{
				ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Off");
			}
			else
			{
				ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + returnValue0);
			}

			// Resetting the counter makes the next dialog opening re-read the ports from the
			// instrument.
			updateCounter = 0;
			// With an empty list, 1 to 12 gives "Port n" and 13 gives "Off", while other values
			// leave the text unchanged. A non-empty list gives "Broadcast" without looking at its
			// contents.
			if (returnValue2 == "")
			{
				switch (returnValue1)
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
					case 13:
						SetOutputPort("Off");
						break;
				}
			}
			else
			{
				SetOutputPort("Broadcast");
			}
		}
	}
}
