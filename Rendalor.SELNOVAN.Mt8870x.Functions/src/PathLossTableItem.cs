/*
 * Holds one row of a path loss table: a frequency in MHz plus in and out loss values in dB, either
 * per port for ports 1 to 12 or per port pair from 1/2 to 11/12, with unfilled slots kept as NaN.
 * The constructor chosen decides which set is filled and whether the legacy flag is set. That
 * flag, together with the static Mt8870x.MaxNumberOfPorts, then picks the layout that Error
 * validates, that WriteEntry sends to the instrument's path loss table and that ReadEntry fills
 * back from it. Property setters raise PropertyChanged and the IDataErrorInfo members return
 * per-field range messages, so a binding client can edit and check a row. Equality and hashing go
 * by frequency alone.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.Mt8870x.Functions
{
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    /// <summary>
    /// Marked Serializable so the runtime serializers can store a row's fields, including the
    /// legacy flag and any NaN placeholders. Rows are told apart only by their frequency through
    /// Equals and GetHashCode; the loss values and the flag do not take part in identity.
    /// </summary>
    [Serializable]
    public class PathLossTableItem : IDataErrorInfo, INotifyPropertyChanged, IEquatable<PathLossTableItem>
    {
        /// <summary>
        /// Frequency bounds in MHz used by ValidateFrequency, inclusive at both ends: 10 and 7300
        /// pass, while 9.9 or 7300.5 produce a message. Nothing in the setters enforces them; they
        /// only feed validation text.
        /// </summary>
        private const double FrequencyUpperLimit = 7300;
        private const double FrequencyLowerLimit = 10;
        /// <summary>
        /// Converts between the MHz value stored here and the value placed in the driver entry.
        /// WriteEntry multiplies, so 2400 becomes 2.4e9, and ReadEntry divides, so 2.4e9 read back
        /// becomes 2400 again.
        /// </summary>
        private const double FrequencyScaleFactor = 1e6;
        /// <summary>
        /// Unit text that appears only inside the frequency validation message, for example
        /// "Frequency must be between 10 and 7300 MHz".
        /// </summary>
        private const String FrequencyUnits = "MHz";

        /// <summary>
        /// Inclusive bounds shared by every loss value, per port or per pair: -100 and 100 pass,
        /// 100.1 or -100.5 produce a message naming the field.
        /// </summary>
        private const double LossUpperLimit = 100;
        private const double LossLowerLimit = -100;
        /// <summary>
        /// Unit text appended to every loss validation message.
        /// </summary>
        private const String LossUnits = "dB";

        /// <summary>
        /// Raised by each double property's setter when its stored value changes. Constructors,
        /// ReadEntry and the IsLegacy setter write fields directly and raise nothing, so a bound
        /// view does not hear about those changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Contructor
        /// </summary>
        public PathLossTableItem()
        {
            // An empty row: frequency and every loss slot start as NaN. ValidateSetting lets NaN
            // through because NaN is neither below nor above any limit, so a fresh row reports no
            // errors from Error or the indexer until real values are entered.
            this.frequency = double.NaN;
            this.port1InLoss = double.NaN;
            this.port1OutLoss = double.NaN;
            this.port2InLoss = double.NaN;
            this.port2OutLoss = double.NaN;
            this.port3InLoss = double.NaN;
            this.port3OutLoss = double.NaN;
            this.port4InLoss = double.NaN;
            this.port4OutLoss = double.NaN;
            this.port5InLoss = double.NaN;
            this.port5OutLoss = double.NaN;
            this.port6InLoss = double.NaN;
            this.port6OutLoss = double.NaN;
            this.port7InLoss = double.NaN;
            this.port7OutLoss = double.NaN;
            this.port8InLoss = double.NaN;
            this.port8OutLoss = double.NaN;
            this.port9InLoss = double.NaN;
            this.port9OutLoss = double.NaN;
            this.port10InLoss = double.NaN;
            this.port10OutLoss = double.NaN;
            this.port11InLoss = double.NaN;
            this.port11OutLoss = double.NaN;
            this.port12InLoss = double.NaN;
            this.port12OutLoss = double.NaN;
            this.port1Port2InLoss = double.NaN;
            this.port1Port2OutLoss = double.NaN;
            this.port3Port4InLoss = double.NaN;
            this.port3Port4OutLoss = double.NaN;
            this.port5Port6InLoss = double.NaN;
            this.port5Port6OutLoss = double.NaN;
            this.port7Port8InLoss = double.NaN;
            this.port7Port8OutLoss = double.NaN;
            this.port9Port10InLoss = double.NaN;
            this.port9Port10OutLoss = double.NaN;
            this.port11Port12InLoss = double.NaN;
            this.port11Port12OutLoss = double.NaN;
            // Non-legacy by default, so when MaxNumberOfPorts is not eMaxPortNumber.Four the
            // per-port fields for ports 1 to 4 are the ones validated, written and read, unless
            // IsLegacy is set afterwards.
            this.isLegacy = false;
        }

        /// <summary>
        /// Create a new instance of a Path Loss Table Item with absoulte loss values for 6 GHz 
        /// </summary>
        /// <param name="frequency">The frequency for this item</param>
        /// <param name="port1InLoss">Port 1 Absolute In Loss value for this frequency</param>
        /// <param name="port1OutLoss">Port 1 Absolute Out Loss value for this frequency</param>
        /// <param name="port2InLoss">Port 2 Absolute In Loss value for this frequency</param>
        /// <param name="port2OutLoss">Port 2 Absolute Out Loss value for this frequency</param>
        /// <param name="port3InLoss">Port 3 Absolute In Loss value for this frequency</param>
        /// <param name="port3OutLoss">Port 3 Absolute Out Loss value for this frequency</param>
        /// <param name="port4InLoss">Port 4 Absolute In Loss value for this frequency</param>
        /// <param name="port4OutLoss">Port 4 Absolute Out Loss value for this frequency</param>
        /// <param name="port5InLoss">Port 5 Absolute In Loss value for this frequency</param>
        /// <param name="port5OutLoss">Port 5 Absolute Out Loss value for this frequency</param>
        /// <param name="port6InLoss">Port 6 Absolute In Loss value for this frequency</param>
        /// <param name="port6OutLoss">Port 6 Absolute Out Loss value for this frequency</param>
        /// <param name="port7InLoss">Port 7 Absolute In Loss value for this frequency</param>
        /// <param name="port7OutLoss">Port 7 Absolute Out Loss value for this frequency</param>
        /// <param name="port8InLoss">Port 8 Absolute In Loss value for this frequency</param>
        /// <param name="port8OutLoss">Port 8 Absolute Out Loss value for this frequency</param>
        /// <param name="port9InLoss">Port 9 Absolute In Loss value for this frequency</param>
        /// <param name="port9OutLoss">Port 9 Absolute Out Loss value for this frequency</param>
        /// <param name="port10InLoss">Port 10 Absolute In Loss value for this frequency</param>
        /// <param name="port10OutLoss">Port 10 Absolute Out Loss value for this frequency</param>
        /// <param name="port11InLoss">Port 11 Absolute In Loss value for this frequency</param>
        /// <param name="port11OutLoss">Port 11 Absolute Out Loss value for this frequency</param>
        /// <param name="port12InLoss">Port 12 Absolute In Loss value for this frequency</param>
        /// <param name="port12OutLoss">Port 12 Absolute Out Loss value for this frequency</param>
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
            // The frequency is stored as given, in MHz, with no range check; an out-of-range value
            // shows up only later through Error or the indexer.
            this.frequency = frequency;

            // All twelve per-port in and out values are taken, which is exactly the set WriteEntry
            // sends and ReadEntry fills when MaxNumberOfPorts is eMaxPortNumber.Four.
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

            // The pair slots have no values in this layout and are set to NaN, so asking the
            // indexer about any pair property returns an empty message.
            this.port1Port2InLoss = double.NaN;
            this.port1Port2OutLoss = double.NaN;
            this.port3Port4InLoss = double.NaN;
            this.port3Port4OutLoss = double.NaN;
            this.port5Port6InLoss = double.NaN;
            this.port5Port6OutLoss = double.NaN;
            this.port7Port8InLoss = double.NaN;
            this.port7Port8OutLoss = double.NaN;
            this.port9Port10InLoss = double.NaN;
            this.port9Port10OutLoss = double.NaN;
            this.port11Port12InLoss = double.NaN;
            this.port11Port12OutLoss = double.NaN;
            // Non-legacy, so when MaxNumberOfPorts is not eMaxPortNumber.Four, WriteEntry sends
            // only ports 1 to 4 of the twelve given here and Error checks only those four.
            this.isLegacy = false;
        }

        /// <summary>
        /// Create a new instance of a Path Loss Table Item with absoulte loss values for 3 GHz
        /// </summary>
        /// <param name="frequency">The frequency for this item</param>
        /// <param name="port1InLoss">Port 1 Absolute In Loss value for this frequency</param>
        /// <param name="port1OutLoss">Port 1 Absolute Out Loss value for this frequency</param>
        /// <param name="port2InLoss">Port 2 Absolute In Loss value for this frequency</param>
        /// <param name="port2OutLoss">Port 2 Absolute Out Loss value for this frequency</param>
        /// <param name="port3InLoss">Port 3 Absolute In Loss value for this frequency</param>
        /// <param name="port3OutLoss">Port 3 Absolute Out Loss value for this frequency</param>
        /// <param name="port4InLoss">Port 4 Absolute In Loss value for this frequency</param>
        /// <param name="port4OutLoss">Port 4 Absolute Out Loss value for this frequency</param>
        public PathLossTableItem(double frequency,
                                 double port1InLoss, double port1OutLoss,
                                 double port2InLoss, double port2OutLoss,
                                 double port3InLoss, double port3OutLoss,
                                 double port4InLoss, double port4OutLoss)
        {
            // Same frequency handling as the twelve-port constructor: stored in MHz, unchecked
            // until validation runs.
            this.frequency = frequency;

            // Only ports 1 to 4 are supplied, matching the nine-value driver entry that WriteEntry
            // builds for a non-legacy row when MaxNumberOfPorts is not eMaxPortNumber.Four.
            this.port1InLoss = port1InLoss;
            this.port1OutLoss = port1OutLoss;
            this.port2InLoss = port2InLoss;
            this.port2OutLoss = port2OutLoss;
            this.port3InLoss = port3InLoss;
            this.port3OutLoss = port3OutLoss;
            this.port4InLoss = port4InLoss;
            this.port4OutLoss = port4OutLoss;

            // Ports 5 to 12 become NaN. When MaxNumberOfPorts is eMaxPortNumber.Four, Error still
            // passes them since NaN meets neither bound, and WriteEntry hands these NaN slots to
            // the driver entry as they are.
            this.port5InLoss = double.NaN;
            this.port5OutLoss = double.NaN;
            this.port6InLoss = double.NaN;
            this.port6OutLoss = double.NaN;
            this.port7InLoss = double.NaN;
            this.port7OutLoss = double.NaN;
            this.port8InLoss = double.NaN;
            this.port8OutLoss = double.NaN;
            this.port9InLoss = double.NaN;
            this.port9OutLoss = double.NaN;
            this.port10InLoss = double.NaN;
            this.port10OutLoss = double.NaN;
            this.port11InLoss = double.NaN;
            this.port11OutLoss = double.NaN;
            this.port12InLoss = double.NaN;
            this.port12OutLoss = double.NaN;

            // No pair values in this layout; the slots stay NaN so the indexer reports nothing for
            // them.
            this.port1Port2InLoss = double.NaN;
            this.port1Port2OutLoss = double.NaN;
            this.port3Port4InLoss = double.NaN;
            this.port3Port4OutLoss = double.NaN;
            this.port5Port6InLoss = double.NaN;
            this.port5Port6OutLoss = double.NaN;
            this.port7Port8InLoss = double.NaN;
            this.port7Port8OutLoss = double.NaN;
            this.port9Port10InLoss = double.NaN;
            this.port9Port10OutLoss = double.NaN;
            this.port11Port12InLoss = double.NaN;
            this.port11Port12OutLoss = double.NaN;
            // Non-legacy, so the per-port fields are the ones Error, WriteEntry and ReadEntry use
            // on either port count.
            this.isLegacy = false;
        }

        /// <summary>
        /// Create a new instance of a Path Loss Table Item with absoulte loss values for 6 GHz Legacy Model
        /// </summary>
        /// <param name="frequency">The frequency for this item</param>
        /// <param name="port1Port2InLoss">Port 1/Port 2 Absolute In Loss value for this frequency</param>
        /// <param name="port1Port2OutLoss">Port 1/Port 2 Absolute Out Loss value for this frequency</param>
        /// <param name="port3Port4InLoss">Port 3/Port 4 Absolute In Loss value for this frequency</param>
        /// <param name="port3Port4OutLoss">Port 3/Port 4 Absolute Out Loss value for this frequency</param>
        /// <param name="port5Port6InLoss">Port 5/Port 6 Absolute In Loss value for this frequency</param>
        /// <param name="port5Port6OutLoss">Port 5/Port 6 Absolute Out Loss value for this frequency</param>
        /// <param name="port7Port8InLoss">Port 7/Port 8 Absolute In Loss value for this frequency</param>
        /// <param name="port7Port8OutLoss">Port 7/Port 8 Absolute Out Loss value for this frequency</param>
        /// <param name="port9Port10InLoss">Port 9/Port 10 Absolute In Loss value for this frequency</param>
        /// <param name="port9Port10OutLoss">Port 9/Port 10 Absolute Out Loss value for this frequency</param>
        /// <param name="port11Port12InLoss">Port 11/Port 12 Absolute In Loss value for this frequency</param>
        /// <param name="port11Port12OutLoss">Port 11/Port 12 Absolute Out Loss value for this frequency</param>
        public PathLossTableItem(double frequency,
                                 double port1Port2InLoss, double port1Port2OutLoss,
                                 double port3Port4InLoss, double port3Port4OutLoss,
                                 double port5Port6InLoss, double port5Port6OutLoss,
                                 double port7Port8InLoss, double port7Port8OutLoss,
                                 double port9Port10InLoss, double port9Port10OutLoss,
                                 double port11Port12InLoss, double port11Port12OutLoss)
        {
            // Frequency is stored in MHz unchecked, as in the other constructors; this overload
            // takes six pair slots instead of per-port values.
            this.frequency = frequency;

            // The six pair values are stored, but only pairs 1/2 and 3/4 are validated by Error,
            // sent by WriteEntry or filled by ReadEntry; pairs 5/6 to 11/12 can be checked only
            // through the indexer.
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

            // Every per-port slot becomes NaN. When MaxNumberOfPorts is eMaxPortNumber.Four, Error
            // and WriteEntry use these per-port slots regardless of the legacy flag, so such a row
            // passes validation and sends NaN values.
            this.port1InLoss = double.NaN;
            this.port1OutLoss = double.NaN;
            this.port2InLoss = double.NaN;
            this.port2OutLoss = double.NaN;
            this.port3InLoss = double.NaN;
            this.port3OutLoss = double.NaN;
            this.port4InLoss = double.NaN;
            this.port4OutLoss = double.NaN;
            this.port5InLoss = double.NaN;
            this.port5OutLoss = double.NaN;
            this.port6InLoss = double.NaN;
            this.port6OutLoss = double.NaN;
            this.port7InLoss = double.NaN;
            this.port7OutLoss = double.NaN;
            this.port8InLoss = double.NaN;
            this.port8OutLoss = double.NaN;
            this.port9InLoss = double.NaN;
            this.port9OutLoss = double.NaN;
            this.port10InLoss = double.NaN;
            this.port10OutLoss = double.NaN;
            this.port11InLoss = double.NaN;
            this.port11OutLoss = double.NaN;
            this.port12InLoss = double.NaN;
            this.port12OutLoss = double.NaN;

            // Marks the row as legacy. On the port count that is not eMaxPortNumber.Four this
            // makes Error check pairs 1/2 and 3/4, WriteEntry build the five-value pair entry, and
            // ReadEntry request a legacy entry from the driver.
            this.isLegacy = true;
        }

        /// <summary>
        /// Create a new instance of a Path Loss Table Item with absoulte loss values for 3 GHz Legacy Model
        /// </summary>
        /// <param name="frequency">The frequency for this item</param>
        /// <param name="port1Port2InLoss">Port 1/Port 2 Absolute In Loss value for this frequency</param>
        /// <param name="port1Port2OutLoss">Port 1/Port 2 Absolute Out Loss value for this frequency</param>
        /// <param name="port3Port4InLoss">Port 3/Port 4 Absolute In Loss value for this frequency</param>
        /// <param name="port3Port4OutLoss">Port 3/Port 4 Absolute Out Loss value for this frequency</param>
        public PathLossTableItem(double frequency,
                                 double port1Port2InLoss, double port1Port2OutLoss,
                                 double port3Port4InLoss, double port3Port4OutLoss)
        {
            // Frequency is kept in MHz, unchecked, exactly as in the other constructors.
            this.frequency = frequency;

            // Only the first two pairs are supplied, which is the full set WriteEntry sends for a
            // legacy row when MaxNumberOfPorts is not eMaxPortNumber.Four.
            this.port1Port2InLoss = port1Port2InLoss;
            this.port1Port2OutLoss = port1Port2OutLoss;
            this.port3Port4InLoss = port3Port4InLoss;
            this.port3Port4OutLoss = port3Port4OutLoss;

            // Remaining pair slots are set to NaN, so their indexer checks return empty messages.
            this.port5Port6InLoss = double.NaN;
            this.port5Port6OutLoss = double.NaN;
            this.port7Port8InLoss = double.NaN;
            this.port7Port8OutLoss = double.NaN;
            this.port9Port10InLoss = double.NaN;
            this.port9Port10OutLoss = double.NaN;
            this.port11Port12InLoss = double.NaN;
            this.port11Port12OutLoss = double.NaN;

            // All per-port slots are NaN in a legacy row; they pass validation and, if
            // MaxNumberOfPorts is eMaxPortNumber.Four, are what WriteEntry sends.
            this.port1InLoss = double.NaN;
            this.port1OutLoss = double.NaN;
            this.port2InLoss = double.NaN;
            this.port2OutLoss = double.NaN;
            this.port3InLoss = double.NaN;
            this.port3OutLoss = double.NaN;
            this.port4InLoss = double.NaN;
            this.port4OutLoss = double.NaN;
            this.port5InLoss = double.NaN;
            this.port5OutLoss = double.NaN;
            this.port6InLoss = double.NaN;
            this.port6OutLoss = double.NaN;
            this.port7InLoss = double.NaN;
            this.port7OutLoss = double.NaN;
            this.port8InLoss = double.NaN;
            this.port8OutLoss = double.NaN;
            this.port9InLoss = double.NaN;
            this.port9OutLoss = double.NaN;
            this.port10InLoss = double.NaN;
            this.port10OutLoss = double.NaN;
            this.port11InLoss = double.NaN;
            this.port11OutLoss = double.NaN;
            this.port12InLoss = double.NaN;
            this.port12OutLoss = double.NaN;

            // Legacy, so pair fields rather than per-port fields drive Error, WriteEntry and
            // ReadEntry on the port count that is not eMaxPortNumber.Four.
            this.isLegacy = true;
        }

        /// <summary>
        /// Frequency in MHz, the unit shown in validation messages and the value WriteEntry
        /// multiplies by FrequencyScaleFactor before handing it to the driver.
        /// </summary>
        private double frequency;
        public double Frequency
        {
            get { return this.frequency; }
            set
            {
                // Only a change raises the event. NaN never compares equal to itself, so assigning
                // NaN over a NaN field still counts as a change and raises PropertyChanged again;
                // the loss setters below behave the same way.
                if (this.frequency != value)
                {
                    this.frequency = value;
                    // The name passed has to match the property name exactly, since binding
                    // clients and this class's indexer both look properties up by that string.
                    NotifyPropertyChanged("Frequency");
                }
            }
        }
        /// <summary>
        /// Port 1 In loss in dB, range-checked by ValidateP1InLossValue. Ports 1 to 12 each have an
        /// In and an Out field with the same setter pattern and event naming.
        /// </summary>
        private double port1InLoss;
        public double Port1InLoss
        {
            get { return this.port1InLoss; }
            set
            {
                // Same change test as Frequency: an equal value raises nothing, NaN over NaN
                // raises again.
                if (this.port1InLoss != value)
                {
                    this.port1InLoss = value;
                    NotifyPropertyChanged("Port1InLoss");
                }
            }
        }
        private double port1OutLoss;
        public double Port1OutLoss
        {
            get { return this.port1OutLoss; }
            set
            {
                if (this.port1OutLoss != value)
                {
                    this.port1OutLoss = value;
                    NotifyPropertyChanged("Port1OutLoss");
                }
            }
        }
        private double port2InLoss;
        public double Port2InLoss
        {
            get { return this.port2InLoss; }
            set
            {
                if (this.port2InLoss != value)
                {
                    this.port2InLoss = value;
                    NotifyPropertyChanged("Port2InLoss");
                }
            }
        }
        private double port2OutLoss;
        public double Port2OutLoss
        {
            get { return this.port2OutLoss; }
            set
            {
                if (this.port2OutLoss != value)
                {
                    this.port2OutLoss = value;
                    NotifyPropertyChanged("Port2OutLoss");
                }
            }
        }
        private double port3InLoss;
        public double Port3InLoss
        {
            get { return this.port3InLoss; }
            set
            {
                if (this.port3InLoss != value)
                {
                    this.port3InLoss = value;
                    NotifyPropertyChanged("Port3InLoss");
                }
            }
        }
        private double port3OutLoss;
        public double Port3OutLoss
        {
            get { return this.port3OutLoss; }
            set
            {
                if (this.port3OutLoss != value)
                {
                    this.port3OutLoss = value;
                    NotifyPropertyChanged("Port3OutLoss");
                }
            }
        }
        private double port4InLoss;
        public double Port4InLoss
        {
            get { return this.port4InLoss; }
            set
            {
                if (this.port4InLoss != value)
                {
                    this.port4InLoss = value;
                    NotifyPropertyChanged("Port4InLoss");
                }
            }
        }
        private double port4OutLoss;
        public double Port4OutLoss
        {
            get { return this.port4OutLoss; }
            set
            {
                if (this.port4OutLoss != value)
                {
                    this.port4OutLoss = value;
                    NotifyPropertyChanged("Port4OutLoss");
                }
            }
        }
        /// <summary>
        /// Ports 5 to 12 are filled only by their setters, by the twelve-port constructor, or by
        /// ReadEntry when MaxNumberOfPorts is eMaxPortNumber.Four, and WriteEntry sends them only
        /// in that case.
        /// </summary>
        private double port5InLoss;
        public double Port5InLoss
        {
            get { return this.port5InLoss; }
            set
            {
                if (this.port5InLoss != value)
                {
                    this.port5InLoss = value;
                    NotifyPropertyChanged("Port5InLoss");
                }
            }
        }
        private double port5OutLoss;
        public double Port5OutLoss
        {
            get { return this.port5OutLoss; }
            set
            {
                if (this.port5OutLoss != value)
                {
                    this.port5OutLoss = value;
                    NotifyPropertyChanged("Port5OutLoss");
                }
            }
        }
        private double port6InLoss;
        public double Port6InLoss
        {
            get { return this.port6InLoss; }
            set
            {
                if (this.port6InLoss != value)
                {
                    this.port6InLoss = value;
                    NotifyPropertyChanged("Port6InLoss");
                }
            }
        }
        private double port6OutLoss;
        public double Port6OutLoss
        {
            get { return this.port6OutLoss; }
            set
            {
                if (this.port6OutLoss != value)
                {
                    this.port6OutLoss = value;
                    NotifyPropertyChanged("Port6OutLoss");
                }
            }
        }
        private double port7InLoss;
        public double Port7InLoss
        {
            get { return this.port7InLoss; }
            set
            {
                if (this.port7InLoss != value)
                {
                    this.port7InLoss = value;
                    NotifyPropertyChanged("Port7InLoss");
                }
            }
        }
        private double port7OutLoss;
        public double Port7OutLoss
        {
            get { return this.port7OutLoss; }
            set
            {
                if (this.port7OutLoss != value)
                {
                    this.port7OutLoss = value;
                    NotifyPropertyChanged("Port7OutLoss");
                }
            }
        }
        private double port8InLoss;
        public double Port8InLoss
        {
            get { return this.port8InLoss; }
            set
            {
                if (this.port8InLoss != value)
                {
                    this.port8InLoss = value;
                    NotifyPropertyChanged("Port8InLoss");
                }
            }
        }
        private double port8OutLoss;
        public double Port8OutLoss
        {
            get { return this.port8OutLoss; }
            set
            {
                if (this.port8OutLoss != value)
                {
                    this.port8OutLoss = value;
                    NotifyPropertyChanged("Port8OutLoss");
                }
            }
        }
        private double port9InLoss;
        public double Port9InLoss
        {
            get { return this.port9InLoss; }
            set
            {
                if (this.port9InLoss != value)
                {
                    this.port9InLoss = value;
                    NotifyPropertyChanged("Port9InLoss");
                }
            }
        }
        private double port9OutLoss;
        public double Port9OutLoss
        {
            get { return this.port9OutLoss; }
            set
            {
                if (this.port9OutLoss != value)
                {
                    this.port9OutLoss = value;
                    NotifyPropertyChanged("Port9OutLoss");
                }
            }
        }
        private double port10InLoss;
        public double Port10InLoss
        {
            get { return this.port10InLoss; }
            set
            {
                if (this.port10InLoss != value)
                {
                    this.port10InLoss = value;
                    NotifyPropertyChanged("Port10InLoss");
                }
            }
        }
        private double port10OutLoss;
        public double Port10OutLoss
        {
            get { return this.port10OutLoss; }
            set
            {
                if (this.port10OutLoss != value)
                {
                    this.port10OutLoss = value;
                    NotifyPropertyChanged("Port10OutLoss");
                }
            }
        }
        private double port11InLoss;
        public double Port11InLoss
        {
            get { return this.port11InLoss; }
            set
            {
                if (this.port11InLoss != value)
                {
                    this.port11InLoss = value;
                    NotifyPropertyChanged("Port11InLoss");
                }
            }
        }
        private double port11OutLoss;
        public double Port11OutLoss
        {
            get { return this.port11OutLoss; }
            set
            {
                if (this.port11OutLoss != value)
                {
                    this.port11OutLoss = value;
                    NotifyPropertyChanged("Port11OutLoss");
                }
            }
        }
        private double port12InLoss;
        public double Port12InLoss
        {
            get { return this.port12InLoss; }
            set
            {
                if (this.port12InLoss != value)
                {
                    this.port12InLoss = value;
                    NotifyPropertyChanged("Port12InLoss");
                }
            }
        }
        private double port12OutLoss;
        public double Port12OutLoss
        {
            get { return this.port12OutLoss; }
            set
            {
                if (this.port12OutLoss != value)
                {
                    this.port12OutLoss = value;
                    NotifyPropertyChanged("Port12OutLoss");
                }
            }
        }
        /// <summary>
        /// Port 1/Port 2 pair loss in dB, used by legacy rows. Pairs 1/2 and 3/4 are the only pair
        /// fields that Error, WriteEntry and ReadEntry touch, and only when the row is legacy and
        /// MaxNumberOfPorts is not eMaxPortNumber.Four.
        /// </summary>
        private double port1Port2InLoss;
        public double Port1Port2InLoss
        {
            get { return this.port1Port2InLoss; }
            set
            {
                if (this.port1Port2InLoss != value)
                {
                    this.port1Port2InLoss = value;
                    NotifyPropertyChanged("Port1Port2InLoss");
                }
            }
        }
        private double port1Port2OutLoss;
        public double Port1Port2OutLoss
        {
            get { return this.port1Port2OutLoss; }
            set
            {
                if (this.port1Port2OutLoss != value)
                {
                    this.port1Port2OutLoss = value;
                    NotifyPropertyChanged("Port1Port2OutLoss");
                }
            }
        }
        private double port3Port4InLoss;
        public double Port3Port4InLoss
        {
            get { return this.port3Port4InLoss; }
            set
            {
                if (this.port3Port4InLoss != value)
                {
                    this.port3Port4InLoss = value;
                    NotifyPropertyChanged("Port3Port4InLoss");
                }
            }
        }
        private double port3Port4OutLoss;
        public double Port3Port4OutLoss
        {
            get { return this.port3Port4OutLoss; }
            set
            {
                if (this.port3Port4OutLoss != value)
                {
                    this.port3Port4OutLoss = value;
                    NotifyPropertyChanged("Port3Port4OutLoss");
                }
            }
        }
        private double port5Port6InLoss;
        public double Port5Port6InLoss
        {
            get { return this.port5Port6InLoss; }
            set
            {
                if (this.port5Port6InLoss != value)
                {
                    this.port5Port6InLoss = value;
                    NotifyPropertyChanged("Port5Port6InLoss");
                }
            }
        }
        private double port5Port6OutLoss;
        public double Port5Port6OutLoss
        {
            get { return this.port5Port6OutLoss; }
            set
            {
                if (this.port5Port6OutLoss != value)
                {
                    this.port5Port6OutLoss = value;
                    NotifyPropertyChanged("Port5Port6OutLoss");
                }
            }
        }
        private double port7Port8InLoss;
        public double Port7Port8InLoss
        {
            get { return this.port7Port8InLoss; }
            set
            {
                if (this.port7Port8InLoss != value)
                {
                    this.port7Port8InLoss = value;
                    NotifyPropertyChanged("Port7Port8InLoss");
                }
            }
        }
        private double port7Port8OutLoss;
        public double Port7Port8OutLoss
        {
            get { return this.port7Port8OutLoss; }
            set
            {
                if (this.port7Port8OutLoss != value)
                {
                    this.port7Port8OutLoss = value;
                    NotifyPropertyChanged("Port7Port8OutLoss");
                }
            }
        }
        private double port9Port10InLoss;
        public double Port9Port10InLoss
        {
            get { return this.port9Port10InLoss; }
            set
            {
                if (this.port9Port10InLoss != value)
                {
                    this.port9Port10InLoss = value;
                    NotifyPropertyChanged("Port9Port10InLoss");
                }
            }
        }
        private double port9Port10OutLoss;
        public double Port9Port10OutLoss
        {
            get { return this.port9Port10OutLoss; }
            set
            {
                if (this.port9Port10OutLoss != value)
                {
                    this.port9Port10OutLoss = value;
                    NotifyPropertyChanged("Port9Port10OutLoss");
                }
            }
        }
        private double port11Port12InLoss;
        public double Port11Port12InLoss
        {
            get { return this.port11Port12InLoss; }
            set
            {
                if (this.port11Port12InLoss != value)
                {
                    this.port11Port12InLoss = value;
                    NotifyPropertyChanged("Port11Port12InLoss");
                }
            }
        }
        private double port11Port12OutLoss;
        public double Port11Port12OutLoss
        {
            get { return this.port11Port12OutLoss; }
            set
            {
                if (this.port11Port12OutLoss != value)
                {
                    this.port11Port12OutLoss = value;
                    NotifyPropertyChanged("Port11Port12OutLoss");
                }
            }
        }
        /// <summary>
        /// Selects the pair layout over the per-port layout, but only when MaxNumberOfPorts is not
        /// eMaxPortNumber.Four; in the Four case every path uses per-port fields whatever this flag
        /// says.
        /// </summary>
        private bool isLegacy;
        public bool IsLegacy
        {
            get { return this.isLegacy; }
            // Unlike the loss properties this setter raises no PropertyChanged, and switching it
            // neither clears nor converts the other layout's values. ReadEntry passes it to the
            // driver to choose which entry form to fetch, so it must be right before ReadEntry is
            // called.
            set { this.isLegacy = value; }
        }

        /// <summary>
        /// Row-level IDataErrorInfo text: the message of each checked field that is out of range,
        /// joined by CRLF, or an empty string when every checked field passes.
        /// </summary>
        public String Error
        {
            get
            {
                // Starts empty, so a row with no failing fields returns String.Empty rather than
                // null.
                String errorMessages = String.Empty;
                // Frequency is checked first and on every layout, so its message, if any, leads
                // the result.
                String errorMessage = ValidateFrequency();
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    errorMessages += String.Format("{0}\r\n", errorMessage);
                }

                // The layout is chosen from the static MaxNumberOfPorts with the same test
                // WriteEntry and ReadEntry use, so the fields checked here are the ones those
                // methods send to or read from the driver.
                if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Four)
                {
                    // In this branch all twenty-four per-port values are checked in port order, In
                    // before Out, and the legacy flag is not consulted at all.
                    errorMessage = ValidateP1InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP1OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP2InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP2OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP3InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP3OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP4InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP4OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP5InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP5OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP6InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP6OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP7InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP7OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP8InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP8OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP9InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP9OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP10InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP10OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP11InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP11OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP12InLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }

                    errorMessage = ValidateP12OutLossValue();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessages += String.Format("{0}\r\n", errorMessage);
                    }
                }
                else
                {
                    // On the other port count the legacy flag decides between two pair checks and
                    // eight per-port checks.
                    if (isLegacy == true)
                    {
                        // Legacy rows check only pairs 1/2 and 3/4, In before Out, which are the
                        // four values WriteEntry sends for them.
                        errorMessage = ValidateP1P2InLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP1P2OutLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP3P4InLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP3P4OutLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }
                    }
                    else
                    {
                        // Non-legacy rows check ports 1 to 4 only; values in ports 5 to 12 are
                        // neither validated nor sent in this case.
                        errorMessage = ValidateP1InLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP1OutLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP2InLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP2OutLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP3InLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP3OutLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP4InLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }

                        errorMessage = ValidateP4OutLossValue();
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessages += String.Format("{0}\r\n", errorMessage);
                        }
                    }
                }

                // Each message was appended with a trailing CRLF, so trimming removes only the
                // last one: two failures read "A\r\nB", one reads "A", and none stays empty.
                return errorMessages.TrimEnd(new char[]{'\r', '\n'});
            }
        }

        /// <summary>
        /// Per-property IDataErrorInfo check. It returns the range message for the named property
        /// regardless of layout, legacy flag or MaxNumberOfPorts, so a field can show an error here
        /// even when Error skips it.
        /// </summary>
        public String this[String propertyName]
        {
            get
            {
                // Names are matched with ordinal, case-sensitive equality, so they must match the
                // names the setters raise; "frequency" in lower case would fall through to the
                // empty result.
                if (propertyName == "Frequency")
                {
                    return ValidateFrequency();
                }

                if (propertyName == "Port1InLoss")
                {
                    return ValidateP1InLossValue();
                }
                if (propertyName == "Port1OutLoss")
                {
                    return ValidateP1OutLossValue();
                }
                if (propertyName == "Port2InLoss")
                {
                    return ValidateP2InLossValue();
                }
                if (propertyName == "Port2OutLoss")
                {
                    return ValidateP2OutLossValue();
                }
                if (propertyName == "Port3InLoss")
                {
                    return ValidateP3InLossValue();
                }
                if (propertyName == "Port3OutLoss")
                {
                    return ValidateP3OutLossValue();
                }
                if (propertyName == "Port4InLoss")
                {
                    return ValidateP4InLossValue();
                }
                if (propertyName == "Port4OutLoss")
                {
                    return ValidateP4OutLossValue();
                }
                if (propertyName == "Port5InLoss")
                {
                    return ValidateP5InLossValue();
                }
                if (propertyName == "Port5OutLoss")
                {
                    return ValidateP5OutLossValue();
                }
                if (propertyName == "Port6InLoss")
                {
                    return ValidateP6InLossValue();
                }
                if (propertyName == "Port6OutLoss")
                {
                    return ValidateP6OutLossValue();
                }
                if (propertyName == "Port7InLoss")
                {
                    return ValidateP7InLossValue();
                }
                if (propertyName == "Port7OutLoss")
                {
                    return ValidateP7OutLossValue();
                }
                if (propertyName == "Port8InLoss")
                {
                    return ValidateP8InLossValue();
                }
                if (propertyName == "Port8OutLoss")
                {
                    return ValidateP8OutLossValue();
                }
                if (propertyName == "Port9InLoss")
                {
                    return ValidateP9InLossValue();
                }
                if (propertyName == "Port9OutLoss")
                {
                    return ValidateP9OutLossValue();
                }
                if (propertyName == "Port10InLoss")
                {
                    return ValidateP10InLossValue();
                }
                if (propertyName == "Port10OutLoss")
                {
                    return ValidateP10OutLossValue();
                }
                if (propertyName == "Port11InLoss")
                {
                    return ValidateP11InLossValue();
                }
                if (propertyName == "Port11OutLoss")
                {
                    return ValidateP11OutLossValue();
                }
                if (propertyName == "Port12InLoss")
                {
                    return ValidateP12InLossValue();
                }
                if (propertyName == "Port12OutLoss")
                {
                    return ValidateP12OutLossValue();
                }
                // Every pair property is recognised here, including pairs 5/6 to 11/12, which
                // Error itself never checks.
                if (propertyName == "Port1Port2InLoss")
                {
                    return ValidateP1P2InLossValue();
                }
                if (propertyName == "Port1Port2OutLoss")
                {
                    return ValidateP1P2OutLossValue();
                }
                if (propertyName == "Port3Port4InLoss")
                {
                    return ValidateP3P4InLossValue();
                }
                if (propertyName == "Port3Port4OutLoss")
                {
                    return ValidateP3P4OutLossValue();
                }
                if (propertyName == "Port5Port6InLoss")
                {
                    return ValidateP5P6InLossValue();
                }
                if (propertyName == "Port5Port6OutLoss")
                {
                    return ValidateP5P6OutLossValue();
                }
                if (propertyName == "Port7Port8InLoss")
                {
                    return ValidateP7P8InLossValue();
                }
                if (propertyName == "Port7Port8OutLoss")
                {
                    return ValidateP7P8OutLossValue();
                }
                if (propertyName == "Port9Port10InLoss")
                {
                    return ValidateP9P10InLossValue();
                }
                if (propertyName == "Port9Port10OutLoss")
                {
                    return ValidateP9P10OutLossValue();
                }
                if (propertyName == "Port11Port12InLoss")
                {
                    return ValidateP11P12InLossValue();
                }
                if (propertyName == "Port11Port12OutLoss")
                {
                    return ValidateP11P12OutLossValue();
                }

                // Unknown names, a null name, IsLegacy and Error all fall through to an empty
                // string, which IDataErrorInfo treats as no error.
                return string.Empty;
            }
        }

        /// <summary>
        /// Two rows are equal when their frequencies differ by less than 1e-6 MHz; losses and the
        /// legacy flag are ignored. For example 2400 and 2400.0000005 are equal, while 2400 and
        /// 2400.00001 are not. other is dereferenced directly, so it must not be null.
        /// </summary>
        public bool Equals(PathLossTableItem other)
        {
            // If either frequency is NaN the difference is NaN and the comparison is false, so a
            // row with NaN frequency is not equal even to itself.
            return Math.Abs(this.Frequency - other.Frequency) < 1e-6;
        }

        /// <summary>
        /// Sends this row to the instrument by building one driver PathLossTableEntry and passing
        /// it to PathLoss.AddEntry. Values go as stored, with no range check and Error not
        /// consulted, so a table is written by calling this once per row.
        /// </summary>
        public void WriteEntry(Mt8870x mt8870x)
        {
            Driver.Types.PathLossTableEntry entry;

            // Same layout test as Error and ReadEntry, so whatever Error checked is what gets
            // sent.
            if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Four)
            {
                // Frequency is scaled from MHz by FrequencyScaleFactor, e.g. 2400 becomes 2.4e9,
                // and all twenty-four per-port values go, NaN slots included; the legacy flag is
                // ignored in this branch.
                entry = new Driver.Types.PathLossTableEntry(frequency * FrequencyScaleFactor,
                                                     this.port1InLoss, this.port1OutLoss,
                                                     this.port2InLoss, this.port2OutLoss,
                                                     this.port3InLoss, this.port3OutLoss,
                                                     this.port4InLoss, this.port4OutLoss,
                                                     this.port5InLoss, this.port5OutLoss,
                                                     this.port6InLoss, this.port6OutLoss,
                                                     this.port7InLoss, this.port7OutLoss,
                                                     this.port8InLoss, this.port8OutLoss,
                                                     this.port9InLoss, this.port9OutLoss,
                                                     this.port10InLoss, this.port10OutLoss,
                                                     this.port11InLoss, this.port11OutLoss,
                                                     this.port12InLoss, this.port12OutLoss);
            }
            else
            {
                // The flag picks the driver overload: five doubles build a pair entry from pairs
                // 1/2 and 3/4, nine build a per-port entry from ports 1 to 4.
                if(isLegacy == true)
                {
                    // Legacy rows send only the first two pairs; pairs 5/6 to 11/12 are not part
                    // of this entry.
                    entry = new Driver.Types.PathLossTableEntry(frequency * FrequencyScaleFactor,
                                                         this.port1Port2InLoss, this.port1Port2OutLoss,
                                                         this.port3Port4InLoss, this.port3Port4OutLoss);
                }
                else
                {
                    // Non-legacy rows send ports 1 to 4; ports 5 to 12 stay in this object only.
                    entry = new Driver.Types.PathLossTableEntry(frequency * FrequencyScaleFactor,
                                                         this.port1InLoss, this.port1OutLoss,
                                                         this.port2InLoss, this.port2OutLoss,
                                                         this.port3InLoss, this.port3OutLoss,
                                                         this.port4InLoss, this.port4OutLoss);
                }
            }

            // One entry is added per call; this method does not read back or compare against
            // entries already in the driver's table.
            mt8870x.PathLoss.AddEntry(entry);
        }

        /// <summary>
        /// Fills this row from the driver table entry at index, the reverse of WriteEntry. Fields
        /// are assigned directly, so no PropertyChanged is raised and bound views are not told
        /// about the new values by this call.
        /// </summary>
        public void ReadEntry(Mt8870x mt8870x, int index)
        {
            // isLegacy is passed to the driver before any field is set, so it has to match the
            // form of the stored entry already; this method never changes the flag.
            Driver.Types.PathLossTableEntry entry = mt8870x.PathLoss.GetEntry(index, isLegacy);

            // Called before MaxNumberOfPorts is read below; its return value, if any, is not used
            // here.
            Mt8870x.GetModel();

            // Undoes WriteEntry's scaling, so 2.4e9 from the driver becomes 2400 MHz.
            frequency = entry.Frequency / FrequencyScaleFactor;

            // Same layout test as WriteEntry and Error, so the fields filled here are the ones
            // that would be written back.
            if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Four)
            {
                // All twenty-four per-port values are taken from the entry; the pair fields keep
                // whatever this row held before.
                port1InLoss = entry.Port1InLoss;
                port1OutLoss = entry.Port1OutLoss;
                port2InLoss = entry.Port2InLoss;
                port2OutLoss = entry.Port2OutLoss;
                port3InLoss = entry.Port3InLoss;
                port3OutLoss = entry.Port3OutLoss;
                port4InLoss = entry.Port4InLoss;
                port4OutLoss = entry.Port4OutLoss;
                port5InLoss = entry.Port5InLoss;
                port5OutLoss = entry.Port5OutLoss;
                port6InLoss = entry.Port6InLoss;
                port6OutLoss = entry.Port6OutLoss;
                port7InLoss = entry.Port7InLoss;
                port7OutLoss = entry.Port7OutLoss;
                port8InLoss = entry.Port8InLoss;
                port8OutLoss = entry.Port8OutLoss;
                port9InLoss = entry.Port9InLoss;
                port9OutLoss = entry.Port9OutLoss;
                port10InLoss = entry.Port10InLoss;
                port10OutLoss = entry.Port10OutLoss;
                port11InLoss = entry.Port11InLoss;
                port11OutLoss = entry.Port11OutLoss;
                port12InLoss = entry.Port12InLoss;
                port12OutLoss = entry.Port12OutLoss;
            }
            else
            {
                // The legacy flag set before the call decides which half of the entry is copied.
                if(isLegacy == true)
                {
                    // Only pairs 1/2 and 3/4 are copied; per-port fields and pairs 5/6 to 11/12
                    // keep their previous values.
                    port1Port2InLoss = entry.Port1Port2InLoss;
                    port1Port2OutLoss = entry.Port1Port2OutLoss;
                    port3Port4InLoss = entry.Port3Port4InLoss;
                    port3Port4OutLoss = entry.Port3Port4OutLoss;
                }
                else
                {
                    // Only ports 1 to 4 are copied; ports 5 to 12 and all pair fields keep
                    // whatever this row held before.
                    port1InLoss = entry.Port1InLoss;
                    port1OutLoss = entry.Port1OutLoss;
                    port2InLoss = entry.Port2InLoss;
                    port2OutLoss = entry.Port2OutLoss;
                    port3InLoss = entry.Port3InLoss;
                    port3OutLoss = entry.Port3OutLoss;
                    port4InLoss = entry.Port4InLoss;
                    port4OutLoss = entry.Port4OutLoss;
                }
            }
        }

        /// <summary>
        /// The frequency's hash only, as Equals compares rows by frequency alone, so rows with the
        /// same frequency and different losses hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            // XOR into zero leaves the result equal to the frequency's own hash, so two rows with
            // an identical frequency value always hash alike.
            hash ^= this.frequency.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Tab-separated text of the frequency and the twenty-four per-port values, each label
        /// followed directly by its number, for example "P1In0.5". Pair values and the legacy flag
        /// are not shown, unset slots print as NaN, and numbers use the current culture's format.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Frequency: {0}\t"
                               + "P1In{1}\t"
                               + "P1Out{2}\t"
                               + "P2In{3}\t"
                               + "P2Out{4}\t"
                               + "P3In{5}\t"
                               + "P3Out{6}\t"
                               + "P4In{7}\t"
                               + "P4Out{8}\t"
                               + "P5In{9}\t"
                               + "P5Out{10}\t"
                               + "P6In{11}\t"
                               + "P6Out{12}\t"
                               + "P7In{13}\t"
                               + "P7Out{14}\t"
                               + "P8In{15}\t"
                               + "P8Out{16}\t"
                               + "P9In{17}\t"
                               + "P9Out{18}\t"
                               + "P10In{19}\t"
                               + "P10Out{20}\t"
                               + "P11In{21}\t"
                               + "P11Out{22}\t"
                               + "P12In{23}\t"
                               + "P12Out{24}",
                                    frequency,
                                    port1InLoss, port1OutLoss,
                                    port2InLoss, port2OutLoss,
                                    port3InLoss, port3OutLoss,
                                    port4InLoss, port4OutLoss,
                                    port5InLoss, port5OutLoss,
                                    port6InLoss, port6OutLoss,
                                    port7InLoss, port7OutLoss,
                                    port8InLoss, port8OutLoss,
                                    port9InLoss, port9OutLoss,
                                    port10InLoss, port10OutLoss,
                                    port11InLoss, port11OutLoss,
                                    port12InLoss, port12OutLoss);
        }

        /// <summary>
        /// Shared range check for every field. Note the parameter order, upper before lower. Bounds
        /// are inclusive, and NaN passes because it is neither below nor above. Example: value 150,
        /// limits 100 and -100, name "Port 1 In Loss", units "dB" gives "Port 1 In Loss must be
        /// between -100 and 100 dB".
        /// </summary>
        private static String ValidateSetting(double value, double upperLimit, double lowerLimit, String name, String units)
        {
            if (value < lowerLimit || value > upperLimit)
            {
                // The message lists the lower limit first, followed by the upper limit, then the
                // units.
                return String.Format("{0} must be between {1} and {2} {3}", name, lowerLimit, upperLimit, units);
            }

            // set to empty string upon successful validation
            return String.Empty;
        }

        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached and
        /// does nothing otherwise. Every caller in this class passes its own property name, so the
        /// empty default is not used here.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName = "")
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Checks the stored MHz frequency against FrequencyLowerLimit and FrequencyUpperLimit and
        /// labels the message "Frequency".
        /// </summary>
        private String ValidateFrequency()
        {
            return ValidateSetting(this.frequency, FrequencyUpperLimit, FrequencyLowerLimit, "Frequency", FrequencyUnits);
        }

        /// <summary>
        /// Each wrapper below ties one field to the label used in its message; that label text is
        /// what Error joins and the indexer returns, so renaming a label changes user-visible text
        /// only.
        /// </summary>
        private String ValidateP1InLossValue()
        {
            return ValidateLossValue(this.port1InLoss, "Port 1 In Loss");
        }
        private String ValidateP1OutLossValue()
        {
            return ValidateLossValue(this.port1OutLoss, "Port 1 Out Loss");
        }
        private String ValidateP2InLossValue()
        {
            return ValidateLossValue(this.port2InLoss, "Port 2 In Loss");
        }
        private String ValidateP2OutLossValue()
        {
            return ValidateLossValue(this.port2OutLoss, "Port 2 Out Loss");
        }
        private String ValidateP3InLossValue()
        {
            return ValidateLossValue(this.port3InLoss, "Port 3 In Loss");
        }
        private String ValidateP3OutLossValue()
        {
            return ValidateLossValue(this.port3OutLoss, "Port 3 Out Loss");
        }
        private String ValidateP4InLossValue()
        {
            return ValidateLossValue(this.port4InLoss, "Port 4 In Loss");
        }
        private String ValidateP4OutLossValue()
        {
            return ValidateLossValue(this.port4OutLoss, "Port 4 Out Loss");
        }
        private String ValidateP5InLossValue()
        {
            return ValidateLossValue(this.port5InLoss, "Port 5 In Loss");
        }
        private String ValidateP5OutLossValue()
        {
            return ValidateLossValue(this.port5OutLoss, "Port 5 Out Loss");
        }
        private String ValidateP6InLossValue()
        {
            return ValidateLossValue(this.port6InLoss, "Port 6 In Loss");
        }
        private String ValidateP6OutLossValue()
        {
            return ValidateLossValue(this.port6OutLoss, "Port 6 Out Loss");
        }
        private String ValidateP7InLossValue()
        {
            return ValidateLossValue(this.port7InLoss, "Port 7 In Loss");
        }
        private String ValidateP7OutLossValue()
        {
            return ValidateLossValue(this.port7OutLoss, "Port 7 Out Loss");
        }
        private String ValidateP8InLossValue()
        {
            return ValidateLossValue(this.port8InLoss, "Port 8 In Loss");
        }
        private String ValidateP8OutLossValue()
        {
            return ValidateLossValue(this.port8OutLoss, "Port 8 Out Loss");
        }
        private String ValidateP9InLossValue()
        {
            return ValidateLossValue(this.port9InLoss, "Port 9 In Loss");
        }
        private String ValidateP9OutLossValue()
        {
            return ValidateLossValue(this.port9OutLoss, "Port 9 Out Loss");
        }
        private String ValidateP10InLossValue()
        {
            return ValidateLossValue(this.port10InLoss, "Port 10 In Loss");
        }
        private String ValidateP10OutLossValue()
        {
            return ValidateLossValue(this.port10OutLoss, "Port 10 Out Loss");
        }
        private String ValidateP11InLossValue()
        {
            return ValidateLossValue(this.port11InLoss, "Port 11 In Loss");
        }
        private String ValidateP11OutLossValue()
        {
            return ValidateLossValue(this.port11OutLoss, "Port 11 Out Loss");
        }
        private String ValidateP12InLossValue()
        {
            return ValidateLossValue(this.port12InLoss, "Port 12 In Loss");
        }
        private String ValidateP12OutLossValue()
        {
            return ValidateLossValue(this.port12OutLoss, "Port 12 Out Loss");
        }
        /// <summary>
        /// Pair wrappers label both ports, giving messages such as "Port 1/Port 2 In Loss must be
        /// between -100 and 100 dB".
        /// </summary>
        private String ValidateP1P2InLossValue()
        {
            return ValidateLossValue(this.port1Port2InLoss, "Port 1/Port 2 In Loss");
        }
        private String ValidateP1P2OutLossValue()
        {
            return ValidateLossValue(this.port1Port2OutLoss, "Port 1/Port 2 Out Loss");
        }
        private String ValidateP3P4InLossValue()
        {
            return ValidateLossValue(this.port3Port4InLoss, "Port 3/Port 4 In Loss");
        }
        private String ValidateP3P4OutLossValue()
        {
            return ValidateLossValue(this.port3Port4OutLoss, "Port 3/Port 4 Out Loss");
        }
        private String ValidateP5P6InLossValue()
        {
            return ValidateLossValue(this.port5Port6InLoss, "Port 5/Port 6 In Loss");
        }
        private String ValidateP5P6OutLossValue()
        {
            return ValidateLossValue(this.port5Port6OutLoss, "Port 5/Port 6 Out Loss");
        }
        private String ValidateP7P8InLossValue()
        {
            return ValidateLossValue(this.port7Port8InLoss, "Port 7/Port 8 In Loss");
        }
        private String ValidateP7P8OutLossValue()
        {
            return ValidateLossValue(this.port7Port8OutLoss, "Port 7/Port 8 Out Loss");
        }
        private String ValidateP9P10InLossValue()
        {
            return ValidateLossValue(this.port9Port10InLoss, "Port 9/Port 10 In Loss");
        }
        private String ValidateP9P10OutLossValue()
        {
            return ValidateLossValue(this.port9Port10OutLoss, "Port 9/Port 10 Out Loss");
        }
        private String ValidateP11P12InLossValue()
        {
            return ValidateLossValue(this.port11Port12InLoss, "Port 11/Port 12 In Loss");
        }
        private String ValidateP11P12OutLossValue()
        {
            return ValidateLossValue(this.port11Port12OutLoss, "Port 11/Port 12 Out Loss");
        }

        /// <summary>
        /// All loss fields share one range, LossLowerLimit to LossUpperLimit in dB; only the label
        /// differs between callers, so changing these constants changes every loss check at once.
        /// </summary>
        private String ValidateLossValue(double value, String name)
        {
            return ValidateSetting(value, LossUpperLimit, LossLowerLimit, name, LossUnits);
        }
    }
}
