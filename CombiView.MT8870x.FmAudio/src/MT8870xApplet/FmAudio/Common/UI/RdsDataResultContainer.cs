/*
 * Defines a named collection of RdsDataResult entries. Add forwards to the base collection.
 * ResetAll calls ResetAll on each stored entry and skips null ones.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    /// ---------------------------------------------------------------------
    /// <summary>
    /// Provides functionalitys about RDS data on the AUDIO UI segment.
    /// </summary>
    /// ---------------------------------------------------------------------
    public class RdsDataResultContainer : Measurement<RdsDataResult> , IFundamentalContainer
    {
        /// ---------------------------------------------------------------------
        /// <summary>Generate a RDS data result.</summary>
        /// ---------------------------------------------------------------------
        public RdsDataResultContainer(string name)
            : base(name)
        {
        }

        /// ---------------------------------------------------------------------
        /// <summary>Add a RDS data result.</summary>
        /// <param name="r">RDS data.</param>
        /// ---------------------------------------------------------------------
        public void Add(RdsDataResult r)
        {
            // No null check is made here, which is why ResetAll has to tolerate null entries.
            base.Add(r);
        }
        
        /// ---------------------------------------------------------------------
        /// <summary>Reset RDS error rate.</summary>
        /// ---------------------------------------------------------------------
        public void ResetAll()
        {
		    // Results comes from the Measurement base class and holds whatever Add has stored.
		    foreach (RdsDataResult aRdsDataResult in Results)
            {
                // Null entries are skipped rather than causing a NullReferenceException.
                if(aRdsDataResult != null)
			    {
                    aRdsDataResult.ResetAll();
			    }
            }
        }
	}
}
