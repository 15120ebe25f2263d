/*
 * A test configuration that holds fundamental containers and other measurements and finds them by
 * name. GetContainer returns the container with the given name, creating and adding a new one when
 * none exists, so the caller gets a container in both cases. FindSubSection searches the same
 * Measurements for any requested type, but it creates nothing when there is no match.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    [DoNotDisplay]
    public class FundamentalSection : TestConfiguration
    {
        public FundamentalSection(string name = "Dummy Segment for Fundamentals") : base(name) { }

        public FundamentalContainer GetContainer(string name)
        {
            FundamentalContainer fundamentalContainer = null;

            // The loop does not stop at a match, so if several containers share the name, the last
            // one is returned. Names are compared case-sensitively.
            foreach (IMeasurementBase iMeasurementBase in Measurements)
            {
                if ((iMeasurementBase is FundamentalContainer) && iMeasurementBase.Name.Equals(name))
                {
                    fundamentalContainer = (FundamentalContainer)iMeasurementBase;
                }
            }

            if (fundamentalContainer == null)
            {
                fundamentalContainer = new FundamentalContainer(name, "");
                AddContainer(fundamentalContainer);
            }

            return fundamentalContainer;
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

        public T FindSubSection<T>(string containerName)
        {
            T innerT = default(T);

            // Returns default(T), which is null for reference types, when nothing of type T has
            // this name. As in GetContainer, the last match wins.
            foreach (IMeasurementBase imeasurementBase in Measurements)
            {
                if ((imeasurementBase is T) && imeasurementBase.Name.Equals(containerName))
                {
                    innerT = (T)imeasurementBase;
                }
            }
            return innerT;
        }
    }
}
