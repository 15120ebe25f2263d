/*
 * Reuses the eye diagram viewer unchanged, except that it calls SetScale with 60 and passes the
 * current reference value and line position back as they are.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Graphical representation of the Bluetooth Eye Diagram output
    /// </summary>
    public class BtAutoIdEyeDiagramMeas : BluetoothEyeDiagramMeas
    {
        #region Constructor
        public BtAutoIdEyeDiagramMeas(BtEyeDiagramMeasurement eyeDiagramMeasurement)
            : base(eyeDiagramMeasurement)
        {
            this.SetScale(60, ReferenceValue, ReferenceLinePosition);
        }
        #endregion
    }
}
