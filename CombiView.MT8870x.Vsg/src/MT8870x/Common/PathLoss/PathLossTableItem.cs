/*
 * Holds one row of a path loss table: a frequency plus an input and an output loss value for each
 * of twelve single ports and for six two-port pairs. Four constructors fill either the per-port
 * layout (twelve ports or just the first four) or the paired layout (six pairs or just the first
 * two). Every field the chosen constructor does not take is set to NaN, and only the paired
 * constructors set the legacy flag. The frequency and loss properties raise PropertyChanged when
 * their value changes, which lets a bound grid or view refresh. Two static helpers convert
 * frequencies between Hz and MHz.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// Marked for runtime serialization and implements INotifyPropertyChanged, so a row can be
    /// saved as well as edited through data binding.
    /// </summary>
    [Serializable]
    public class PathLossTableItem : INotifyPropertyChanged
    {
        /// <summary>
        /// One MHz is 1,000,000 Hz, so the conversion helpers divide or multiply by this factor.
        /// For example, 2,400,000,000 Hz becomes 2400 MHz.
        /// </summary>
        private const double FrequencyScaleFactor = 1e6; 
  
        /// <summary>
        /// Nothing here checks the range or unit of the frequency, so any double is accepted,
        /// including NaN.
        /// </summary>
        double frequency;
        /// <summary>
        /// Input and output loss for each single port, numbered 1 to 12. These are only filled by
        /// the per-port constructors or by the setters.
        /// </summary>
        double port1InLoss;
        double port1OutLoss;
        double port2InLoss;
        double port2OutLoss;
        double port3InLoss;
        double port3OutLoss;
        double port4InLoss;
        double port4OutLoss;
        double port5InLoss;
        double port5OutLoss;
        double port6InLoss;
        double port6OutLoss;
        double port7InLoss;
        double port7OutLoss;
        double port8InLoss;
        double port8OutLoss;
        double port9InLoss;
        double port9OutLoss;
        double port10InLoss;
        double port10OutLoss;
        double port11InLoss;
        double port11OutLoss;
        double port12InLoss;
        double port12OutLoss;
        /// <summary>
        /// Losses for a pair of ports taken together. These are only filled by the two paired
        /// constructors, which also mark the row as legacy, or by the setters. They are stored
        /// apart from the single-port fields, so setting one never changes the other.
        /// </summary>
        double port1Port2InLoss;
        double port1Port2OutLoss;
        double port3Port4InLoss;
        double port3Port4OutLoss;
        double port5Port6InLoss;
        double port5Port6OutLoss;
        double port7Port8InLoss;
        double port7Port8OutLoss;
        double port9Port10InLoss;
        double port9Port10OutLoss;
        double port11Port12InLoss;
        double port11Port12OutLoss;
        /// <summary>
        /// True only after one of the paired constructors runs. After that it changes only through
        /// IsLegacy.
        /// </summary>
        bool isLegacy;

        /// <summary>
        /// Creates an empty row. Every value, including the frequency, starts as NaN rather than 0,
        /// so an unfilled cell stays NaN through any sum or difference instead of passing for a
        /// real zero loss.
        /// </summary>
        public PathLossTableItem()
        {
            frequency = double.NaN;
            port1InLoss = double.NaN;
            port1OutLoss = double.NaN;
            port2InLoss = double.NaN;
            port2OutLoss = double.NaN;
            port3InLoss = double.NaN;
            port3OutLoss = double.NaN;
            port4InLoss = double.NaN;
            port4OutLoss = double.NaN;
            port5InLoss = double.NaN;
            port5OutLoss = double.NaN;
            port6InLoss = double.NaN;
            port6OutLoss = double.NaN;
            port7InLoss = double.NaN;
            port7OutLoss = double.NaN;
            port8InLoss = double.NaN;
            port8OutLoss = double.NaN;
            port9InLoss = double.NaN;
            port9OutLoss = double.NaN;
            port10InLoss = double.NaN;
            port10OutLoss = double.NaN;
            port11InLoss = double.NaN;
            port11OutLoss = double.NaN;
            port12InLoss = double.NaN;
            port12OutLoss = double.NaN;

            port1Port2InLoss = double.NaN;
            port1Port2OutLoss = double.NaN;
            port3Port4InLoss = double.NaN;
            port3Port4OutLoss = double.NaN;
            port5Port6InLoss = double.NaN;
            port5Port6OutLoss = double.NaN;
            port7Port8InLoss = double.NaN;
            port7Port8OutLoss = double.NaN;
            port9Port10InLoss = double.NaN;
            port9Port10OutLoss = double.NaN;
            port11Port12InLoss = double.NaN;
            port11Port12OutLoss = double.NaN;

            // A row built empty counts as non-legacy, even though all of its losses are unset.
            isLegacy = false;
        }

        /// <summary>
        /// Builds a full twelve-port row from 25 doubles: the frequency, then the In and Out loss
        /// for port 1, then for port 2, and so on up to port 12. The four constructors differ only
        /// in how many doubles they take (25, 9, 13 or 5). A call with the wrong count therefore
        /// binds to a different layout without any compile error.
        /// </summary>
        public PathLossTableItem(double frequency,
            double port1InLoss, double port1OutLoss,
            double port2InLoss, double port2OutLoss,
            double port3InLoss, double port3OutLoss,
            double port4InLoss, double port4OutLoss,
            double port5InLoss, double port5OutLoss,
            double port6InLoss, double port6OutLoss,
            double port7InLoss, double port7OutLoss,
            double port8InLoss, double port8OutLoss,
            double port9InLoss, double port9OutLoss,
            double port10InLoss, double port10OutLoss,
            double port11InLoss, double port11OutLoss,
            double port12InLoss, double port12OutLoss)
        {
            this.frequency = frequency;
            this.port1InLoss = port1InLoss;
            this.port1OutLoss = port1OutLoss;
            this.port2InLoss = port2InLoss;
            this.port2OutLoss = port2OutLoss;
            this.port3InLoss = port3InLoss;
            this.port3OutLoss = port3OutLoss;
            this.port4InLoss = port4InLoss;
            this.port4OutLoss = port4OutLoss;
            this.port5InLoss = port5InLoss;
            this.port5OutLoss = port5OutLoss;
            this.port6InLoss = port6InLoss;
            this.port6OutLoss = port6OutLoss;
            this.port7InLoss = port7InLoss;
            this.port7OutLoss = port7OutLoss;
            this.port8InLoss = port8InLoss;
            this.port8OutLoss = port8OutLoss;
            this.port9InLoss = port9InLoss;
            this.port9OutLoss = port9OutLoss;
            this.port10InLoss = port10InLoss;
            this.port10OutLoss = port10OutLoss;
            this.port11InLoss = port11InLoss;
            this.port11OutLoss = port11OutLoss;
            this.port12InLoss = port12InLoss;
            this.port12OutLoss = port12OutLoss;
            // This layout describes single ports, so every paired value is NaN.
            port1Port2InLoss = double.NaN;
            port1Port2OutLoss = double.NaN;
            port3Port4InLoss = double.NaN;
            port3Port4OutLoss = double.NaN;
            port5Port6InLoss = double.NaN;
            port5Port6OutLoss = double.NaN;
            port7Port8InLoss = double.NaN;
            port7Port8OutLoss = double.NaN;
            port9Port10InLoss = double.NaN;
            port9Port10OutLoss = double.NaN;
            port11Port12InLoss = double.NaN;
            port11Port12OutLoss = double.NaN;
            // Per-port rows are non-legacy.
            isLegacy = false;
        }

        /// <summary>
        /// Builds a four-port row from 9 doubles: the frequency, then the In and Out losses for
        /// ports 1 to 4 in that order. For example, (2400, 1.1, 1.2, 2.1, 2.2, 3.1, 3.2, 4.1, 4.2)
        /// sets Port3OutLoss to 3.2. Ports 5 to 12 stay NaN.
        /// </summary>
        public PathLossTableItem(double frequency,
            double port1InLoss, double port1OutLoss,
            double port2InLoss, double port2OutLoss,
            double port3InLoss, double port3OutLoss,
            double port4InLoss, double port4OutLoss)
        {
            this.frequency = frequency;
            this.port1InLoss = port1InLoss;
            this.port1OutLoss = port1OutLoss;
            this.port2InLoss = port2InLoss;
            this.port2OutLoss = port2OutLoss;
            this.port3InLoss = port3InLoss;
            this.port3OutLoss = port3OutLoss;
            this.port4InLoss = port4InLoss;
            this.port4OutLoss = port4OutLoss;
            // Ports beyond the fourth are NaN, so code reading them must be ready for NaN on rows
            // built here.
            port5InLoss = double.NaN;
            port5OutLoss = double.NaN;
            port6InLoss = double.NaN;
            port6OutLoss = double.NaN;
            port7InLoss = double.NaN;
            port7OutLoss = double.NaN;
            port8InLoss = double.NaN;
            port8OutLoss = double.NaN;
            port9InLoss = double.NaN;
            port9OutLoss = double.NaN;
            port10InLoss = double.NaN;
            port10OutLoss = double.NaN;
            port11InLoss = double.NaN;
            port11OutLoss = double.NaN;
            port12InLoss = double.NaN;
            port12OutLoss = double.NaN;
            // Paired values are NaN here too, because this is also a per-port layout.
            port1Port2InLoss = double.NaN;
            port1Port2OutLoss = double.NaN;
            port3Port4InLoss = double.NaN;
            port3Port4OutLoss = double.NaN;
            port5Port6InLoss = double.NaN;
            port5Port6OutLoss = double.NaN;
            port7Port8InLoss = double.NaN;
            port7Port8OutLoss = double.NaN;
            port9Port10InLoss = double.NaN;
            port9Port10OutLoss = double.NaN;
            port11Port12InLoss = double.NaN;
            port11Port12OutLoss = double.NaN;
            isLegacy = false;
        }

        /// <summary>
        /// Builds a paired row from 13 doubles: the frequency, then the In and Out losses for the
        /// pairs 1/2, 3/4, 5/6, 7/8, 9/10 and 11/12. All single-port values become NaN, and the row
        /// is flagged as legacy.
        /// </summary>
        public PathLossTableItem(double frequency,
            double port1Port2InLoss, double port1Port2OutLoss,
            double port3Port4InLoss, double port3Port4OutLoss,
            double port5Port6InLoss, double port5Port6OutLoss,
            double port7Port8InLoss, double port7Port8OutLoss,
            double port9Port10InLoss, double port9Port10OutLoss,
            double port11Port12InLoss, double port11Port12OutLoss)
        {
            this.frequency = frequency;
            this.port1Port2InLoss = port1Port2InLoss;
            this.port1Port2OutLoss = port1Port2OutLoss;
            this.port3Port4InLoss = port3Port4InLoss;
            this.port3Port4OutLoss = port3Port4OutLoss;
            this.port5Port6InLoss = port5Port6InLoss;
            this.port5Port6OutLoss = port5Port6OutLoss;
            this.port7Port8InLoss = port7Port8InLoss;
            this.port7Port8OutLoss = port7Port8OutLoss;
            this.port9Port10InLoss = port9Port10InLoss;
            this.port9Port10OutLoss = port9Port10OutLoss;
            this.port11Port12InLoss = port11Port12InLoss;
            this.port11Port12OutLoss = port11Port12OutLoss;
            // None of the single-port fields is derived from the pair values. Port1InLoss, for
            // example, reads NaN even when Port1Port2InLoss is set.
            port1InLoss = double.NaN;
            port1OutLoss = double.NaN;
            port2InLoss = double.NaN;
            port2OutLoss = double.NaN;
            port3InLoss = double.NaN;
            port3OutLoss = double.NaN;
            port4InLoss = double.NaN;
            port4OutLoss = double.NaN;
            port5InLoss = double.NaN;
            port5OutLoss = double.NaN;
            port6InLoss = double.NaN;
            port6OutLoss = double.NaN;
            port7InLoss = double.NaN;
            port7OutLoss = double.NaN;
            port8InLoss = double.NaN;
            port8OutLoss = double.NaN;
            port9InLoss = double.NaN;
            port9OutLoss = double.NaN;
            port10InLoss = double.NaN;
            port10OutLoss = double.NaN;
            port11InLoss = double.NaN;
            port11OutLoss = double.NaN;
            port12InLoss = double.NaN;
            port12OutLoss = double.NaN;
            // Only the paired constructors set this flag to true.
            isLegacy = true;
        }

        /// <summary>
        /// Builds a paired row from 5 doubles: the frequency, then the In and Out losses for pairs
        /// 1/2 and 3/4. Pairs 5/6 through 11/12 and all single ports become NaN, and the row is
        /// flagged as legacy.
        /// </summary>
        public PathLossTableItem(double frequency,
            double port1Port2InLoss, double port1Port2OutLoss,
            double port3Port4InLoss, double port3Port4OutLoss)
        {
            this.frequency = frequency;
            this.port1Port2InLoss = port1Port2InLoss;
            this.port1Port2OutLoss = port1Port2OutLoss;
            this.port3Port4InLoss = port3Port4InLoss;
            this.port3Port4OutLoss = port3Port4OutLoss;
            // The four pairs not passed in are NaN, just as in the four-port per-port constructor.
            port5Port6InLoss = double.NaN;
            port5Port6OutLoss = double.NaN;
            port7Port8InLoss = double.NaN;
            port7Port8OutLoss = double.NaN;
            port9Port10InLoss = double.NaN;
            port9Port10OutLoss = double.NaN;
            port11Port12InLoss = double.NaN;
            port11Port12OutLoss = double.NaN;
            port1InLoss = double.NaN;
            port1OutLoss = double.NaN;
            port2InLoss = double.NaN;
            port2OutLoss = double.NaN;
            port3InLoss = double.NaN;
            port3OutLoss = double.NaN;
            port4InLoss = double.NaN;
            port4OutLoss = double.NaN;
            port5InLoss = double.NaN;
            port5OutLoss = double.NaN;
            port6InLoss = double.NaN;
            port6OutLoss = double.NaN;
            port7InLoss = double.NaN;
            port7OutLoss = double.NaN;
            port8InLoss = double.NaN;
            port8OutLoss = double.NaN;
            port9InLoss = double.NaN;
            port9OutLoss = double.NaN;
            port10InLoss = double.NaN;
            port10OutLoss = double.NaN;
            port11InLoss = double.NaN;
            port11OutLoss = double.NaN;
            port12InLoss = double.NaN;
            port12OutLoss = double.NaN;
            // Legacy like the six-pair form, so IsLegacy alone cannot tell the two paired sizes
            // apart.
            isLegacy = true;
        }

        /// <summary>
        /// Raised by the setter of the frequency and of each loss property, and only when the new
        /// value differs from the stored one. Constructors and the IsLegacy setter never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the row frequency in whatever unit the caller uses. The static helpers
        /// below convert between Hz and MHz but are never applied to this field here.
        /// </summary>
        public double Frequency
        {
            get { return frequency; }
            set 
            {
                // Assigning the current value raises no event. NaN compares unequal to itself,
                // though, so assigning NaN while the field already holds NaN stores it again and
                // raises the event on every assignment.
                if (frequency != value)
                {
                    frequency = value;
                    NotifyPropertyChanged("Frequency");
                }
            }
        }
        
        /// <summary>
        /// Every loss property follows this same pattern: get returns the field, and set stores the
        /// value and raises PropertyChanged only if it changed, with the same NaN exception as
        /// Frequency.
        /// </summary>
        public double Port1InLoss
        {
            get { return port1InLoss; }
            set
            {
                if (port1InLoss != value)
                {
                    port1InLoss = value;
                    // The string must match the property name exactly, or bound views will not see
                    // the change. Renaming a property means editing this literal as well.
                    NotifyPropertyChanged("Port1InLoss");
                }
            }
        }
        
        public double Port1OutLoss
        {
            get { return port1OutLoss; }
            set 
            {
                if (port1OutLoss != value)
                {
                    port1OutLoss = value;
                    NotifyPropertyChanged("Port1OutLoss");
                }
            }
        }
        
        public double Port2InLoss
        {
            get { return port2InLoss; }
            set 
            { 
                if (port2InLoss != value)
                {
                    port2InLoss = value;
                    NotifyPropertyChanged("Port2InLoss");
                }
            }
        }
        
        public double Port2OutLoss
        {
            get { return port2OutLoss; }
            set 
            {
                if (port2OutLoss != value)
                {
                    port2OutLoss = value;
                    NotifyPropertyChanged("Port2OutLoss");
                }
            }
        }
        
        public double Port3InLoss
        {
            get { return port3InLoss; }
            set 
            {
                if (port3InLoss != value)
                {
                    port3InLoss = value;
                    NotifyPropertyChanged("Port3InLoss");
                }
            }
        }
        
        public double Port3OutLoss
        {
            get { return port3OutLoss; }
            set 
            {
                if (port3OutLoss != value)
                {
                    port3OutLoss = value;
                    NotifyPropertyChanged("Port3OutLoss");
                }
            }
        }
        
        public double Port4InLoss
        {
            get { return port4InLoss; }
            set 
            {
                if (port4InLoss != value)
                {
                    port4InLoss = value;
                    NotifyPropertyChanged("Port4InLoss");
                }
            }
        }
        
        public double Port4OutLoss
        {
            get { return port4OutLoss; }
            set 
            {
                if (port4OutLoss != value)
                {
                    port4OutLoss = value;
                    NotifyPropertyChanged("Port4OutLoss");
                }
            }
        }

        /// <summary>
        /// Ports 5 to 12 read NaN on rows built with the four-port constructor or either paired
        /// constructor, unless they have been set here since.
        /// </summary>
        public double Port5InLoss
        {
            get { return port5InLoss; }
            set
            {
                if (port5InLoss != value)
                {
                    port5InLoss = value;
                    NotifyPropertyChanged("Port5InLoss");
                }
            }
        }

        public double Port5OutLoss
        {
            get { return port5OutLoss; }
            set
            {
                if (port5OutLoss != value)
                {
                    port5OutLoss = value;
                    NotifyPropertyChanged("Port5OutLoss");
                }
            }
        }

        public double Port6InLoss
        {
            get { return port6InLoss; }
            set
            {
                if (port6InLoss != value)
                {
                    port6InLoss = value;
                    NotifyPropertyChanged("Port6InLoss");
                }
            }
        }

        public double Port6OutLoss
        {
            get { return port6OutLoss; }
            set
            {
                if (port6OutLoss != value)
                {
                    port6OutLoss = value;
                    NotifyPropertyChanged("Port6OutLoss");
                }
            }
        }
        
        public double Port7InLoss
        {
            get { return port7InLoss; }
            set
            {
                if (port7InLoss != value)
                {
                    port7InLoss = value;
                    NotifyPropertyChanged("Port7InLoss");
                }
            }
        }
        
        public double Port7OutLoss
        {
            get { return port7OutLoss; }
            set
            {
                if (port7OutLoss != value)
                {
                    port7OutLoss = value;
                    NotifyPropertyChanged("Port7OutLoss");
                }
            }
        }
        
        public double Port8InLoss
        {
            get { return port8InLoss; }
            set 
            {
                if (port8InLoss != value)
                {
                    port8InLoss = value;
                    NotifyPropertyChanged("Port8InLoss");
                }
            }
        }
        
        public double Port8OutLoss
        {
            get { return port8OutLoss; }
            set
            {
                if (port8OutLoss != value)
                {
                    port8OutLoss = value;
                    NotifyPropertyChanged("Port8OutLoss");
                }
            }
        }
        
        public double Port9InLoss
        {
            get { return port9InLoss; }
            set
            {
                if (port9InLoss != value)
                {
                    port9InLoss = value;
                    NotifyPropertyChanged("Port9InLoss");
                }
            }
        }
        
        public double Port9OutLoss
        {
            get { return port9OutLoss; }
            set
            {
                if (port9OutLoss != value)
                {
                    port9OutLoss = value;
                    NotifyPropertyChanged("Port9OutLoss");
                }
            }
        }
        
        public double Port10InLoss
        {
            get { return port10InLoss; }
            set 
            {
                if (port10InLoss != value)
                {
                    port10InLoss = value;
                    NotifyPropertyChanged("Port10InLoss");
                }
            }
        }
        
        public double Port10OutLoss
        {
            get { return port10OutLoss; }
            set 
            {
                if (port10OutLoss != value)
                {
                    port10OutLoss = value;
                    NotifyPropertyChanged("Port10OutLoss");
                }
            }
        }
        
        public double Port11InLoss
        {
            get { return port11InLoss; }
            set 
            {
                if (port11InLoss != value)
                {
                    port11InLoss = value;
                    NotifyPropertyChanged("Port11InLoss");
                }
            }
        }
        
        public double Port11OutLoss
        {
            get { return port11OutLoss; }
            set 
            {
                if (port11OutLoss != value)
                {
                    port11OutLoss = value;
                    NotifyPropertyChanged("Port11OutLoss");
                }
            }
        }
        
        /// <summary>
        /// Port 12 is the highest single port. Only the twelve-port constructor or this setter
        /// gives it a value other than NaN.
        /// </summary>
        public double Port12InLoss
        {
            get { return port12InLoss; }
            set 
            {
                if (port12InLoss != value)
                {
                    port12InLoss = value;
                    NotifyPropertyChanged("Port12InLoss");
                }
            }
        }
        
        public double Port12OutLoss
        {
            get { return port12OutLoss; }
            set
            {
                if (port12OutLoss != value)
                {
                    port12OutLoss = value;
                    NotifyPropertyChanged("Port12OutLoss");
                }
            }
        }

        /// <summary>
        /// Pair values are independent fields. Setting one does not change the legacy flag and does
        /// not touch Port1InLoss or Port2InLoss.
        /// </summary>
        public double Port1Port2InLoss
        {
            get { return port1Port2InLoss; }
            set
            {
                if (port1Port2InLoss != value)
                {
                    port1Port2InLoss = value;
                    NotifyPropertyChanged("Port1Port2InLoss");
                }
            }
        }

        public double Port1Port2OutLoss
        {
            get { return port1Port2OutLoss; }
            set
            {
                if (port1Port2OutLoss != value)
                {
                    port1Port2OutLoss = value;
                    NotifyPropertyChanged("Port1Port2OutLoss");
                }
            }
        }

        public double Port3Port4InLoss
        {
            get { return port3Port4InLoss; }
            set
            {
                if (port3Port4InLoss != value)
                {
                    port3Port4InLoss = value;
                    NotifyPropertyChanged("Port3Port4InLoss");
                }
            }
        }

        public double Port3Port4OutLoss
        {
            get { return port3Port4OutLoss; }
            set
            {
                if (port3Port4OutLoss != value)
                {
                    port3Port4OutLoss = value;
                    NotifyPropertyChanged("Port3Port4OutLoss");
                }
            }
        }

        public double Port5Port6InLoss
        {
            get { return port5Port6InLoss; }
            set
            {
                if (port5Port6InLoss != value)
                {
                    port5Port6InLoss = value;
                    NotifyPropertyChanged("Port5Port6InLoss");
                }
            }
        }

        public double Port5Port6OutLoss
        {
            get { return port5Port6OutLoss; }
            set
            {
                if (port5Port6OutLoss != value)
                {
                    port5Port6OutLoss = value;
                    NotifyPropertyChanged("Port5Port6OutLoss");
                }
            }
        }

        public double Port7Port8InLoss
        {
            get { return port7Port8InLoss; }
            set
            {
                if (port7Port8InLoss != value)
                {
                    port7Port8InLoss = value;
                    NotifyPropertyChanged("Port7Port8InLoss");
                }
            }
        }

        public double Port7Port8OutLoss
        {
            get { return port7Port8OutLoss; }
            set
            {
                if (port7Port8OutLoss != value)
                {
                    port7Port8OutLoss = value;
                    NotifyPropertyChanged("Port7Port8OutLoss");
                }
            }
        }

        public double Port9Port10InLoss
        {
            get { return port9Port10InLoss; }
            set
            {
                if (port9Port10InLoss != value)
                {
                    port9Port10InLoss = value;
                    NotifyPropertyChanged("Port9Port10InLoss");
                }
            }
        }

        public double Port9Port10OutLoss
        {
            get { return port9Port10OutLoss; }
            set
            {
                if (port9Port10OutLoss != value)
                {
                    port9Port10OutLoss = value;
                    NotifyPropertyChanged("Port9Port10OutLoss");
                }
            }
        }

        /// <summary>
        /// The 11/12 pair is the last one. Only the six-pair constructor or this setter gives it a
        /// value other than NaN.
        /// </summary>
        public double Port11Port12InLoss
        {
            get { return port11Port12InLoss; }
            set
            {
                if (port11Port12InLoss != value)
                {
                    port11Port12InLoss = value;
                    NotifyPropertyChanged("Port11Port12InLoss");
                }
            }
        }

        public double Port11Port12OutLoss
        {
            get { return port11Port12OutLoss; }
            set
            {
                if (port11Port12OutLoss != value)
                {
                    port11Port12OutLoss = value;
                    NotifyPropertyChanged("Port11Port12OutLoss");
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter stores the value with no change check and
        /// raises no PropertyChanged. A view bound to it will therefore not refresh on change, and
        /// switching it does not convert or clear any loss values.
        /// </summary>
        public bool IsLegacy
        {
            get { return isLegacy; }
            set { isLegacy = value; }
        }

        /// <summary>
        /// Raises PropertyChanged with this row as the sender and the given property name. With no
        /// subscribers attached, it does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static and independent of any row. It divides by 1e6, so 5,180,000,000 Hz gives 5180
        /// MHz, and NaN stays NaN.
        /// </summary>
        public static double FrequencyHzToMHz(double freq)
        {
            return freq / FrequencyScaleFactor;
        }

        /// <summary>
        /// The inverse of FrequencyHzToMHz: 2450 MHz times 1e6 gives 2,450,000,000 Hz. Because of
        /// floating-point rounding, converting to MHz and back is not guaranteed to return the
        /// exact original bits.
        /// </summary>
        public static double FrequencyMHzToHz(double freq)
        {
            return freq * FrequencyScaleFactor;

        }
    }
}
