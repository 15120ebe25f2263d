/*
 * Casts an Identity to ActiveInstrument so the conversion can be chained as an extension call.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class ExIdentity
    {
        public static ActiveInstrument ToActiveInstrument(this Identity id)
        {
            return (ActiveInstrument)id;
        }
    }
}
