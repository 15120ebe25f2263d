 /*
  * Handles the combined WLAN OFDM EVM measurement for one capture segment. ReadSettings loads the
  * enable flag from the instrument configuration. ApplySettings writes it back when it has changed
  * or when forced. The summary and per-packet reads both fetch numeric results into
  * CombinedEvmResult, and whichever read ran last supplies the value.
  */
 using System;
 using System.Xml.Serialization;

 using Rendalor.SELNOVAN.CombiView.UI;
 using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
 using Rendalor.SELNOVAN.SRWireless.Common;

 namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
 {
     public class WlanOfdmCombinedEvmMeasurement : SegmentMeasurement
     {
         /// <summary>
         /// Kept out of binary serialization, and the property is XmlIgnore, so fetched results are
         /// never persisted with the measurement.
         /// </summary>
         [NonSerialized] private WlanOfdmEvmCombinedResult evmCombinedResult;

         internal WlanOfdmCombinedEvmMeasurement()
             : base()
         {
         }

         internal WlanOfdmCombinedEvmMeasurement( Mt8870xSrw mt8870xSrw, CaptureSegment segment )
             : base( mt8870xSrw, segment )
         {
         }

         [DoNotDisplay]
         [XmlIgnore]
         public WlanOfdmEvmCombinedResult CombinedEvmResult
         {
             get
             {
                 return evmCombinedResult;
             }
             private set
             {
                 evmCombinedResult = value;
                 OnPropertyChanged( () => CombinedEvmResult );
             }
         }

         [XmlIgnore]
         [DoNotDisplay]
         public override string Error
         {
             get
             {
                 // No object-level error is reported; per-property errors come only from the base
                 // indexer.
                 return string.Empty;
             }
         }

         [DoNotDisplay]
         [XmlIgnore]
         public override string this[string propertyName]
         {
             get
             {
                 return base[propertyName];
             }
         }

         public override void ReadSummaryResults()
         {
             int segment = this.Segment.SegmentNumber;
             // Overwrites any earlier per-packet result with the summary for this segment number.
             this.CombinedEvmResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.EvmCombinedNumeric( segment );
         }

         public override void ReadPacketResult( int packetIndex )
         {
             int segment = this.Segment.SegmentNumber;
             // The packet index is passed unchanged to the driver together with the segment
             // number.
             this.CombinedEvmResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmCombinedNumeric( segment, packetIndex );
         }

         public override void ReadSettings()
         {
             this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Wlan.EvmCombined;
             // Cleared so the value just loaded is not later treated as a pending edit.
             this.EnabledChanged = false;
         }

         public override void ApplySettings( bool forceUpdate )
         {
             // With forceUpdate the flag is written even when unchanged.
             if( this.EnabledChanged || forceUpdate )
             {
                 this.Mt8870xSrw.Config.SRWireless.Select.Wlan.EvmCombined = this.Enabled;
             }
             this.EnabledChanged = false;
         }
     }
 }
