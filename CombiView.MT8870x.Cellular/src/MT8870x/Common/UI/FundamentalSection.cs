using System;
using System.Collections.Generic;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// The FundamentalSection class represents a collection of containers 
    /// containing results for the measurements in this require.  
    /// Each measurement should have a container within this section.  
    /// Measurements other than the fundamentals will need to be represented otherwise.
    /// </summary>
    [DoNotDisplay]
    public class FundamentalSection : TestConfiguration
    {        
        /// <summary>
        /// Without a name, every section built this way shares the same default name, so callers
        /// that look sections up by name cannot tell them apart.
        /// </summary>
        public FundamentalSection(string name = "Dummy Segment for Fundamentals")
            : base(name)
        { 
        }

        /// <summary>
        /// Gets container with the specified name.
        /// If it does not exist, a new one will be created with the name and added to the fundamental section.
        /// To ensure that the container is added to fundamentals section, use AddContainer method.
        /// </summary>
        /// <param name="name">Container name</param>
        /// <returns>Container containing the results for the measurements with the specified name</returns>
        public FundamentalContainer GetContainer(string name)
        {
            FundamentalContainer containerMatch = null;

            //check the measurement container names for an existing match
            foreach (IMeasurementBase container in this.Measurements)
            {
                // The loop does not stop at the first hit, so with duplicate names the last
                // matching FundamentalContainer wins. Items of other types with the same name are
                // skipped, and a null name never matches.
                if(container is FundamentalContainer && container.Name.Equals(name))
                {
                    containerMatch = (FundamentalContainer) container;
                }
            }

            //if no container exists by that name then create a new one and add it to the objects measurements
            if(containerMatch == null)
            {
                // A new container starts with an empty file name. Callers that need the data file
                // must set Filename afterwards.
                containerMatch = new FundamentalContainer(name, "");
                // Once created, the container belongs to this section, so a second lookup with the
                // same name returns it instead of creating another.
                this.AddContainer(containerMatch);
            }

            return containerMatch;
        }

        /// <summary>
        /// Adds a container to this section
        /// </summary>
        /// <param name="container">Container to be added</param>
        public void AddContainer(FundamentalContainer container)
        {
            this.Add(container);
        }

        /// <summary>
        /// This overload lets containers of other types, such as the emission mask container, sit
        /// in the same list. GetContainer will not return them, but FindSubSection can.
        /// </summary>
        public void AddContainer(IMeasurementBase container)
        {
            this.Add(container);
        }

        /// <summary>
        /// Removes the container from the section
        /// </summary>
        /// <param name="container">Container to be removed</param>
        public void RemoveConainer(FundamentalContainer container)
        {
            this.Remove(container);
        }

        public void RemoveConainer(IMeasurementBase container)
        {
            this.Remove(container);
        }


        /// <summary>
        /// Returns default(T), which is null for reference types, when nothing matches; unlike
        /// GetContainer it never creates anything. With duplicate names the last match in the list
        /// is returned.
        /// </summary>
        public T FindSubSection<T>(string containerName)
        {
            T foundSubSection = default(T);
            foreach (IMeasurementBase container in this.Measurements)
            {
                if (container is T && container.Name.Equals(containerName))
                {
                    foundSubSection = (T)container;
                }
            }
            return foundSubSection;
        }
    }
}
