/*
 * Groups FundamentalResult entries in a Measurement that has a name and a file name. Entries can
 * be added or removed one at a time or in batches, and all of them can be reset together. Relative
 * results are switched off when the container is created.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class FundamentalContainer : Measurement, IFundamentalContainer
    {
        public string Filename { get; set; }

        public FundamentalContainer(string name, string fileName) : base(name)
        {
            Filename = fileName;
            // Clears only the RelativeResults bit with AND-NOT and leaves every other valid result
            // part as it was.
            ValidNumericResultParts &= ~NumericResultPartType.RelativeResults;
        }

        public void AddResult(FundamentalResult r)
        {
            Add(r);
        }

        public void AddResults(params FundamentalResult[] results)
        {
            foreach (FundamentalResult r in results)
            {
                Add(r);
            }
        }

        public void AddResults(List<FundamentalResult> results)
        {
            foreach (FundamentalResult r in results)
            {
                Add(r);
            }
        }

        public void Remove(List<FundamentalResult> list)
        {
            foreach (FundamentalResult r in list)
            {
                Remove(r);
            }
        }

        public void Remove(FundamentalResult fr)
        {
            // The cast makes the call bind to the base Remove for INumericResult. Without it,
            // overload resolution would pick this same method and recurse without end.
            Remove((INumericResult)fr);
        }

        public void RemoveAll()
        {
            // Counts down from the last index, so if each Remove shrinks NumericResults, the
            // indexes still to be visited do not shift.
            for (int i = NumericResults.Count - 1; i >= 0; i--)
            {
                Remove(NumericResults[i]);
            }
        }

        public void ResetAll()
        {
            foreach (INumericResult nr_ in NumericResults)
            {
                // Only entries that are FundamentalResult get reset. Any other kind of numeric
                // result is skipped.
                if (nr_ is FundamentalResult)
                {
                    ((FundamentalResult)nr_).ResetAll();
                }
            }
        }
    }
}
