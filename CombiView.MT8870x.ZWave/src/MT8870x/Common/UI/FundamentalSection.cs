/*
 * A hidden test configuration that holds named measurement containers. It finds them by exact,
 * case-sensitive name and creates a FundamentalContainer on demand.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.Previewer;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    [DoNotDisplayAttribute]
    public class FundamentalSection : TestConfiguration
    {
        public FundamentalSection(string name = "Dummy Segment for Fundamentals")
            : base(name)
        {

        }

        /// <summary>
        /// Scans every measurement without stopping at the first hit, so when several containers
        /// share the name the last one wins. When none matches, a new container with an empty
        /// second argument is created and added, so the result is never null.
        /// </summary>
        public FundamentalContainer GetContainer(string name)
        {
            FundamentalContainer result = null;
            foreach (IMeasurementBase item in Measurements)
            {
                if (item is FundamentalContainer && item.Name.Equals(name))
                {
                    result = (FundamentalContainer)item;
                }
            }

            if (result == null)
            {
                result = new FundamentalContainer(name,"");
                AddContainer(result);
            }

            return result;
        }

        public void AddContainer(FundamentalContainer c)
        {
            Add(c);
        }

        public void AddContainer(IMeasurementBase c)
        {
            Add(c);
        }

        public void RemoveConainer(FundamentalContainer c)
        {
            Remove(c);
        }

        public void RemoveConainer(IMeasurementBase c)
        {
            Remove(c);
        }

        /// <summary>
        /// Uses the same last-match scan as GetContainer but creates nothing. It returns
        /// default(T), which is null for reference types, when no measurement of type T has that
        /// name.
        /// </summary>
        public T FindSubSection <T> (string containerName)

        {
            T result = default(T);
            foreach (IMeasurementBase item in Measurements)
            {
                if ((item is T) && item.Name.Equals(containerName))
                {
                    result = (T)item;
                }
            }
            return result;
        }
    }
}
