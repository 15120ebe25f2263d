/*
 * Exercises PathLossTable through a minimal entry type and table subclass. Entries stay sorted by
 * frequency, and equal frequencies are flagged as duplicates. A frequency edit re-sorts the table.
 * A loss change on an entry brought in by ReplaceEntries raises TableEntryChanged. Deleting the
 * only entry leaves the subclass's default entry in place.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.PathLoss;
using Xunit;

namespace CombiView.Tests.Common
{
    public class PathLossTableTests
    {
        private class Entry : IPathLossTableEntry
        {
            private double frequency;

            /// <summary>
            /// Both events start with an empty handler, so they can be raised without a null check.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };
            public event EventHandler EntryLossValueChanged = (s, e) => { };

            public double Frequency
            {
                get { return frequency; }
                // Raising PropertyChanged after each set is the only notice of the edit this entry
                // gives a listening table.
                set { frequency = value; PropertyChanged(this, new PropertyChangedEventArgs("Frequency")); }
            }

            public bool IsSingleLoss { get { return true; } }
            public string FrequencyUnits { get { return "MHz"; } }
            public int FrequencyAccuracy { get { return 0; } }
            public bool IsDuplicateFrequency { get; set; }
            public ReadOnlyObservableCollection<IPortLoss> Losses { get { return new ReadOnlyObservableCollection<IPortLoss>(new ObservableCollection<IPortLoss>()); } }
            public string Error { get { return null; } }
            public string this[string columnName] { get { return null; } }

            public void ChangeLoss()
            {
                EntryLossValueChanged(this, EventArgs.Empty);
            }
        }

        private class Table : PathLossTable
        {
            public Table() : base("Port 1", 10) { }

            public override IPathLossTableEntry CreateDefaultEntry()
            {
                // The frequency 1000 marks the default entry, which the delete test looks for.
                return new Entry { Frequency = 1000 };
            }
        }

        private static Table TableOf(params double[] frequencies)
        {
            var table = new Table();
            foreach (double frequency in frequencies)
            {
                table.AddEntry(new Entry { Frequency = frequency });
            }
            return table;
        }

        [Fact]
        public void EntriesAreKeptInFrequencyOrderAndEqualFrequenciesAreFlagged()
        {
            // After sorting, the two 300 entries sit side by side at positions 1 and 2, and each
            // of them is flagged, not just the second.
            Table table = TableOf(500, 100, 900, 300, 700, 300);

            Assert.Equal(new double[] { 100, 300, 300, 500, 700, 900 }, table.Entries.Select(e => e.Frequency));
            Assert.Equal(new[] { false, true, true, false, false, false }, table.Entries.Select(e => e.IsDuplicateFrequency));
        }

        [Fact]
        public void AnEditedFrequencyMovesItsEntryBackIntoOrder()
        {
            Table table = TableOf(100, 200, 300, 400);

            // Moving 100 to 350 must place the entry between 300 and 400.
            table.Entries[0].Frequency = 350;

            Assert.Equal(new double[] { 200, 300, 350, 400 }, table.Entries.Select(e => e.Frequency));
        }

        [Fact]
        public void ALossEditOnAReplacingEntryIsReported()
        {
            Table table = TableOf(100);
            Entry entry = new Entry { Frequency = 200 };
            table.ReplaceEntries(new ObservableCollection<IPathLossTableEntry> { entry });
            int changes = 0;
            // The handler is attached after the replacement, so the count holds only the loss
            // change.
            table.TableEntryChanged += (sender, e) => changes++;

            entry.ChangeLoss();

            Assert.Equal(1, changes);
        }

        [Fact]
        public void DeletingTheLastEntryLeavesTheDefaultEntry()
        {
            Table table = TableOf(100);

            // Removing the sole entry would leave the table empty; the table holds
            // CreateDefaultEntry's entry instead.
            table.DeleteEntryAt(0);

            Assert.Equal(1000, table.Entries.Single().Frequency);
        }
    }
}
