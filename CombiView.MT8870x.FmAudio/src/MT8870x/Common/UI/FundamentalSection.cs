/*
 * Acts as a hidden container section that holds named measurement containers and looks them up by
 * type and name. GetContainer always returns a FundamentalContainer and creates and adds one when
 * none matches. FindSubSection does the same lookup for any type but returns default(T) instead of
 * creating anything.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    [DoNotDisplayAttribute]
    public class FundamentalSection : TestConfiguration
    {
        public FundamentalSection(string name = "Dummy Segment for Fundamentals")
            : base(name)
        { }

        /// <summary>
        /// Every measurement is scanned, so if several match the last one is returned. A name with
        /// no match gets a new container with an empty second argument, which is added to this
        /// section.
        /// </summary>
        public FundamentalContainer GetContainer(string name)
        {
            FundamentalContainer container = null;

            foreach (IMeasurementBase m in this.Measurements)
            {
                if (m is FundamentalContainer
                    && m.Name.Equals(name))
                {
                    container = (FundamentalContainer)m;
                }
            }

            if (container == null)
            {
                container = new FundamentalContainer(name, "");
                this.AddContainer(container);
            }
            return container;
        }

        public void AddContainer(FundamentalContainer c)
        {
            this.Add(c);
        }

        public void AddContainer(IMeasurementBase c)
        {
            this.Add(c);
        }

        public void RemoveConainer(FundamentalContainer c)
        {
            this.Remove(c);
        }

        public void RemoveConainer(IMeasurementBase c)
        {
            this.Remove(c);
        }

        /// <summary>
        /// The name match is a case-sensitive Equals. When nothing matches, the result is
        /// default(T), which is null for reference types.
        /// </summary>
        public T FindSubSection<T>(string containerName)
        {
            T result = default(T);

            foreach (IMeasurementBase m in this.Measurements)
            {
                if (m is T
                    && m.Name.Equals(containerName))
                {
                    result = (T)m;
                }
            }
            return result;
        }
    }
}
