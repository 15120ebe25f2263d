/*
 * Groups MeasurementItemResult rows under one name, and lets them all be reset together through
 * ResetAll.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    internal class MeasurementItemResultContainer : Measurement<MeasurementItemResult>, IFundamentalContainer
    {
        public MeasurementItemResultContainer(string name) : base(name) { }

        public void Add(MeasurementItemResult r)
        {
            base.Add(r);
        }

        /// <summary>
        /// Reset passes to every row in Results; null entries are skipped rather than causing a
        /// failure.
        /// </summary>
        public void ResetAll()
        {
            foreach (MeasurementItemResult r in Results)
            {
                if (r != null)
                {
                    r.ResetAll();
                }
            }
        }
    }
}
