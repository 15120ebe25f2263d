/*
 * A measurement result query typed to BtFrequencyRangeSummaryResult, adding only its command name
 * "FRAN" and a readable label to the base query.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class BtFrequencyRangeSummaryResultQuery : MeasurementResultQuery
                                                     <BtFrequencyRangeSummaryResult>
  {
    /// <summary>
    /// The constructor fixes both strings, so callers supply only the parent branch.
    /// </summary>
    internal BtFrequencyRangeSummaryResultQuery (IRemoteCommandBranch remoteParentBranch) :
                                                      base (remoteParentBranch, 
                                                            "FRAN",
                                                            "Frequency Range Summary")  
    {
      //noop
    }
  }
}
