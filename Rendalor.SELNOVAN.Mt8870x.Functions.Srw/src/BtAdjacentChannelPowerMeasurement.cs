/*
 * Measures Bluetooth adjacent channel power for one capture segment and keeps its two upper power
 * limits in step with the instrument configuration. Settings and results travel through the
 * Mt8870xSrw Config and Fetch trees, always keyed by the segment's SegmentNumber. ReadSettings
 * caches the instrument's limits object and the enabled flag. ApplySettings writes back the
 * enabled flag and, if any limit value changed, the limits object. The two MeasurementLimit
 * entries read and write that cached object through lambdas, so it must be loaded before their
 * values are used.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
#pragma warning disable 1591
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtAdjacentChannelPowerMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Holds the most recent summary or per-packet result fetched for this segment; it stays
        /// null until one of the read methods runs.
        /// </summary>
        [NonSerialized]
        private Rendalor.SELNOVAN.SRWireless.Common.BtAdjacentChannelPowerResult btAdjacentChannelPowerResult;
        /// <summary>
        /// Shared backing store for both limits: the getter and setter lambdas in InitializeLimits
        /// read and change its Channel2 and Channel345 members directly.
        /// </summary>
        [NonSerialized]
        private Rendalor.SELNOVAN.SRWireless.Common.BtAdjacentChannelPowerLimits btAdjacentChannelPowerLimits;
        
        /// <summary>
        /// Common enumeration indices used to manipulate the 
        /// MeasurementLimits collection in this class
        /// </summary>
        enum ixAcpLimits
        {
            /// <summary>
            /// These indices must match the order of the AddLimit calls in CreateLimits, with 0 for
            /// channel ±2 and 1 for channels ±3, 4, 5; reordering either one misroutes the limit
            /// properties.
            /// </summary>
            ixAcpChannel2Limit = 0,
            ixAcpChannel345Limit
        };

        internal BtAdjacentChannelPowerMeasurement()
        {
        }

        /// <summary>
        /// Builds and binds the limits at once, so the two limit properties are usable right after
        /// construction.
        /// </summary>
        internal BtAdjacentChannelPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            CreateLimits();
            InitializeLimits();
        }

        /// <summary>
        /// CreateLimits adds entries only when the collection is empty, so limits restored by
        /// deserialization are kept and then rebound to the current limits object.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            // If deserializing the limits may already exist 
            // need to create them if they do not exist
            CreateLimits();
            InitializeLimits();
        }

        [XmlIgnore, DoNotDisplay]
        public Rendalor.SELNOVAN.SRWireless.Common.BtAdjacentChannelPowerResult BtAdjacentChannelPowerResult
        {
            get
            {
                return btAdjacentChannelPowerResult;
            }

            private set
            {    
             btAdjacentChannelPowerResult = value;
            // Raises change notification on every assignment, so each fetch refreshes bound views
            // even when the value is unchanged.
            OnPropertyChanged(()=> BtAdjacentChannelPowerResult);
        }
        }

        [DoNotDisplay]
        public MeasurementLimit PowerChannel2UpperLimit
        {
            get
            {
                return MeasurementLimits[(int)ixAcpLimits.ixAcpChannel2Limit];
            }
        }

        [DoNotDisplay]
        public MeasurementLimit PowerChannel345UpperLimit
        {
            get
            {
                return MeasurementLimits[(int)ixAcpLimits.ixAcpChannel345Limit];
            }
        }


        public override void ReadSummaryResults()
        {
            // The segment number picks which capture segment's results the instrument returns.
            int i = Segment.SegmentNumber;
            BtAdjacentChannelPowerResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.AdjacentChannelPower(i);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int i = Segment.SegmentNumber;
            // Fetches the result for one packet, given by packetIndex, within the same segment
            // rather than the summary over all packets.
            BtAdjacentChannelPowerResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.AdjacentChannelPower(i, packetIndex);
        }

        public override void ReadSettings()
        {

            // Caches the instrument's limits object so the limit lambdas work on current
            // instrument values.
            btAdjacentChannelPowerLimits = Mt8870xSrw.Config.SRWireless.Bt.AdjacentChannelPower.Limits;

            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.AdjacentChannelPower;

            base.ReadSettings();

            // Clears the flag so a following ApplySettings does not push Enabled back unless it is
            // changed again or the update is forced.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // Loads the limits object when ApplySettings runs before any ReadSettings, so the
            // write below never sends null.
            if (null == btAdjacentChannelPowerLimits)
                btAdjacentChannelPowerLimits = Mt8870xSrw.Config.SRWireless.Bt.AdjacentChannelPower.Limits;
            
            // The change state is taken before base.ApplySettings runs, and that captured value
            // alone decides the limits write further down.
            bool anyLimitValueChanged = LimitsValueChanged();
           
            // The enabled selection goes to the instrument only when it changed or the caller
            // forces it.
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.AdjacentChannelPower = Enabled;
            }
            base.ApplySettings(forceUpdate);
            if (anyLimitValueChanged)
            {
                // The whole limits object is written back as one unit, carrying the values the
                // limit setters changed in place.
                Mt8870xSrw.Config.SRWireless.Bt.AdjacentChannelPower.Limits = btAdjacentChannelPowerLimits;
            }

            EnabledChanged = false;
        }

        void GateConfigurationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Relays the incoming property name unchanged as this object's own change
            // notification.
            OnPropertyChanged(e.PropertyName);
        }

        void CreateLimits()
        {
            // The empty-collection check stops duplicate entries when this runs after a
            // constructor or deserialization has already added them.
            if (MeasurementLimits.Count == 0)
            {
                AddLimit(new MeasurementLimit("Channel +/- 2 Power Upper Limit", "dBm"));
                AddLimit(new MeasurementLimit("Channel +/- 3, 4, 5 Power Upper Limit", "dBm"));
            }
        }

        void InitializeLimits()
        {   
            // The lambdas read btAdjacentChannelPowerLimits only when called, not when bound, so a
            // null object here is harmless until a limit value is read or set; the two entries
            // differ only in their last argument, -20 versus -40.
            MeasurementLimits[(int)ixAcpLimits.ixAcpChannel2Limit].Initialize(1,
                                    () => btAdjacentChannelPowerLimits.Channel2,
                                    x => btAdjacentChannelPowerLimits.Channel2 = x,
                                   1, 20, -100, -20);
            MeasurementLimits[(int)ixAcpLimits.ixAcpChannel345Limit].Initialize(1,
                                    () =>  btAdjacentChannelPowerLimits.Channel345,
                                    x => btAdjacentChannelPowerLimits.Channel345 = x,
                                    1, 20, -100, -40);   
        }

        /// <summary>
        /// Stops at the first limit whose ValueChanged is set; an empty collection returns false.
        /// </summary>
        private bool LimitsValueChanged()
        {
            bool changed = false;
            for (int i = 0; i < MeasurementLimits.Count; i++)
            {
                if (MeasurementLimits[i].ValueChanged)
                {
                    changed = true;
                    break;
                }
            }
            return changed;
        }

    }
}
