/*
 * Defines the Spectrum(Graph) segment on top of BaseSegment. Its overrides and both load methods
 * have empty bodies, so it adds no behaviour beyond the base class.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    /// <summary>
    /// [Spectrum (Graph)] Segment
    /// </summary>
    public class SegmentGraphSpectrum : BaseSegment
    {
        #region Init Method
        /// <summary>
        /// Passes the segment title "Spectrum(Graph)" to BaseSegment and sets up no other state.
        /// </summary>
        public SegmentGraphSpectrum()
            : base("Spectrum(Graph)")
        {
        }
        #endregion

        #region Method
        #region UI Operation
        #endregion
        #endregion

        #region Property

        #endregion



        #region Override
        public override void SetPropertyStateColor()
        {

        }

        public override void InitPropertyState()
        {

        }
        #endregion

        #region Protected Method
        /// <summary>
        /// Both load methods are public and return without doing anything, so calling them has no
        /// effect.
        /// </summary>
        public void LoadSettings()
        {
        }
        public void LoadInstrumentInfo()
        {
        }
        #endregion
    }
}
