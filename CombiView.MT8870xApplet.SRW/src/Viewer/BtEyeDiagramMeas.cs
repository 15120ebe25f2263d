namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System.Linq.Expressions;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// Viewer class for the Bluetooth Eye Diagram
    /// </summary>
    public class BtEyeDiagramMeas : BluetoothEyeDiagramMeas
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BtEyeDiagramMeas" /> class.
        /// </summary>
        /// <param name="eyeDiagramMeasurement">The eye diagram measurement.</param>
        public BtEyeDiagramMeas(BtEyeDiagramMeasurement eyeDiagramMeasurement)
            : base(eyeDiagramMeasurement)
        {
        }
    }
}
