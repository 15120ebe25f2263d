/*
 * Measurement that holds FundamentalResult entries together with a file name, giving typed add and
 * remove overloads over the base collection and a reset that reaches every contained
 * FundamentalResult.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class FundamentalContainer : Measurement, IFundamentalContainer
    {
        public string Filename { get; set; }

        public FundamentalContainer(string name, string fileName)
            : base(name)
        {
            Filename = fileName;
            // Clears the bits of mask 48 (16 and 32) from the inherited flags and leaves the
            // others as they were.
            base.ValidNumericResultParts &= ~(NumericResultPartType)48;
        }

        public void AddResult(FundamentalResult r)
        {
            Add(r);
        }

        public void AddResults(params FundamentalResult[] results)
        {
            foreach (var r in results)
                Add(r);
        }

        public void AddResults(List<FundamentalResult> results)
        {
            foreach (var r in results)
                Add(r);
        }

        public void Remove(List<FundamentalResult> list)
        {
            foreach (var r in list)
            {
                Remove(r);
            }
        }

        public void Remove(FundamentalResult fr)
        {
            // The cast picks the base Remove overload that takes INumericResult instead of calling
            // this method again.
            Remove((Interfaces.UI.INumericResult)fr);
        }

        public void RemoveAll()
        {
            // Walking backwards keeps the entries not yet visited at their indices while items are
            // removed.
            for (Int32 i = NumericResults.Count - 1; 0 <= i; i--)
            {
                Remove(NumericResults[i]);
            }
        }

        public void ResetAll()
        {
            // Entries that are not FundamentalResult are skipped.
            foreach (var r in NumericResults)
            {
                if (r is FundamentalResult)
                    ((FundamentalResult)r).ResetAll();
            }
        }
    }
}
