/*
 * Holds one row of a path-loss table: a frequency and a read-only list of PortLoss values, one per
 * port or port pair. Each PortLoss raises PropertyChanged only when its in or out loss actually
 * changes. The row subscribes to every loss it is given and re-raises any such change as
 * EntryLossValueChanged, so a listener can watch one event per row instead of one per loss. Units
 * and display accuracy are fixed (MHz with 3 decimals, dB with 2), and the error members always
 * return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// One frequency row of a path-loss table: a frequency in MHz and an in/out loss in dB for each
    /// port (or port pair, in the legacy format).
    /// </summary>
    public class PathLossTableEntry : IPathLossTableEntry
    {
        private double frequency;
        private bool isDuplicateFrequency;
        private ReadOnlyObservableCollection<IPortLoss> losses;

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check and
        /// subscribers simply add to it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };
        public event EventHandler EntryLossValueChanged = (s, e) => { };

        public PathLossTableEntry(double frequency, IEnumerable<PortLoss> portLosses)
        {
            this.frequency = frequency;
            var list = new ObservableCollection<IPortLoss>();
            foreach (var loss in portLosses)
            {
                // Any property change on a loss, InLoss or OutLoss, is reported with this row as
                // the sender and empty event args, so listeners learn which row changed but not
                // which port or value.
                loss.PropertyChanged += (s, e) => EntryLossValueChanged(this, EventArgs.Empty);
                list.Add(loss);
            }
            // Callers get a read-only view: they cannot add or remove losses, but they can still
            // set InLoss and OutLoss on each loss through the wrapper.
            losses = new ReadOnlyObservableCollection<IPortLoss>(list);
        }

        public double Frequency
        {
            get { return frequency; }
            set
            {
                // Exact comparison, so assigning the current value raises nothing. Because NaN !=
                // NaN is true, assigning NaN raises PropertyChanged again each time.
                if (frequency != value)
                {
                    frequency = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Frequency"));
                }
            }
        }

        /// <summary>
        /// Every row carries separate in and out losses, never one shared value.
        /// </summary>
        public bool IsSingleLoss { get { return false; } }

        public string FrequencyUnits { get { return "MHz"; } }

        public int FrequencyAccuracy { get { return 3; } }

        /// <summary>
        /// Only stores the flag and notifies on change; this class never computes it.
        /// </summary>
        public bool IsDuplicateFrequency
        {
            get { return isDuplicateFrequency; }
            set
            {
                if (isDuplicateFrequency != value)
                {
                    isDuplicateFrequency = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDuplicateFrequency"));
                }
            }
        }

        public ReadOnlyObservableCollection<IPortLoss> Losses { get { return losses; } }

        public string Error { get { return string.Empty; } }

        public string this[string columnName] { get { return string.Empty; } }
    }

    /// <summary>
    /// The in and out loss of one port (or port pair) at one frequency.
    /// </summary>
    public class PortLoss : IPortLoss
    {
        private double inLoss;
        private double outLoss;

        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };

        public PortLoss(string portIdentity, double inLoss, double outLoss)
        {
            PortIdentity = portIdentity;
            this.inLoss = inLoss;
            this.outLoss = outLoss;
        }

        public string PortIdentity { get; private set; }

        public bool IsSingleLoss { get { return false; } }

        public double InLoss
        {
            get { return inLoss; }
            set
            {
                // Same rule as Frequency: no event for an equal value, but NaN always counts as a
                // change.
                if (inLoss != value)
                {
                    inLoss = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("InLoss"));
                }
            }
        }

        public double OutLoss
        {
            get { return outLoss; }
            set
            {
                if (outLoss != value)
                {
                    outLoss = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("OutLoss"));
                }
            }
        }

        public string LossUnits { get { return "dB"; } }

        /// <summary>
        /// Losses are shown with 2 decimals, e.g. 1.234 dB displays as 1.23.
        /// </summary>
        public int LossAccuracy { get { return 2; } }

        public string Error { get { return string.Empty; } }

        public string this[string columnName] { get { return string.Empty; } }
    }
}
