using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Net;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using System.Net.Sockets;

namespace Rendalor.SELNOVAN.CombiView.Manager.WPFComponents
{
	/// <summary>
	/// Interaction logic for AddKnownInstrumentDialog.xaml
	/// </summary>
	public partial class AddKnownInstrumentDialog : Window, System.ComponentModel.IDataErrorInfo
	{
		#region Fields
		private DelegateCommand okayCommand;
		private DelegateCommand cancelCommand;
		private string model;
		private string address;
		private IKnownInstrument newKnownInstrument;
		private Collection<IKnownInstrument> knownInstruments;
		#endregion Fields

		#region Constructors
		/// <summary>Constructs the dialog window to add a new known instrument</summary>
		/// <param name="knownInstruments">A reference to the collection of known instruments so the dialog can check for valid IP addresses.</param>
		public AddKnownInstrumentDialog(Collection<IKnownInstrument> knownInstruments)
		{
			InitializeComponent();
			// Bindings in the XAML, such as Address and the commands, resolve against this
			// dialog's own properties.
			this.DataContext = this;
			this.okayCommand = new DelegateCommand(this.OkayCommandExecute);
			this.cancelCommand = new DelegateCommand(this.CancelCommandExecute);
			this.knownInstruments = knownInstruments;

			// set up defaults.
			this.Model = "MT8870";
			this.Address = string.Empty;
			// Stays null unless OK is pressed, so a null result means nothing was added.
			this.NewKnownInstrument = null;
		}
		#endregion Constructors ==========================================

		#region Events
		/// <summary>
		/// Starts with an empty handler so OnPropertyChanged can raise the event without a null
		/// check.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate{};
		#endregion Events

		#region Properties
		/// <summary>Gets the OkayCommand on the dialog.</summary>
		public ICommand OkayCommand
		{
			get {return this.okayCommand;}
		}

		/// <summary>Gets the CancelCommand on the dialog.</summary>
		public ICommand CancelCommand
		{
			get {return this.cancelCommand;}
		}

		/// <summary>Gets or sets the model number.</summary>
		public string Model
		{
			get {return this.model;}
			set
			{
				// Raises a change notification only when the text actually differs.
				if (this.model != value)
				{
					this.model = value;
					this.OnPropertyChanged("Model");
				}
			}
		}

		/// <summary>Gets or sets the IP Address of the instrument.</summary>
		public string Address
		{
			get {return this.address;}
			set
			{
				if (this.address != value)
				{
					this.address = value;
					this.OnPropertyChanged("Address");
				}
			}
		}

		/// <summary>Gets a reference to the new known instrument once the okay button is clicked.</summary>
		public IKnownInstrument NewKnownInstrument
		{
			get {return this.newKnownInstrument;}
			private set	{this.newKnownInstrument = value;}
		}
		#endregion Properties

		#region Not Used IDataErrorInfo
		
		/// <summary>IDataErrorInfo - not used.</summary>
		public string Error
		{
			get	{return string.Empty;}
		}
		#endregion Not Used IDataErrorInfo ========================================

		#region Implementation IDataErrorInfo
		
		/// <summary>IDataErrorInfo - the Address field reports why it is invalid.</summary>
		public string this[string name]
		{
			get
			{
				string result = string.Empty;
				switch (name)
				{
					case "Address":
						result = this.ValidateAddress();
						break;
					default:
						break;
				}
				return result;
			}
		}
		#endregion Implementation IDataErrorInfo ========================================

		#region Private methods
		private void OkayCommandExecute(object parameter)
		{
			// Set before DialogResult, because assigning DialogResult ends ShowDialog and the
			// caller reads NewKnownInstrument straight after. The new instrument takes the model,
			// the address exactly as typed, and true.
			this.NewKnownInstrument = new KnownInstrument( this.Model, this.Address, true);
			this.DialogResult = true;
			this.Close();
		}

		private void CancelCommandExecute(object parameter)
		{
			// Cleared so a cancelled dialog never hands back an instrument from an earlier OK.
			this.NewKnownInstrument = null;
			this.DialogResult = false;
			this.Close();
		}

		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

        private string ValidateAddress()
		{
			string status = string.Empty;
            // first see if the ip address string is valid
			IPAddress addr;
			if(IPAddress.TryParse(this.Address, out addr))
			{
				// valid address
				if (addr.AddressFamily != AddressFamily.InterNetwork)
				{
					// only support IP V4
					status = String.Format("Invalid IP address string.");
				}
				else
				{
					// Now see if the addres has been entered already.
					string[] numbers = Address.ToString().Split('.');
					if (numbers.Length < 4)
					{
						status = String.Format("Invalid IP address string.");
					}
					else
					{
						// Now loop through the known instruments to see if the ip address already exists.
						foreach (IKnownInstrument knowInstrument in this.knownInstruments)
						{
							if (knowInstrument.Address == this.Address)
							{
								// This address has already been added.
								status = String.Format("IP address has already been entered.");
								break;
							}
						}
					}
				}
			}
			else
			{
				// Invalid ip address
				status = "Invalid IP address string.";
			}
			return status;
		}
		#endregion Private methods
	}
}
