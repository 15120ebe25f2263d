/*
 * Walks the configuration's Measurements collection and acts on the segment measurement objects it
 * holds. One pass hides every graph-bearing measurement. Another hands a shared SRWViewer to each
 * segment measurement. Each entry is cast to IMeasurement first, so an entry that does not
 * implement it throws InvalidCastException. Entries of other types are passed over.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.CombiView.UI;

    public abstract class BaseTestConfiguration : TestConfiguration
    {
        #region Constructors and Destructors

        protected BaseTestConfiguration(string name)
            : base(name)
        {
        }

        #endregion

        #region Public Methods

        public void HideGraphicalResultWindows()
        {

            foreach (var measurement in this.Measurements)
            {
                var item = (Rendalor.SELNOVAN.CombiView.Interfaces.UI.IMeasurement)measurement;

                if (item is BaseSegmentMeasurementWithGraph)
                {
                    var baseSegmentMeasurementWithGraph = item as BaseSegmentMeasurementWithGraph;
                    baseSegmentMeasurementWithGraph.Visible = false;
                }

            }
        }

        public void SetMeasurementsParentViewer(SRWViewer parentViewer)
        {
            foreach (var measurement in this.Measurements)
            {
                var item = (Interfaces.UI.IMeasurement)measurement;

                // The checks run in this order, so an item that matches the first type takes the
                // first branch and is never tested against the second.
                if (item is BaseSegmentMeasurement)
                {
                    var baseSegmentMeasurement = item as BaseSegmentMeasurement;
                    baseSegmentMeasurement.ParentViewer = parentViewer;
                }
                else if (item is BaseSegmentMeasurementWithGraph)
                {
                    var baseSegmentMeasurementWithGraph = item as BaseSegmentMeasurementWithGraph;
                    baseSegmentMeasurementWithGraph.ParentViewer = parentViewer;
                }

            }
        }

        #endregion

    }
}
