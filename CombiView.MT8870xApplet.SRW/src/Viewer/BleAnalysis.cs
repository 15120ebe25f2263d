/*
 * Presents a BleSegment capture for analysis, tied to that segment type through the Mapping
 * attribute. The constructor wraps the segment in BleSegmentSettings and calls
 * AoDTxPowerStabilityCheck_And_Add on it. It then adds three measurement groups for output power,
 * frequency and modulation, and spectral results, each built from measurements looked up by name
 * on the segment. The output power group gets the AoD Tx power stability measurement only when
 * WlanSTATSRWVERS.OptionCheckTB_160MHz() returns at least 20060. Otherwise it gets null.
 * Properties expose the test port, with change notification, and the settings objects, and Dispose
 * releases the wrapped settings once.
 */
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(BleSegment))]
    public class BleAnalysis : BaseSegmentAnalysis
    {
        #region fields
        private BleSegmentSettings bleSegmentSettings;
        private bool disposed;
        #endregion

        #region constructors
        public BleAnalysis(BleSegment bleSegment)
            : base("Bluetooth Low Energy", bleSegment)
        {
            bleSegmentSettings = new BleSegmentSettings(bleSegment);
            // Called on the segment before any of the groups below look up its measurements by
            // name.
            bleSegment.AoDTxPowerStabilityCheck_And_Add();

            {
                int aoRS = WlanSTATSRWVERS.OptionCheckTB_160MHz();

                // A result of 20060 passes the stability measurement as the third argument, while
                // 20059 or less passes null in its place.
                if (aoRS >= 20060)
                {
                    Add(new BleOutputPowerMeasGroup(bleSegment.Measurement("BleTransmitPowerMeasurement"), bleSegment.Measurement("BlePowerBurstProfileMeasurement"),
                                                    bleSegment.Measurement("BleAoDTxPowerStabilityMeasurement")) { });
                }
                else
                {
                    Add(new BleOutputPowerMeasGroup(bleSegment.Measurement("BleTransmitPowerMeasurement"), bleSegment.Measurement("BlePowerBurstProfileMeasurement"), 
                                                    null) { });
                }
            }
            




            // The frequency and modulation group takes four measurements, including the eye
            // diagram, whose name carries the Bt prefix rather than Ble.
            Add(new BleFreqModulationMeasGroup(bleSegment.Measurement("BleModulationMeasurement"), bleSegment.Measurement("BleCarrierDriftMeasurement"), 
                                           bleSegment.Measurement("BleFrequencyDeviationProfileMeasurement"), bleSegment.Measurement("BtEyeDiagramMeasurement")) { });
            Add(new BleSpectralMeasGroup(bleSegment.Measurement("BleInBandEmissionsMeasurement"), bleSegment.Measurement("BtSpectralProfileMeasurement")) { });

        } // public BleAnalysis(BleSegment bleSegment)
        #endregion

        #region public properties
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            // The port lives on CaptureSegment. The setter raises PortNumber change notification
            // on every assignment, even when the value is unchanged.
            get { return CaptureSegment.PortNumber; }
            set { CaptureSegment.PortNumber = value; OnPropertyChanged("PortNumber"); }
        }
        #endregion


        #region member accessible property eg. Only for BleSegment
       /// <summary>
       /// Re-exposes the base class's ChannelBTSettings under the displayed text "Channel Info".
       /// </summary>
       [ReNaming(DisplayedText = "Channel Info")]
       public ChannelBTSettings ChannelBTSettings_BorderLess_
        {
            get
            {
                return ChannelBTSettings; // from the super class.
            }
        }

       [ReNaming(DisplayedText = "Segment Info")]
       public CapturePacketSegmentSettings GeneralSettings_BorderLess_
       {
           get
           {
               return CapturePacketSegmentSettings; // from the super class.
           }
       }

       /// <summary>
       /// Returns the BleSegmentSettings created in the constructor, which Dispose releases.
       /// </summary>
       public BleSegmentSettings Settings_BorderLess_
       {
           get
           {
               return bleSegmentSettings;
           }
       }    
      
       #endregion

        #region control for memory free
       protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls dispose bleSegmentSettings only once,
            // whatever value disposing has.
            if (!disposed)
            {
                bleSegmentSettings.Dispose();
                disposed = true;
            }
        }
       #endregion

    } // public class BleAnalysis : BaseSegmentAnalysis
} // namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
