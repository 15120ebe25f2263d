/*
 * Keeps named measurement containers inside this section's inherited Measurements collection and
 * hands them out by name. GetContainer returns an existing FundamentalContainer or creates and
 * registers one, so repeated calls with one name share one instance. The Add and Remove wrappers
 * forward to the base class, and FindSubSection looks up an entry of any type.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    [DoNotDisplay]
    public class FundamentalSection : TestConfiguration
    {
        #region initial
        public FundamentalSection(string name = "Dummy Segment for Fundamentals") : base(name)
        {
        }
        #endregion

        #region Container operation
        /// <summary>
        /// Scans every entry, and if several containers share the name the last one wins; the name
        /// comparison is case-sensitive.
        /// </summary>
        public FundamentalContainer GetContainer(string name)
        {
            FundamentalContainer container = null;

            // Does it already exists?
            foreach (IMeasurementBase c in Measurements)
            {
                if (c is FundamentalContainer && c.Name.Equals(name))
                {
                    container = (FundamentalContainer)c;
                }
            }

            if (container == null)
            {
                // A new container gets an empty second argument and is added at once, so the next
                // call with this name finds it.
                container = new FundamentalContainer(name, "");
                AddContainer(container);
            }

            return container;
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
        /// Returns default(T), which is null for reference types, when no entry of type T has the
        /// name; the last match wins.
        /// </summary>
        public T FindSubSection<T>(string containerName)
        {
            T SubSection = default(T);
            foreach (IMeasurementBase c in Measurements)
            {
                if (c is T && c.Name.Equals(containerName))
                {
                    SubSection = (T)c;
                }
            }

            return SubSection;
        }

        #endregion

    }
}
