using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// The SRWireless quality Bluetooth EDR DEVM per symbol Measurement class
    /// </summary>
    public class BtEdrDevmPerSymbolMeasurement : SegmentMeasurement
    {
        #region Member variables declaration
        /// <summary>
        /// Fetched results are kept out of serialization; only settings are persisted.
        /// </summary>
        [NonSerialized]
        BtEdrDevmPerSymbolBinary edrDevmPerSymbol;
        #endregion Member variables declaration
        #region Constructors
        /// <summary>
        /// BtEdrDevmPerSymbolMeasurement class default constructor
        /// </summary>
        internal BtEdrDevmPerSymbolMeasurement()
        {
        }
        /// <summary>
        /// BtEdrDevmPerSymbolMeasurement class parameter constructor
        /// </summary>
        /// <param name="mt8870xSrw">Object of Mt8870xSrw</param>
        /// <param name="segment">Capture Segment</param>
        internal BtEdrDevmPerSymbolMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) : base(mt8870xSrw, segment)
        {
        }
        #endregion Constructors
        #region Properties

        /// <summary>
        /// Gets/Sets the Measurement result object of Bluetooth EDR type
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public BtEdrDevmPerSymbolBinary DevmPerSymbolResult
        {
            get { return edrDevmPerSymbol; }
            protected set
            {
                edrDevmPerSymbol = value;
                OnPropertyChanged(() => DevmPerSymbolResult);
            }
        }
        #endregion Properties
        #region Public methods

        /// <summary>
        /// Reads the summary measurement results
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segNo = Segment.SegmentNumber;
            // Summary and packet fetches share this property, so each fetch replaces whatever
            // result was read last.
            DevmPerSymbolResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.EdrDevmPerSymbol(segNo);
        }

        /// <summary>
        /// Reads the packet measurement results
        /// </summary>
        /// <param name="packetIndex">Packet Index</param>
        public override void ReadPacketResult(int packetIndex)
        {
            int segNo = Segment.SegmentNumber;
            // packetIndex goes to the instrument without a range check here.
            DevmPerSymbolResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrDevmPerSymbol(segNo, packetIndex);
        }

        /// <summary>
        /// Reads the settings
        /// </summary>
        public override void ReadSettings()
        {
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.EdrDevmPerSymbol;
            // Cleared after Enabled is assigned, so a value just read from the instrument is not
            // counted as a pending change.
            EnabledChanged = false;
        }

        /// <summary>
        /// Apply the settings
        /// </summary>
        /// <param name="forceUpdate">Force apply the settings to instrument if force update is true and ignore the modified status of settings.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // The instrument is written only when the enable state changed locally or the caller
            // forces it, which avoids redundant configuration commands.
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.EdrDevmPerSymbol = Enabled;
            }
            // Cleared on both paths, so a later call without forceUpdate writes nothing until
            // Enabled changes again.
            EnabledChanged = false;
        }
        #endregion Public methods
    }
}
