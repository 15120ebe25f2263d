using System.Collections.Generic;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Container containing results for the measurements of a given name.  
    /// Each measurment will have a container of results to display.  
    /// Results will be displayed based upon the name and the results with the matching name will be added for display.  
    /// </summary>
    public class FundamentalContainer : Measurement, IFundamentalContainer
    {
        /// <summary>
        /// Dataset file corralating to the measurements values
        /// </summary>
        public string Filename { get; set; }
       
        /// <summary>
        /// Creates a new instance of fundamentals class that will be used to host results for a given measurement.  
        /// </summary>
        /// <param name="name">Name of the measurement as well as the title of the this container.  This is used to create searchable lists</param>
        public FundamentalContainer(string name, string fileName) : base(name)
        {
            this.Filename = fileName;
            // The flag is cleared with a bitwise AND so that the other valid result parts set by
            // the base class stay as they are.
            this.ValidNumericResultParts &= ~NumericResultPartType.StringResult;  //disable the output of the string result
        }

        /// <summary>
        /// Adds the result to the container
        /// </summary>
        /// <param name="r">Result to be added</param>
        public void AddResult(FundamentalResult r)
        {
            this.Add(r);
        }

        /// <summary>
        /// With no arguments the params array is empty and nothing is added. A null array passed
        /// explicitly makes the foreach throw.
        /// </summary>
        public void AddResults(params FundamentalResult[] results)
        {
            foreach (FundamentalResult r in results)
            { this.Add(r); }
        }

        /// <summary>
        /// If the list is modified while this runs, the foreach throws.
        /// </summary>
        public void AddResults(List<FundamentalResult> results)
        {
            foreach (FundamentalResult r in results)
            { this.Add(r); }
        }

        /// <summary>
        /// Removes the specified fundamentals from the container
        /// </summary>
        /// <param name="list"></param>
        public void Remove(List<FundamentalResult> list)
        {
            // The list passed in is only read. Removal goes to the container's own results, so
            // passing NumericResults itself would change the list while it is being enumerated.
            foreach (FundamentalResult fr in list)
            {
                Remove(fr);
            }
        }

        /// <summary>
        /// Removes the specified fundamental from the container
        /// </summary>
        /// <param name="fr"></param>
        public void Remove(FundamentalResult fr)
        {
            // The cast to INumericResult chooses the base overload; without it this call would
            // pick this same method and recurse without end.
            this.Remove((INumericResult)fr);
        }

        /// <summary>
        /// Removes all entries of this type from the test config container.  
        /// </summary>
        public void RemoveAll()
        {
            // Walking backwards keeps the lower indexes valid while items are removed. For
            // example, with 3 results the indexes go 2, 1, 0, and an empty list does nothing.
            for (int x = this.NumericResults.Count - 1; 0 <= x; x--)
            {
                this.Remove(NumericResults[x]);
            }
        }

        /// <summary>
        /// Only FundamentalResult entries are reset, and the collection itself stays unchanged.
        /// Results of any other type are left as they are.
        /// </summary>
        public void ResetAll()
        {
            foreach (INumericResult r in this.NumericResults)
            {
                if (r is FundamentalResult)
                {
                    ((FundamentalResult)r).ResetAll();
                }
            }
        }
    }
}
