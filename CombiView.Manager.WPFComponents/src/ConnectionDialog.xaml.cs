using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using VXI_11_DiscoveryLib;

using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager.Common;

namespace Rendalor.SELNOVAN.CombiView.Manager.WPFComponents
{
	/// <summary>
	/// Interaction logic for ConnectionDialog.xaml
	/// </summary>
	[CLSCompliant(false)]
	public partial class ConnectionDialog : Window, INotifyPropertyChanged
	{
		#region Fields
		private DelegateCommand okayCommand;
		private DelegateCommand cancelCommand;
		private DelegateCommand editCommand;

		private ReadOnlyObservableCollection<NetWorkCardInformation> networkCards;

		private NetWorkCardInformation selectedNetworkCard;
		private DiscoveryMode selectedStartUpMode;

		private bool includeEthernetInSearch;
		private bool includeGpibInSearch;

		private ObservableCollection<IKnownInstrument> knownInstruments;
		private ReadOnlyObservableCollection<IKnownInstrument> knownInstrumentsReadOnlyCollection;
		#endregion Fields

		#region Constructors
		/// <summary>Constructs the connection dialog to connect to instruments.</summary>
		/// <param name="initialSettings">The settings to be initially displayed when the dialog is launced.</param>
		/// <param name="showInTaskBar">A bool indicating if the window should be shown in the task bar.</param>
		public ConnectionDialog(ConnectionSettings initialSettings, bool showInTaskBar)
		{
			this.InitializeComponent();
			this.ShowInTaskbar = showInTaskBar;
			this.DataContext = this;

			// Hooked up before the constructor assigns the search flags, so changes made below
			// also go through PropertyChangedHandler.
			this.PropertyChanged += this.PropertyChangedHandler;

			// ICommand handlers.
			this.okayCommand = new DelegateCommand(this.OkayCommandExecute);
			this.cancelCommand = new DelegateCommand(this.CancelCommandExecute);
			this.editCommand = new DelegateCommand(this.EditCommandExecute);
				
			// Get our network adaptors.
			ObservableCollection<NetWorkCardInformation> collection = new ObservableCollection<NetWorkCardInformation>();
			// An empty list, not null, comes back when no adapter qualifies; the null check below
			// covers either case.
			List<InterfaceInfo> cardInfo = this.GetInterfaceInfo();
			if (cardInfo != null)
			{
				foreach (InterfaceInfo card in cardInfo)
				{
					collection.Add(new NetWorkCardInformation(card));
				}
			}
			this.NetworkCards = new ReadOnlyObservableCollection<NetWorkCardInformation>(collection);
			
			NetWorkCardInformation nc = null;
			if (initialSettings.NetworkCard != null)
			{
				// nc is a new wrapper, not one of the listed cards. It is found below by equality,
				// and IndexOf also matches by equality, so i points at the listed instance.
				nc = new NetWorkCardInformation(initialSettings.NetworkCard);
			}

			// No usable adapter leaves no selection. OkayCommandExecute then passes a null card.
			if (this.NetworkCards.Count == 0)
			{
				this.SelectedNetworkCard = null;
			}
			else if (nc != null && this.NetworkCardIsInPC(nc))
			{
				// restore the default card selection if it's valid
				int i = this.NetworkCards.IndexOf(nc);
				this.SelectedNetworkCard = this.NetworkCards[i];
			}
			else
			{
				// set the default network card to the first one in the combo box list.
				this.SelectedNetworkCard = this.NetworkCards[0];
			}
							
			// Get other settings.
			DiscoveryMode mode = initialSettings.Mode;
			switch (mode)
			{
			case DiscoveryMode.Search:
				// A saved network search cannot run without an adapter, so it falls back to the
				// known instrument list.
				if (this.NetworkCards.Count <= 0)
				{
					mode = DiscoveryMode.KnownInstruments;  // defaults back to this option.
				}
				break;

			case DiscoveryMode.KnownInstruments:
				break;

			case DiscoveryMode.Simulation:
				break;
					
			default:
				break;
			}
					
			this.SelectedStartUpMode = mode;
					
			// Set up the search boxes to mirror the last settings.
			// GPIB doesn't need the network card to search.
			if (this.NetworkCards.Count > 0)
			{
				this.IncludeEthernetInSearch = initialSettings.SearchEthernet;
				this.IncludeGpibInSearch = initialSettings.SearchGpib;
			}
			else
			{
				this.IncludeEthernetInSearch = false;
				this.IncludeGpibInSearch = true;
			}
					
			// monitor changes in the known instruments collection.
			this.knownInstruments = new ObservableCollection<IKnownInstrument>(initialSettings.KnownInstruments);
		}

		/// <summary>Constructs the connection dialog to connect to instruments.</summary>
		/// <param name="initialSettings">The settings to be initially displayed when the dialog is launced.</param>
		public ConnectionDialog(ConnectionSettings initialSettings) : this(initialSettings, false)
		{
		}
		#endregion Constructor

		#region Events
		public event PropertyChangedEventHandler PropertyChanged = delegate{};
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
		
		/// <summary>Gets the EditCommand on the dialog.</summary>
		public ICommand EditCommand
		{
			get {return this.editCommand;}
		}

		/// <summary>Gets the list of network cards installed on the PC.</summary>
		/// <value>The network cards.</value>
		public ReadOnlyObservableCollection<NetWorkCardInformation> NetworkCards
		{
			get {return this.networkCards;}
			private set
			{
				this.networkCards = value;
				this.OnPropertyChanged("NetworkCards");
			}
		}

		/// <summary>Gets or sets the NetWorkCard currently selected.</summary>
		public NetWorkCardInformation SelectedNetworkCard
		{
			get {return this.selectedNetworkCard;}
			set
			{
				if (value != this.selectedNetworkCard)
				{
					this.selectedNetworkCard = value;
					this.OnPropertyChanged("SelectedNetworkCard");
				}
			}
		}
		                
		/// <summary>Gets of sets the current startup mode.</summary>
		public DiscoveryMode SelectedStartUpMode
		{
			get {return this.selectedStartUpMode;}
			set
			{
				if (value != this.selectedStartUpMode)
				{
					this.selectedStartUpMode = value;
					this.OnPropertyChanged("SelectedStartUpMode");
				}
			}
		}

		/// <summary>Gets or sets whether the search for instruments includes Ethernet</summary>
		public bool IncludeEthernetInSearch
		{
			get {return this.includeEthernetInSearch;}
			set
			{
				if (value != this.includeEthernetInSearch)
				{
					this.includeEthernetInSearch = value;
					this.OnPropertyChanged("IncludeEthernetInSearch");
				}
			}
		}

		/// <summary>Gets or sets whether the search for instruments includes GPIB</summary>
		public bool IncludeGpibInSearch
		{
			get {return this.includeGpibInSearch;}
			set
			{
				if (value != this.includeGpibInSearch)
				{
					this.includeGpibInSearch = value;
					this.OnPropertyChanged("IncludeGpibInSearch");
				}
			}
		}

		/// <summary>Gets a collection of know instruments.</summary>
		public ReadOnlyObservableCollection<IKnownInstrument> KnownInstruments
		{
			get
			{
				if (this.knownInstrumentsReadOnlyCollection == null)
				{
					// Created once over knownInstruments. EditCommandExecute changes that
					// collection in place, so this view and anything bound to it keep seeing the
					// current list.
					this.knownInstrumentsReadOnlyCollection = new ReadOnlyObservableCollection<IKnownInstrument>(this.knownInstruments);
				}
				return this.knownInstrumentsReadOnlyCollection;
			}
		}

		/// <summary>Gets the new connection selection on the dialog</summary>
		public ConnectionSettings Settings
		{
			get;
			private set;
		}
		#endregion Properties

		#region Private methods
        /// <summary>
        /// Keeps only adapters that are up, are Ethernet or Wi-Fi, support IPv4 and have an IPv4
        /// unicast address. Returns an empty list, never null.
        /// </summary>
        private List<VXI_11_DiscoveryLib.InterfaceInfo> GetInterfaceInfo()
		{
			
			List<VXI_11_DiscoveryLib.InterfaceInfo> infoList = new List<InterfaceInfo>();

			// Get all the network interfaces.
			NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
			if (nics == null || nics.Length < 1)
			{
				return infoList;
			}

			// Find ones which are up that can do IP.
			foreach (NetworkInterface nic in nics)
			{
				bool foundIP = false;
				if (nic.OperationalStatus == OperationalStatus.Up)
				{
					if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet || nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
					{
						if (nic.Supports(NetworkInterfaceComponent.IPv4))
						{
							IPInterfaceProperties ipProperties = nic.GetIPProperties();
							// Get the properties for IP V4.
							IPv4InterfaceProperties v4Properties = ipProperties.GetIPv4Properties();
							if (v4Properties != null)
							{
								PhysicalAddress physicalAddress = nic.GetPhysicalAddress();
								IPAddress ipAdddress = null;
					
								// Get the unicast IP address - should be IP V4 but... lets make sure.
								foreach (UnicastIPAddressInformation unicast in ipProperties.UnicastAddresses)
								{
									ipAdddress = unicast.Address;
									if (ipAdddress.AddressFamily == AddressFamily.InterNetwork)
									{
										foundIP = true;
										break;
									}
								}
								if (foundIP)
								{
									infoList.Add(new InterfaceInfo(nic.Name, ipAdddress.ToString(), physicalAddress.ToString()));
								}
							}
						}
					}
				}
			}

			return infoList;
		}

		private bool NetworkCardIsInPC(NetWorkCardInformation potentialCard)
		{
			foreach (NetWorkCardInformation card in this.NetworkCards)
			{
				if (card.Equals(potentialCard))
				{
					return true;
				}
			}
			return false;
		}

		private void OkayCommandExecute(object parameter)
		{
			InterfaceInfo nc = this.SelectedNetworkCard != null ?  this.SelectedNetworkCard.NetworkCard : null;
			// Passes the live read-only view of the known instruments, not a snapshot.
			this.Settings = new ConnectionSettings(this.SelectedStartUpMode, this.IncludeEthernetInSearch, this.IncludeGpibInSearch, nc, this.KnownInstruments);
			this.DialogResult = true;
			this.Close();
		}

		private void CancelCommandExecute(object parameter)
		{
			this.Settings = null;
			this.DialogResult = false;
			this.Close();
		}

        private void EditCommandExecute(object parameter)
		{
			// The editor works on a copy, so a cancelled edit leaves the dialog's list unchanged.
			ObservableCollection<IKnownInstrument> collection = new ObservableCollection<IKnownInstrument>(this.knownInstruments);
			KnownInstrumentsEditor editor = new KnownInstrumentsEditor(collection)
                                     	{
                                     		Owner = this
                                     	};
            bool? isChanged = editor.ShowDialog();
			// Only an explicit false discards the edits.
			if (isChanged == false)
			{
				// No changes - exit editor without making any changes.
				return;
			}

			// Refilled in place instead of replacing the field, so the KnownInstruments wrapper
			// stays attached to this collection.
			this.knownInstruments.Clear();
			foreach (IKnownInstrument instrument in collection)
			{
				this.knownInstruments.Add(instrument);
			}
		}
		
		/// <summary>
		/// Keeps at least one of Ethernet and GPIB checked. For example, with Ethernet on and GPIB
		/// off, unchecking Ethernet turns GPIB back on.
		/// </summary>
		private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			if  (e.PropertyName == "IncludeEthernetInSearch")
			{
				if (this.IncludeEthernetInSearch == false && this.IncludeGpibInSearch == false)
				{
					this.IncludeGpibInSearch = true;
				}
			}
			else if (e.PropertyName == "IncludeGpibInSearch")
			{
				if (this.IncludeGpibInSearch == false && this.IncludeEthernetInSearch == false)
				{
					this.IncludeEthernetInSearch = true;
				}
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion Private methods
	}
}
