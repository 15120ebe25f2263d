/*
 * Exposes the "All RU" switch and the 74 per-RU enable switches of a WLAN OFDM
 * EVM-versus-RU-versus-symbol measurement object as bindable properties, each getter and setter
 * forwarding straight to that object, which holds all the state. The constructor subscribes to the
 * measurement's PropertyChanged event, and that handler keeps the two levels in step. When any
 * RU<n>Enable change is reported, it recomputes whether all 74 are on, stores the result in the
 * measurement's AllRUEnableChange and raises a change for AllRUEnable. When AllRUEnableChange
 * itself is reported, it raises a change for every RU<n>Enable. Dispose removes the subscription,
 * so it must be called to detach this object from a measurement that outlives it.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// View model over one measurement object that stores no switch values of its own, so two
    /// instances wrapping the same measurement always read the same values; IDataErrorInfo takes
    /// its object-level error from the measurement and reports no per-property errors.
    /// </summary>
    public class WlanOfdmEvmVsSymbolVsRUSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// The wrapped measurement, set once in the constructor and read by every property; it is
        /// shared rather than owned, so Dispose only unsubscribes from it and never disposes it.
        /// </summary>
        private WlanOfdmEvmVsRUVsSymbolMeasurement wlanOfdmEvmVsRUVsSymbolMeasurement = null;
        /// <summary>
        /// Guards Dispose(bool) so the event handler is removed on the first call only; later calls
        /// do nothing.
        /// </summary>
        private bool disposed = false;
        private bool RU1EnableIsEnabled = false;
        /// <summary>
        /// A null argument is stored and then fails at the subscription line with a
        /// NullReferenceException. The handler is attached before any property is used, so changes
        /// made through this object's setters come back through
        /// EvmSymbolRUMeasurementPropertyChanged whenever the measurement raises PropertyChanged
        /// for them.
        /// </summary>
        public WlanOfdmEvmVsSymbolVsRUSettings(WlanOfdmEvmVsRUVsSymbolMeasurement wlanOfdmEvmVsRUVsSymbolMeasurement)
        {
            this.wlanOfdmEvmVsRUVsSymbolMeasurement = wlanOfdmEvmVsRUVsSymbolMeasurement;
            // From here until Dispose runs, the measurement's event list holds a reference to this
            // instance, which keeps it reachable for as long as the measurement is.
            this.wlanOfdmEvmVsRUVsSymbolMeasurement.PropertyChanged += EvmSymbolRUMeasurementPropertyChanged;
        }
        private const int ruNum = 74;
        private static DispatcherOperationCallback fr;

        #region Configure
        /// <summary>
        /// Pass-through to the measurement's AllRUEnable. Its change notification is raised by the
        /// handler after each reported RU&lt;n&gt;Enable change, once AllRUEnableChange has been
        /// recomputed, so bindings re-read it when individual RUs are toggled.
        /// </summary>
        [ReNaming(DisplayedText = "All RU")]
        public bool AllRUEnable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.AllRUEnable; }
            // Writing here goes only to the measurement; this class does not set the 74 RU
            // switches itself and refreshes them only if the measurement then reports a property
            // named "AllRUEnableChange".
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.AllRUEnable = value; }
        }
        /// <summary>
        /// Each RU&lt;n&gt;Enable below, n from 1 to 74, follows the same pattern: a pass-through
        /// to the measurement property of the same name with ReNaming text "RU #n". The handler
        /// relies on this naming: its StartsWith("RU") and EndsWith("Enable") test matches these
        /// names, while "AllRUEnable" fails the prefix test and so does not trigger the all-on
        /// recomputation.
        /// </summary>
        [ReNaming(DisplayedText = "RU #1")]
        public bool RU1Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU1Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU1Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #2")]
        public bool RU2Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU2Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU2Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #3")]
        public bool RU3Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU3Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU3Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #4")]
        public bool RU4Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU4Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU4Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #5")]
        public bool RU5Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU5Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU5Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #6")]
        public bool RU6Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU6Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU6Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #7")]
        public bool RU7Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU7Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU7Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #8")]
        public bool RU8Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU8Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU8Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #9")]
        public bool RU9Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU9Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU9Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #10")]
        public bool RU10Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU10Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU10Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #11")]
        public bool RU11Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU11Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU11Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #12")]
        public bool RU12Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU12Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU12Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #13")]
        public bool RU13Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU13Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU13Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #14")]
        public bool RU14Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU14Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU14Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #15")]
        public bool RU15Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU15Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU15Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #16")]
        public bool RU16Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU16Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU16Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #17")]
        public bool RU17Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU17Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU17Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #18")]
        public bool RU18Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU18Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU18Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #19")]
        public bool RU19Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU19Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU19Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #20")]
        public bool RU20Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU20Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU20Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #21")]
        public bool RU21Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU21Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU21Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #22")]
        public bool RU22Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU22Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU22Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #23")]
        public bool RU23Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU23Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU23Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #24")]
        public bool RU24Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU24Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU24Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #25")]
        public bool RU25Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU25Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU25Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #26")]
        public bool RU26Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU26Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU26Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #27")]
        public bool RU27Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU27Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU27Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #28")]
        public bool RU28Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU28Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU28Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #29")]
        public bool RU29Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU29Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU29Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #30")]
        public bool RU30Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU30Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU30Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #31")]
        public bool RU31Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU31Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU31Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #32")]
        public bool RU32Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU32Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU32Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #33")]
        public bool RU33Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU33Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU33Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #34")]
        public bool RU34Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU34Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU34Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #35")]
        public bool RU35Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU35Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU35Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #36")]
        public bool RU36Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU36Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU36Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #37")]
        public bool RU37Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU37Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU37Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #38")]
        public bool RU38Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU38Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU38Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #39")]
        public bool RU39Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU39Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU39Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #40")]
        public bool RU40Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU40Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU40Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #41")]
        public bool RU41Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU41Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU41Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #42")]
        public bool RU42Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU42Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU42Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #43")]
        public bool RU43Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU43Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU43Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #44")]
        public bool RU44Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU44Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU44Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #45")]
        public bool RU45Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU45Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU45Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #46")]
        public bool RU46Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU46Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU46Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #47")]
        public bool RU47Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU47Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU47Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #48")]
        public bool RU48Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU48Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU48Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #49")]
        public bool RU49Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU49Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU49Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #50")]
        public bool RU50Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU50Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU50Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #51")]
        public bool RU51Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU51Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU51Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #52")]
        public bool RU52Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU52Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU52Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #53")]
        public bool RU53Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU53Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU53Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #54")]
        public bool RU54Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU54Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU54Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #55")]
        public bool RU55Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU55Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU55Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #56")]
        public bool RU56Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU56Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU56Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #57")]
        public bool RU57Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU57Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU57Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #58")]
        public bool RU58Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU58Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU58Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #59")]
        public bool RU59Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU59Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU59Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #60")]
        public bool RU60Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU60Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU60Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #61")]
        public bool RU61Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU61Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU61Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #62")]
        public bool RU62Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU62Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU62Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #63")]
        public bool RU63Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU63Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU63Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #64")]
        public bool RU64Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU64Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU64Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #65")]
        public bool RU65Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU65Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU65Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #66")]
        public bool RU66Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU66Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU66Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #67")]
        public bool RU67Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU67Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU67Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #68")]
        public bool RU68Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU68Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU68Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #69")]
        public bool RU69Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU69Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU69Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #70")]
        public bool RU70Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU70Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU70Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #71")]
        public bool RU71Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU71Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU71Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #72")]
        public bool RU72Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU72Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU72Enable = value; }
        }
        [ReNaming(DisplayedText = "RU #73")]
        public bool RU73Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU73Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU73Enable = value; }
        }
        /// <summary>
        /// Last of the 74 switches. Adding another RU takes a property here, a term in the all-on
        /// condition and a notification in the AllRUEnableChange branch; without all three, the
        /// all-RU state and the individual switches would fall out of step.
        /// </summary>
        [ReNaming(DisplayedText = "RU #74")]
        public bool RU74Enable
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.RU74Enable; }
            set { wlanOfdmEvmVsRUVsSymbolMeasurement.RU74Enable = value; }
        }

        #endregion

        /// <summary>
        /// The object-level IDataErrorInfo error comes entirely from the measurement, so any
        /// validation that produces it lives there and not in this class.
        /// </summary>
        [DoNotDisplay]
        public string Error
        {
            get { return wlanOfdmEvmVsRUVsSymbolMeasurement.Error; }
        }
        /// <summary>
        /// Every property name, known or unknown, yields an empty string, which IDataErrorInfo
        /// treats as no error for that property.
        /// </summary>
        [DoNotDisplay]
        public string this[string propertyName] { get { return string.Empty; } }

        #region IDisposable Members
        /// <summary>
        /// Runs the cleanup through Dispose(true), then tells the garbage collector not to run a
        /// finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The cleanup is the same whether disposing is true or false: the handler is detached on
        /// the first call only, guarded by disposed. An override should call this base method so
        /// that the handler still gets removed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Detaching lets this object be collected while the measurement stays alive and
                // stops further notifications from reaching a disposed instance.
                wlanOfdmEvmVsRUVsSymbolMeasurement.PropertyChanged -= EvmSymbolRUMeasurementPropertyChanged;
                disposed = true;
            }
        }
        #endregion

        #region private method
        private void DoEvents()
        {
            var frame = new DispatcherFrame();
            var callback = new DispatcherOperationCallback(obj =>
            {
                ((DispatcherFrame)obj).Continue = false;
                return null;
            });
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, callback, frame);
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Runs synchronously on whichever thread the measurement raises PropertyChanged. The two
        /// checks are separate ifs, but a name can match at most one of them, because
        /// "AllRUEnableChange" does not start with "RU". A null PropertyName throws at the
        /// StartsWith call.
        /// </summary>
        private void EvmSymbolRUMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Example: "RU12Enable" passes both tests and enters this branch; "AllRUEnable" fails
            // StartsWith and "AllRUEnableChange" fails both tests, so neither one re-enters this
            // recomputation.
            if (e.PropertyName.StartsWith("RU")
                && e.PropertyName.EndsWith("Enable"))
            {
                // The && chain stops at the first switch that is off, so with RU3 off only RU1 to
                // RU3 are read. The condition is true only when all 74 getters return true, and
                // each getter reads the measurement's current value.
                if (RU1Enable && RU2Enable && RU3Enable && RU4Enable && RU5Enable && RU6Enable && RU7Enable && RU8Enable && RU9Enable && RU10Enable && RU11Enable && RU12Enable && RU13Enable && RU14Enable && RU15Enable && RU16Enable && RU17Enable && RU18Enable && RU19Enable && RU20Enable && RU21Enable && RU22Enable && RU23Enable && RU24Enable && RU25Enable && RU26Enable && RU27Enable && RU28Enable && RU29Enable && RU30Enable && RU31Enable && RU32Enable && RU33Enable && RU34Enable && RU35Enable && RU36Enable && RU37Enable && RU38Enable && RU39Enable && RU40Enable && RU41Enable && RU42Enable && RU43Enable && RU44Enable && RU45Enable && RU46Enable && RU47Enable && RU48Enable && RU49Enable && RU50Enable && RU51Enable && RU52Enable && RU53Enable && RU54Enable && RU55Enable && RU56Enable && RU57Enable && RU58Enable && RU59Enable && RU60Enable && RU61Enable && RU62Enable && RU63Enable && RU64Enable && RU65Enable && RU66Enable && RU67Enable && RU68Enable && RU69Enable && RU70Enable && RU71Enable && RU72Enable && RU73Enable && RU74Enable)
                {
                    // Example: turning on RU74 while RU1 to RU73 are already on makes the chain
                    // true and sets AllRUEnableChange to true.
                    wlanOfdmEvmVsRUVsSymbolMeasurement.AllRUEnableChange = true;
                }
                else
                {
                    // Any single switch that is off, for example RU40 cleared with the rest on,
                    // sets this to false. The value is written on every reported RU change, even
                    // when it is unchanged.
                    wlanOfdmEvmVsRUVsSymbolMeasurement.AllRUEnableChange = false;
                }
                // Raised after AllRUEnableChange is written, so a binding that re-reads
                // AllRUEnable sees the measurement as it is after that write. This notification
                // goes out for every RU change, whether or not the all-on result flipped.
                OnPropertyChanged(() => AllRUEnable);
            }
            // When the measurement reports a property named "AllRUEnableChange", this branch does
            // not inspect the new value. It refreshes all 74 RU bindings, so they re-read whatever
            // the measurement now holds.
            if (e.PropertyName == "AllRUEnableChange")
            {
                // One notification per switch, RU1 through RU74 in order; a switch left out of
                // this list would not be re-read by bindings that listen for its change after an
                // all-RU update.
                OnPropertyChanged(() => RU1Enable);
                OnPropertyChanged(() => RU2Enable);
                OnPropertyChanged(() => RU3Enable);
                OnPropertyChanged(() => RU4Enable);
                OnPropertyChanged(() => RU5Enable);
                OnPropertyChanged(() => RU6Enable);
                OnPropertyChanged(() => RU7Enable);
                OnPropertyChanged(() => RU8Enable);
                OnPropertyChanged(() => RU9Enable);
                OnPropertyChanged(() => RU10Enable);
                OnPropertyChanged(() => RU11Enable);
                OnPropertyChanged(() => RU12Enable);
                OnPropertyChanged(() => RU13Enable);
                OnPropertyChanged(() => RU14Enable);
                OnPropertyChanged(() => RU15Enable);
                OnPropertyChanged(() => RU16Enable);
                OnPropertyChanged(() => RU17Enable);
                OnPropertyChanged(() => RU18Enable);
                OnPropertyChanged(() => RU19Enable);
                OnPropertyChanged(() => RU20Enable);
                OnPropertyChanged(() => RU21Enable);
                OnPropertyChanged(() => RU22Enable);
                OnPropertyChanged(() => RU23Enable);
                OnPropertyChanged(() => RU24Enable);
                OnPropertyChanged(() => RU25Enable);
                OnPropertyChanged(() => RU26Enable);
                OnPropertyChanged(() => RU27Enable);
                OnPropertyChanged(() => RU28Enable);
                OnPropertyChanged(() => RU29Enable);
                OnPropertyChanged(() => RU30Enable);
                OnPropertyChanged(() => RU31Enable);
                OnPropertyChanged(() => RU32Enable);
                OnPropertyChanged(() => RU33Enable);
                OnPropertyChanged(() => RU34Enable);
                OnPropertyChanged(() => RU35Enable);
                OnPropertyChanged(() => RU36Enable);
                OnPropertyChanged(() => RU37Enable);
                OnPropertyChanged(() => RU38Enable);
                OnPropertyChanged(() => RU39Enable);
                OnPropertyChanged(() => RU40Enable);
                OnPropertyChanged(() => RU41Enable);
                OnPropertyChanged(() => RU42Enable);
                OnPropertyChanged(() => RU43Enable);
                OnPropertyChanged(() => RU44Enable);
                OnPropertyChanged(() => RU45Enable);
                OnPropertyChanged(() => RU46Enable);
                OnPropertyChanged(() => RU47Enable);
                OnPropertyChanged(() => RU48Enable);
                OnPropertyChanged(() => RU49Enable);
                OnPropertyChanged(() => RU50Enable);
                OnPropertyChanged(() => RU51Enable);
                OnPropertyChanged(() => RU52Enable);
                OnPropertyChanged(() => RU53Enable);
                OnPropertyChanged(() => RU54Enable);
                OnPropertyChanged(() => RU55Enable);
                OnPropertyChanged(() => RU56Enable);
                OnPropertyChanged(() => RU57Enable);
                OnPropertyChanged(() => RU58Enable);
                OnPropertyChanged(() => RU59Enable);
                OnPropertyChanged(() => RU60Enable);
                OnPropertyChanged(() => RU61Enable);
                OnPropertyChanged(() => RU62Enable);
                OnPropertyChanged(() => RU63Enable);
                OnPropertyChanged(() => RU64Enable);
                OnPropertyChanged(() => RU65Enable);
                OnPropertyChanged(() => RU66Enable);
                OnPropertyChanged(() => RU67Enable);
                OnPropertyChanged(() => RU68Enable);
                OnPropertyChanged(() => RU69Enable);
                OnPropertyChanged(() => RU70Enable);
                OnPropertyChanged(() => RU71Enable);
                OnPropertyChanged(() => RU72Enable);
                OnPropertyChanged(() => RU73Enable);
                // Last notification; this list must stay in step with the 74 properties and with
                // the all-on condition above.
                OnPropertyChanged(() => RU74Enable);
            }
        }
        #endregion
    }
}
