/*
 * A named measurement collection of StringDetailResult items that adds them through the base
 * Measurement class and can clear every stored result in one call.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

    public class StringDetailResultContainer : Rendalor.SELNOVAN.CombiView.UI.Measurement<StringDetailResult>, IFundamentalContainer
    {
        public StringDetailResultContainer(string name) : base(name)
        {
        }

        public void Add(StringDetailResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (var item in Results)
            {
                // Null entries in Results are skipped rather than reset.
                if (null != item)
                {
                    item.ResetAll();
                }
            }
        }
    }

}
