/*
 * Holds the WLAN OFDM EVM-versus-symbol measurement for one capture segment, split by resource
 * unit, with 74 per-RU enable flags and a result array filled one RU at a time. Each RUnEnable
 * property reads and writes slot n-1 of a shared bool array. AllRUEnable sets all 74 through those
 * properties, so each one raises its own notification. The read methods loop over RU numbers 1 to
 * 74, ask the driver for each, store the answers in the result array and raise a single
 * notification afterwards. The enable state lives in the base MeasurementStates under a fixed name
 * that both constructors register.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanOfdmEvmVsRUVsSymbolMeasurement : SegmentMeasurement
    {
        #region Private Data Members
        public const int EvmVsRUVsSymbolExtensionCode = 0;
        /// <summary>
        /// Key under which AddMeasurementStates registers the state and EvmVsRUVsSymbolEnabled
        /// reads and writes it, so all three must use the same string.
        /// </summary>
        const string EvmVsRUVsSymbolStateName = "EVM v RU v Symbol";

        /// <summary>
        /// Number of resource units handled: it sizes the flag array, bounds both fetch loops and
        /// matches the 74 RUnEnable properties.
        /// </summary>
        private const int ruNum = 74;
        /// <summary>
        /// Starts all false; index i belongs to RU number i+1, so RU1Enable is index 0 and
        /// RU74Enable is index 73.
        /// </summary>
        private bool[] ruEnable = new bool[ruNum];
        /// <summary>
        /// Cached value of the select-all toggle; only AllRUEnable and AllRUEnableChange update it,
        /// and it does not change when individual RU flags change.
        /// </summary>
        private bool allRuEnable;

        /// <summary>
        /// Sized ruNum+1 = 75; the read loops fill indices 0 to 73 with RU numbers 1 to 74. Not
        /// serialized, so results have to be fetched again after a restore.
        /// </summary>
        [NonSerialized]
        WlanOfdmEvmVsSymbolRUResult[] evmVsRUVsSymbolResult = new WlanOfdmEvmVsSymbolRUResult[ruNum+1];
        #endregion Private Data Members

        #region Constructors
        /// <summary>
        /// Registers the measurement state even without a driver or segment, so
        /// EvmVsRUVsSymbolEnabled works on an instance built this way.
        /// </summary>
        internal WlanOfdmEvmVsRUVsSymbolMeasurement()
        {
            ResetSettingsChangedFlags();

            SetDefaultValues();
            AddMeasurementStates();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, run after the base constructor has taken
        /// the driver and segment.
        /// </summary>
        internal WlanOfdmEvmVsRUVsSymbolMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            ResetSettingsChangedFlags();

            SetDefaultValues();
            AddMeasurementStates();
        }
        #endregion Constructors

        #region Public Properties

        [DoNotDisplay]
        public bool EvmVsRUVsSymbolEnabled
        {
            // The indexer relies on the key that both constructors register through
            // AddMeasurementStates.
            get { return MeasurementStates[EvmVsRUVsSymbolStateName]; }
            set { MeasurementStates[EvmVsRUVsSymbolStateName] = value; }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool[] RUEnable {
            get { return this.ruEnable; }
            set {
                // Replaces the whole array, and the RUnEnable properties index into whichever
                // array is current. An array shorter than 74 makes the higher properties throw
                // IndexOutOfRangeException, and the swap raises no per-RU notification.
                this.ruEnable = value;
                OnPropertyChanged(() => RUEnable);
            }
        }
        /// <summary>
        /// RU1Enable maps to index 0, which pairs with RU number 1 fetched into result index 0;
        /// each setter notifies under its own property name and leaves allRuEnable alone.
        /// </summary>
        public bool RU1Enable {
            get { return ruEnable[0]; }
            set {
                ruEnable[0] = value;
                OnPropertyChanged(() => RU1Enable);
            }
        }
        /// <summary>
        /// RU2Enable is index 1. Flags do not change what the read loops fetch, because those loops
        /// request all 74 RUs.
        /// </summary>
        public bool RU2Enable {
            get { return ruEnable[1]; }
            set {
                ruEnable[1] = value;
                OnPropertyChanged(() => RU2Enable);
            }
        }
        public bool RU3Enable {
            get { return ruEnable[2]; }
            set {
                ruEnable[2] = value;
                OnPropertyChanged(() => RU3Enable);
            }
        }
        public bool RU4Enable {
            get { return ruEnable[3]; }
            set {
                ruEnable[3] = value;
                OnPropertyChanged(() => RU4Enable);
            }
        }
        public bool RU5Enable {
            get { return ruEnable[4]; }
            set {
                ruEnable[4] = value;
                OnPropertyChanged(() => RU5Enable);
            }
        }
        /// <summary>
        /// RU6Enable is index 5; its getter reads the array directly, so it reflects a value set
        /// through RUEnable even though no notification was raised for it.
        /// </summary>
        public bool RU6Enable {
            get { return ruEnable[5]; }
            set {
                ruEnable[5] = value;
                OnPropertyChanged(() => RU6Enable);
            }
        }
        public bool RU7Enable {
            get { return ruEnable[6]; }
            set {
                ruEnable[6] = value;
                OnPropertyChanged(() => RU7Enable);
            }
        }
        public bool RU8Enable {
            get { return ruEnable[7]; }
            set {
                ruEnable[7] = value;
                OnPropertyChanged(() => RU8Enable);
            }
        }
        public bool RU9Enable {
            get { return ruEnable[8]; }
            set {
                ruEnable[8] = value;
                OnPropertyChanged(() => RU9Enable);
            }
        }
        /// <summary>
        /// RU10Enable is index 9; throughout, the slot is the property number minus one.
        /// </summary>
        public bool RU10Enable {
            get { return ruEnable[9]; }
            set {
                ruEnable[9] = value;
                OnPropertyChanged(() => RU10Enable);
            }
        }
        public bool RU11Enable {
            get { return ruEnable[10]; }
            set {
                ruEnable[10] = value;
                OnPropertyChanged(() => RU11Enable);
            }
        }
        public bool RU12Enable {
            get { return ruEnable[11]; }
            set {
                ruEnable[11] = value;
                OnPropertyChanged(() => RU12Enable);
            }
        }
        public bool RU13Enable {
            get { return ruEnable[12]; }
            set {
                ruEnable[12] = value;
                OnPropertyChanged(() => RU13Enable);
            }
        }
        public bool RU14Enable {
            get { return ruEnable[13]; }
            set {
                ruEnable[13] = value;
                OnPropertyChanged(() => RU14Enable);
            }
        }
        public bool RU15Enable {
            get { return ruEnable[14]; }
            set {
                ruEnable[14] = value;
                OnPropertyChanged(() => RU15Enable);
            }
        }
        public bool RU16Enable {
            get { return ruEnable[15]; }
            set {
                ruEnable[15] = value;
                OnPropertyChanged(() => RU16Enable);
            }
        }
        public bool RU17Enable {
            get { return ruEnable[16]; }
            set {
                ruEnable[16] = value;
                OnPropertyChanged(() => RU17Enable);
            }
        }
        public bool RU18Enable {
            get { return ruEnable[17]; }
            set {
                ruEnable[17] = value;
                OnPropertyChanged(() => RU18Enable);
            }
        }
        public bool RU19Enable {
            get { return ruEnable[18]; }
            set {
                ruEnable[18] = value;
                OnPropertyChanged(() => RU19Enable);
            }
        }
        /// <summary>
        /// RU20Enable writes index 19; the value stays in ruEnable until the array is replaced
        /// through RUEnable.
        /// </summary>
        public bool RU20Enable {
            get { return ruEnable[19]; }
            set {
                ruEnable[19] = value;
                OnPropertyChanged(() => RU20Enable);
            }
        }
        public bool RU21Enable {
            get { return ruEnable[20]; }
            set {
                ruEnable[20] = value;
                OnPropertyChanged(() => RU21Enable);
            }
        }
        public bool RU22Enable {
            get { return ruEnable[21]; }
            set {
                ruEnable[21] = value;
                OnPropertyChanged(() => RU22Enable);
            }
        }
        public bool RU23Enable {
            get { return ruEnable[22]; }
            set {
                ruEnable[22] = value;
                OnPropertyChanged(() => RU23Enable);
            }
        }
        public bool RU24Enable {
            get { return ruEnable[23]; }
            set {
                ruEnable[23] = value;
                OnPropertyChanged(() => RU24Enable);
            }
        }
        public bool RU25Enable {
            get { return ruEnable[24]; }
            set {
                ruEnable[24] = value;
                OnPropertyChanged(() => RU25Enable);
            }
        }
        public bool RU26Enable {
            get { return ruEnable[25]; }
            set {
                ruEnable[25] = value;
                OnPropertyChanged(() => RU26Enable);
            }
        }
        public bool RU27Enable {
            get { return ruEnable[26]; }
            set {
                ruEnable[26] = value;
                OnPropertyChanged(() => RU27Enable);
            }
        }
        public bool RU28Enable {
            get { return ruEnable[27]; }
            set {
                ruEnable[27] = value;
                OnPropertyChanged(() => RU28Enable);
            }
        }
        public bool RU29Enable {
            get { return ruEnable[28]; }
            set {
                ruEnable[28] = value;
                OnPropertyChanged(() => RU29Enable);
            }
        }
        /// <summary>
        /// RU30Enable is index 29. Writing the same value again still raises a notification,
        /// because there is no equality check.
        /// </summary>
        public bool RU30Enable {
            get { return ruEnable[29]; }
            set {
                ruEnable[29] = value;
                OnPropertyChanged(() => RU30Enable);
            }
        }
        public bool RU31Enable {
            get { return ruEnable[30]; }
            set {
                ruEnable[30] = value;
                OnPropertyChanged(() => RU31Enable);
            }
        }
        public bool RU32Enable {
            get { return ruEnable[31]; }
            set {
                ruEnable[31] = value;
                OnPropertyChanged(() => RU32Enable);
            }
        }
        public bool RU33Enable {
            get { return ruEnable[32]; }
            set {
                ruEnable[32] = value;
                OnPropertyChanged(() => RU33Enable);
            }
        }
        public bool RU34Enable {
            get { return ruEnable[33]; }
            set {
                ruEnable[33] = value;
                OnPropertyChanged(() => RU34Enable);
            }
        }
        public bool RU35Enable {
            get { return ruEnable[34]; }
            set {
                ruEnable[34] = value;
                OnPropertyChanged(() => RU35Enable);
            }
        }
        public bool RU36Enable {
            get { return ruEnable[35]; }
            set {
                ruEnable[35] = value;
                OnPropertyChanged(() => RU36Enable);
            }
        }
        public bool RU37Enable {
            get { return ruEnable[36]; }
            set {
                ruEnable[36] = value;
                OnPropertyChanged(() => RU37Enable);
            }
        }
        public bool RU38Enable {
            get { return ruEnable[37]; }
            set {
                ruEnable[37] = value;
                OnPropertyChanged(() => RU38Enable);
            }
        }
        public bool RU39Enable {
            get { return ruEnable[38]; }
            set {
                ruEnable[38] = value;
                OnPropertyChanged(() => RU39Enable);
            }
        }
        /// <summary>
        /// RU40Enable is index 39; a single-slot write notifies only RU40Enable listeners, not
        /// RUEnable listeners.
        /// </summary>
        public bool RU40Enable {
            get { return ruEnable[39]; }
            set {
                ruEnable[39] = value;
                OnPropertyChanged(() => RU40Enable);
            }
        }
        public bool RU41Enable {
            get { return ruEnable[40]; }
            set {
                ruEnable[40] = value;
                OnPropertyChanged(() => RU41Enable);
            }
        }
        public bool RU42Enable {
            get { return ruEnable[41]; }
            set {
                ruEnable[41] = value;
                OnPropertyChanged(() => RU42Enable);
            }
        }
        public bool RU43Enable {
            get { return ruEnable[42]; }
            set {
                ruEnable[42] = value;
                OnPropertyChanged(() => RU43Enable);
            }
        }
        public bool RU44Enable {
            get { return ruEnable[43]; }
            set {
                ruEnable[43] = value;
                OnPropertyChanged(() => RU44Enable);
            }
        }
        public bool RU45Enable {
            get { return ruEnable[44]; }
            set {
                ruEnable[44] = value;
                OnPropertyChanged(() => RU45Enable);
            }
        }
        public bool RU46Enable {
            get { return ruEnable[45]; }
            set {
                ruEnable[45] = value;
                OnPropertyChanged(() => RU46Enable);
            }
        }
        public bool RU47Enable {
            get { return ruEnable[46]; }
            set {
                ruEnable[46] = value;
                OnPropertyChanged(() => RU47Enable);
            }
        }
        public bool RU48Enable {
            get { return ruEnable[47]; }
            set {
                ruEnable[47] = value;
                OnPropertyChanged(() => RU48Enable);
            }
        }
        public bool RU49Enable {
            get { return ruEnable[48]; }
            set {
                ruEnable[48] = value;
                OnPropertyChanged(() => RU49Enable);
            }
        }
        /// <summary>
        /// RU50Enable is index 49. After AllRUEnable is set, it returns that value unless a later
        /// single write changed it.
        /// </summary>
        public bool RU50Enable {
            get { return ruEnable[49]; }
            set {
                ruEnable[49] = value;
                OnPropertyChanged(() => RU50Enable);
            }
        }
        public bool RU51Enable {
            get { return ruEnable[50]; }
            set {
                ruEnable[50] = value;
                OnPropertyChanged(() => RU51Enable);
            }
        }
        public bool RU52Enable {
            get { return ruEnable[51]; }
            set {
                ruEnable[51] = value;
                OnPropertyChanged(() => RU52Enable);
            }
        }
        public bool RU53Enable {
            get { return ruEnable[52]; }
            set {
                ruEnable[52] = value;
                OnPropertyChanged(() => RU53Enable);
            }
        }
        public bool RU54Enable {
            get { return ruEnable[53]; }
            set {
                ruEnable[53] = value;
                OnPropertyChanged(() => RU54Enable);
            }
        }
        public bool RU55Enable {
            get { return ruEnable[54]; }
            set {
                ruEnable[54] = value;
                OnPropertyChanged(() => RU55Enable);
            }
        }
        public bool RU56Enable {
            get { return ruEnable[55]; }
            set {
                ruEnable[55] = value;
                OnPropertyChanged(() => RU56Enable);
            }
        }
        public bool RU57Enable {
            get { return ruEnable[56]; }
            set {
                ruEnable[56] = value;
                OnPropertyChanged(() => RU57Enable);
            }
        }
        public bool RU58Enable {
            get { return ruEnable[57]; }
            set {
                ruEnable[57] = value;
                OnPropertyChanged(() => RU58Enable);
            }
        }
        public bool RU59Enable {
            get { return ruEnable[58]; }
            set {
                ruEnable[58] = value;
                OnPropertyChanged(() => RU59Enable);
            }
        }
        /// <summary>
        /// RU60Enable is index 59; its result comes from fetch RU number 60 and is stored at
        /// EvmVsRUVsSymbolResult[59].
        /// </summary>
        public bool RU60Enable {
            get { return ruEnable[59]; }
            set {
                ruEnable[59] = value;
                OnPropertyChanged(() => RU60Enable);
            }
        }
        public bool RU61Enable {
            get { return ruEnable[60]; }
            set {
                ruEnable[60] = value;
                OnPropertyChanged(() => RU61Enable);
            }
        }
        public bool RU62Enable {
            get { return ruEnable[61]; }
            set {
                ruEnable[61] = value;
                OnPropertyChanged(() => RU62Enable);
            }
        }
        public bool RU63Enable {
            get { return ruEnable[62]; }
            set {
                ruEnable[62] = value;
                OnPropertyChanged(() => RU63Enable);
            }
        }
        public bool RU64Enable {
            get { return ruEnable[63]; }
            set {
                ruEnable[63] = value;
                OnPropertyChanged(() => RU64Enable);
            }
        }
        public bool RU65Enable {
            get { return ruEnable[64]; }
            set {
                ruEnable[64] = value;
                OnPropertyChanged(() => RU65Enable);
            }
        }
        public bool RU66Enable {
            get { return ruEnable[65]; }
            set {
                ruEnable[65] = value;
                OnPropertyChanged(() => RU66Enable);
            }
        }
        public bool RU67Enable {
            get { return ruEnable[66]; }
            set {
                ruEnable[66] = value;
                OnPropertyChanged(() => RU67Enable);
            }
        }
        public bool RU68Enable {
            get { return ruEnable[67]; }
            set {
                ruEnable[67] = value;
                OnPropertyChanged(() => RU68Enable);
            }
        }
        public bool RU69Enable {
            get { return ruEnable[68]; }
            set {
                ruEnable[68] = value;
                OnPropertyChanged(() => RU69Enable);
            }
        }
        public bool RU70Enable {
            get { return ruEnable[69]; }
            set {
                ruEnable[69] = value;
                OnPropertyChanged(() => RU70Enable);
            }
        }
        public bool RU71Enable {
            get { return ruEnable[70]; }
            set {
                ruEnable[70] = value;
                OnPropertyChanged(() => RU71Enable);
            }
        }
        public bool RU72Enable {
            get { return ruEnable[71]; }
            set {
                ruEnable[71] = value;
                OnPropertyChanged(() => RU72Enable);
            }
        }
        public bool RU73Enable {
            get { return ruEnable[72]; }
            set {
                ruEnable[72] = value;
                OnPropertyChanged(() => RU73Enable);
            }
        }
        /// <summary>
        /// RU74Enable is the last flag, at index 73 = ruNum - 1. Adding an RU needs a new property
        /// here, a larger ruNum and a line in AllRUEnable.
        /// </summary>
        public bool RU74Enable {
            get { return ruEnable[73]; }
            set {
                ruEnable[73] = value;
                OnPropertyChanged(() => RU74Enable);
            }
        }
        public bool AllRUEnable
        {
            get { return allRuEnable; }
            set {
                
                // Each flag is set through its property rather than the array, so all 74 raise
                // their own change notifications, in RU order.
                RU1Enable      = value;
                RU2Enable      = value;
                RU3Enable      = value;
                RU4Enable      = value;
                RU5Enable      = value;
                RU6Enable      = value;
                RU7Enable      = value;
                RU8Enable      = value;
                RU9Enable      = value;
                RU10Enable     = value;
                RU11Enable     = value;
                RU12Enable     = value;
                RU13Enable     = value;
                RU14Enable     = value;
                RU15Enable     = value;
                RU16Enable     = value;
                RU17Enable     = value;
                RU18Enable     = value;
                RU19Enable     = value;
                RU20Enable     = value;
                RU21Enable     = value;
                RU22Enable     = value;
                RU23Enable     = value;
                RU24Enable     = value;
                RU25Enable     = value;
                RU26Enable     = value;
                RU27Enable     = value;
                RU28Enable     = value;
                RU29Enable     = value;
                RU30Enable     = value;
                RU31Enable     = value;
                RU32Enable     = value;
                RU33Enable     = value;
                RU34Enable     = value;
                RU35Enable     = value;
                RU36Enable     = value;
                RU37Enable     = value;
                RU38Enable     = value;
                RU39Enable     = value;
                RU40Enable     = value;
                RU41Enable     = value;
                RU42Enable     = value;
                RU43Enable     = value;
                RU44Enable     = value;
                RU45Enable     = value;
                RU46Enable     = value;
                RU47Enable     = value;
                RU48Enable     = value;
                RU49Enable     = value;
                RU50Enable     = value;
                RU51Enable     = value;
                RU52Enable     = value;
                RU53Enable     = value;
                RU54Enable     = value;
                RU55Enable     = value;
                RU56Enable     = value;
                RU57Enable     = value;
                RU58Enable     = value;
                RU59Enable     = value;
                RU60Enable     = value;
                RU61Enable     = value;
                RU62Enable     = value;
                RU63Enable     = value;
                RU64Enable     = value;
                RU65Enable     = value;
                RU66Enable     = value;
                RU67Enable     = value;
                RU68Enable     = value;
                RU69Enable     = value;
                RU70Enable     = value;
                RU71Enable     = value;
                RU72Enable     = value;
                RU73Enable     = value;
                RU74Enable     = value;

                // The cached toggle is written only after all the flags, so a listener notified
                // for a single RU still reads the old toggle value.
                allRuEnable     = value;
                // The notification is raised under AllRUEnableChange, not AllRUEnable; both
                // properties read the same field.
                OnPropertyChanged(() => AllRUEnableChange);
            }
        }
        /// <summary>
        /// Direct access to the cached toggle: setting it changes no RU flag and raises no
        /// notification.
        /// </summary>
        [DoNotDisplay]
        public bool AllRUEnableChange
        {
            get { return allRuEnable; }
            set { allRuEnable = value; }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public WlanOfdmEvmVsSymbolRUResult[] EvmVsRUVsSymbolResult
        {
            get { return evmVsRUVsSymbolResult; }
            // The read loops write elements through the getter instead of this setter, which is
            // why they raise the notification themselves.
            private set
            {
                evmVsRUVsSymbolResult = value;
                OnPropertyChanged(() => EvmVsRUVsSymbolResult);
            }
        }
        #endregion

        #region Methods
        public override void ReadSummaryResults()
        {
            int segmentNumber       = Segment.SegmentNumber;
            int offsetFrameNumber   = 0;

            // ii runs from 0 to 73 and the driver is asked for RU number ii+1: ii = 0 fetches RU 1
            // into slot 0, and ii = 73 fetches RU 74 into slot 73. The loop requests every RU
            // whatever the ruEnable flags say.
            for (int ii = 0; ii < ruNum; ii++)
            {
                EvmVsRUVsSymbolResult[ii]   = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Aevm.RU.EvmVsSymbolVsRUNumeric(segmentNumber, ii + 1, offsetFrameNumber);
            }
            // One notification after the loop instead of one per element, because element writes
            // bypass the property setter.
            OnPropertyChanged(() => EvmVsRUVsSymbolResult);

        }
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;
            int offsetFrameNumber = 0;

            // Same RU loop as the summary read, with the packet index passed before the RU number
            // and offset frame 0 after it.
            for (int ii = 0; ii < ruNum; ii++)
            {                
                EvmVsRUVsSymbolResult[ii] = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Aevm.RU.EvmVsSymbolVsRUNumeric(segmentNumber, packetIndex, ii + 1, offsetFrameNumber);
            }
            OnPropertyChanged(() => EvmVsRUVsSymbolResult);
        }

        public override void ReadSettings()
        {
            // Copies Enabled as it stood on entry into the named measurement state, before the
            // base read runs.
            EvmVsRUVsSymbolEnabled = this.Enabled;

            		
            base.ReadSettings();
            // Cleared after the base read so that loading is not counted as a change.
            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        public override void ApplySettings(bool forceUpdate)
        {
        }
        #endregion Methods

        #region Private Methods
        private void ResetSettingsChangedFlags()
        {
        }

        private void SetDefaultValues()
        {
        }

        private void AddMeasurementStates()
        {
            // Registers the key that EvmVsRUVsSymbolEnabled reads and writes; both constructors
            // call this before the property can be used.
            MeasurementStates.Add(EvmVsRUVsSymbolStateName);
        }
        #endregion Private Methods
    }
}
