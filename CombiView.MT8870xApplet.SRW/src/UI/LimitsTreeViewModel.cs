/*
 * Abstract base for a view model that presents a tree of configured limit sets and tracks which
 * set is selected. The constructor reads the entry at InitialTabIndex to work out the standard,
 * bandwidth, power class, mask mode and BLE packet type of the node to show first. Where that
 * entry is not of the matching sub-type, a fixed default is used instead. Derived classes must
 * call InitializeTree to fill the root nodes before Dispose or the close command's can-execute
 * check runs, because both iterate that collection. Closing is allowed only while no root node
 * reports IsInvalid, and static helpers turn enum values into display text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public abstract class LimitsTreeViewModel : ILimitsTreeViewModel
    {
        #region "Class Data"

        /// <summary>
        /// Every limit set handed to the constructor, looked up by tab index to pick the initial
        /// node.
        /// </summary>
        private ConfigLimitsAll limits;
        /// <summary>
        /// Mutable root list owned by this class; the tree-creator delegate fills it and Dispose
        /// disposes each of its nodes.
        /// </summary>
        private ObservableCollection<ILimitViewModel> rootNodes;
        /// <summary>
        /// Read-only wrapper over rootNodes, so consumers see later changes to the list but cannot
        /// change it themselves.
        /// </summary>
        private ReadOnlyObservableCollection<ILimitViewModel> limitViews;
        private ConfigLimitsStd selectedLimits;
        private DelegateCommand closeCommand;

        #endregion //Class Data

        #region "Constructors"

        protected LimitsTreeViewModel(ConfigLimitsAll limits)
        {
            this.Limits = limits;
            // The same index is used for every lookup below, so Limits must hold an entry at
            // InitialTabIndex.
            int index = this.Limits.InitialTabIndex;
            this.InitialNodeStandard = this.Limits[index].WirelessStandard;
            this.InitialNodeBandwidth = this.Limits[index].Bandwidth;
            // Only the power-class sub-type carries a power class; for an entry of any other type
            // the initial node falls back to Off.
            if (this.Limits[index] is ConfigLimitsStd80211pPowerClass)
            {
                this.InitialNodePowerClass = (this.Limits[index] as ConfigLimitsStd80211pPowerClass).PowerClass;
            }
            else
            {
                this.InitialNodePowerClass = Wlan80211pPowerClass.Off;
            }

            // The mask mode is taken only from the mask-mode sub-type; any other entry gets the
            // IEEE default.
            if (this.Limits[index] is ConfigLimitsStd80211bMaskMode)
            {
                this.InitialNodeMaskMode = (this.Limits[index] as ConfigLimitsStd80211bMaskMode).MaskMode;
            }
            else
            {
                this.InitialNodeMaskMode = WlanDsssSpectralProfileMaskMode.Ieee;
            }

            // The packet type is taken only from the BLE packet-type sub-type; any other entry
            // gets the B1LE default.
            if (this.Limits[index] is ConfigLimitsStdBlePacketType)
            {
                this.InitialBlePacketType = (this.Limits[index] as ConfigLimitsStdBlePacketType).PacketType;
            }
            else
            {
                this.InitialBlePacketType = BlePacketType.B1LE;
            }

            // Whether the command can run depends on rootNodes, which is still unset until
            // InitializeTree is called.
            this.closeCommand = new DelegateCommand(
                param => this.CloseExecute(),
                canExecute => this.CloseCommandCanExecute());
        }

        #endregion "Constructors"

        #region "Events"

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler((s, e) => { });
        public event EventHandler CloseRequested = new EventHandler((s, e) => { });

        #endregion //Events

        #region "ILimitsTreeViewModel Implementation"

        public ReadOnlyObservableCollection<ILimitViewModel> LimitViews
        {
            get { return this.limitViews; }
        }

        public ConfigLimitsStd SelectedLimits
        {
            get
            {
                return this.selectedLimits;
            }

            set
            {
                // Notification fires only when the != comparison reports a different value, so
                // assigning the current value again raises nothing.
                if (value != this.selectedLimits)
                {
                    this.selectedLimits = value;
                    this.OnPropertyChanged("SelectedLimits");
                }
            }
        }

        /// <summary>
        /// The initial-node properties are set only in the constructor and are never changed
        /// afterwards.
        /// </summary>
        public WirelessStandard InitialNodeStandard { get; private set; }

        public LimitBandwidth InitialNodeBandwidth { get; private set; }

        public Wlan80211pPowerClass InitialNodePowerClass { get; private set; }

        public WlanDsssSpectralProfileMaskMode InitialNodeMaskMode { get; private set; }

        public BlePacketType InitialBlePacketType { get; private set; }

        #endregion

        #region "Public Data Members"

        protected ConfigLimitsAll Limits
        {
            get { return this.limits; }
            private set { this.limits = value; }
        }

        public ICommand CloseCommand
        {
            get { return this.closeCommand; }
        }
        #endregion //Public Data Members

        #region "Public Functions"

        /// <summary>
        /// Any standard not listed here maps to an empty string rather than throwing.
        /// </summary>
        public static string GetDisplayTextForStandard(WirelessStandard standard)
        {
            switch (standard)
            {
                case WirelessStandard.Bluetooth:
                    return "Bluetooth";
                case WirelessStandard.BluetoothLowEnergy:
                    return "Bluetooth Low Energy";
                case WirelessStandard.CW:
                    return "CW";
                case WirelessStandard.WLan_A:
                    return "802.11a";
                case WirelessStandard.WLan_AC:
                    return "802.11ac";
                case WirelessStandard.WLan_AX:
                    return "802.11ax";
                case WirelessStandard.WLan_BE:
                    return "802.11be";
                case WirelessStandard.WLan_B:
                    return "802.11b";
                case WirelessStandard.WLan_G:
                    return "802.11g";
                case WirelessStandard.WLan_N:
                    return "802.11n";
                case WirelessStandard.WLan_P:
                    return "802.11p";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Bandwidth values not listed here, as with standards, map to an empty string.
        /// </summary>
        public static string GetDisplayTextForBandwidth(LimitBandwidth bandwidth)
        {
            switch (bandwidth)
            {
                case LimitBandwidth.FiveMHz:
                    return "5 MHz";
                case LimitBandwidth.TenMHz:
                    return "10 MHz";
                case LimitBandwidth.TwentyMHz:
                    return "20 MHz";
                case LimitBandwidth.FortyMHz:
                    return "40 MHz";
                case LimitBandwidth.FortyMHzDuplicate:
                    return "40 MHz (Duplicate)";
                case LimitBandwidth.EightyMHz:
                    return "80 MHz";
                case LimitBandwidth.OneSixtyMHz:
                    return "160 MHz";
                case LimitBandwidth.ThreeTwentyMHz:
                    return "320 MHz";
                case LimitBandwidth.Less:
                    return "Less";
                case LimitBandwidth.Larger:
                    return "Larger";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Off and any unlisted value share the same text, which matches the Off default chosen in
        /// the constructor.
        /// </summary>
        public static string GetDisplayTextForPowerClass(Wlan80211pPowerClass powerClass)
        {
            switch (powerClass)
            {
                case Wlan80211pPowerClass.A:
                    return "Power Class A";
                case Wlan80211pPowerClass.B:
                    return "Power Class B";
                case Wlan80211pPowerClass.C:
                    return "Power Class C";
                case Wlan80211pPowerClass.D:
                    return "Power Class D";
                case Wlan80211pPowerClass.Off:
                default:
                    return "Power Class Off";
            }
        }

        /// <summary>
        /// AribStd33 is the only mode with its own label; every other value reads as IEEE, which
        /// matches the constructor default.
        /// </summary>
        public static string GetDisplayTextForMaskMode(WlanDsssSpectralProfileMaskMode maskMode)
        {
            switch (maskMode)
            {
                case WlanDsssSpectralProfileMaskMode.AribStd33:
                    return "ARIB";
                case WlanDsssSpectralProfileMaskMode.Ieee:
                default:
                    return "IEEE";
            }
        }

        /// <summary>
        /// The default case is grouped with B1LE, so an unrecognised packet type displays as "BLE",
        /// which matches the constructor default.
        /// </summary>
        public static string GetDisplayTextForBlePacketType(BlePacketType packetType)
        {
            switch (packetType)
            {
                case BlePacketType.B1LE:
                default:
                    return "BLE";
                case BlePacketType.B2LE:
                    return "2LE";
                case BlePacketType.BLR:
                    return "BLR";
                case BlePacketType.B1LEC:
                    return "BLEC";
                case BlePacketType.B2LEC:
                    return "2LEC";
            }
        }

        /// <summary>
        /// Public disposal always passes true; derived classes extend cleanup by overriding
        /// Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
        #endregion //Public Functions

        #region "Protected Functions"

        /// <summary>
        /// When disposing is true, each root node is disposed in list order.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                foreach(var node in this.rootNodes)
                {
                    node.Dispose();
                }
            }
        }

        /// <summary>
        /// A fresh root list is created, filled by the delegate and then wrapped. Calling this
        /// again replaces both collections without raising PropertyChanged for LimitViews.
        /// </summary>
        protected void InitializeTree(LimitsTreeCreator createLimitsTree)
        {
            this.rootNodes = new ObservableCollection<ILimitViewModel>();
            createLimitsTree(this.rootNodes);
            this.limitViews = new ReadOnlyObservableCollection<ILimitViewModel>(this.rootNodes);
        }

        #endregion //Protected Functions

        #region "Delegate Declarations"

        /// <summary>
        /// Receives the empty root list and is expected to add the top-level nodes to it.
        /// </summary>
        protected delegate void LimitsTreeCreator(IList<ILimitViewModel> rootNodes);
        #endregion //Delegate Declarations

        #region "Private Functions"

        private void CloseExecute()
        {
            this.CloseRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops at the first invalid root node and returns false. An empty tree yields true, so
        /// closing is then allowed.
        /// </summary>
        private bool CloseCommandCanExecute()
        {
            foreach (var node in this.rootNodes)
            {
                if (node.IsInvalid)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The default empty handler ensures the event is never null here.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
        #endregion //Private Functions
}
