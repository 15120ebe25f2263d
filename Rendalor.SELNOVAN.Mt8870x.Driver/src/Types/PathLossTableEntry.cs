using System;
using System.ComponentModel;


namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Represents entry for path loss table.
    /// </summary>
    [TypeConverter(typeof(PathLossTableEntryTypeConverter))]
    public class PathLossTableEntry
    {
        #region Fields

        /// <summary>
        /// Each entry keeps two layouts side by side: per-port losses (port1 to port12) and
        /// port-pair losses (port1Port2 to port11Port12). The constructor that was called decides
        /// which layout is live. Every field of the other layout, and every port the constructor
        /// did not take, holds Double.NaN.
        /// </summary>
        double frequency;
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
        /// The pair fields are written only by the legacy constructors and by the pair setters,
        /// which throw outside legacy mode. A non-legacy entry therefore keeps NaN here for its
        /// whole life.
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
        /// Set once by the constructor and never changed afterwards, since IsLegacy has no setter.
        /// The mode of an entry cannot be switched; to change it, build a new entry with a
        /// different constructor.
        /// </summary>
        bool isLegacy;

        #endregion

        #region Constructors

        /// <summary>
        /// Create a path loss table entry for  EN DC master or slave with required parameter.
        /// </summary>
        /// <param name="frequency">Specifies the frequency. The range is between -1.0e30 to +1.0e30.</param>
        /// <param name="port1InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port1OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port2InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port2OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port3InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port3OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port4InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port4OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port5InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port5OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port6InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port6OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port7InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port7OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port8InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port8OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port9InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port9OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port10InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port10OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port11InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port11OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port12InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port12OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        public PathLossTableEntry(double frequency, double port1InLoss, double port1OutLoss,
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
            // No value is range-checked. Numbers outside the documented -100.000 to 199.999 dB, or
            // NaN and infinities, are stored exactly as passed.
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

            // NaN marks a pair slot as unused in this mode. Callers must test with Double.IsNaN,
            // because NaN == NaN is false, so an equality check against Double.NaN never matches.
            this.port1Port2InLoss = Double.NaN;
            this.port1Port2OutLoss = Double.NaN;
            this.port3Port4InLoss = Double.NaN;
            this.port3Port4OutLoss = Double.NaN;
            this.port5Port6InLoss = Double.NaN;
            this.port5Port6OutLoss = Double.NaN;
            this.port7Port8InLoss = Double.NaN;
            this.port7Port8OutLoss = Double.NaN;
            this.port9Port10InLoss = Double.NaN;
            this.port9Port10OutLoss = Double.NaN;
            this.port11Port12InLoss = Double.NaN;
            this.port11Port12OutLoss = Double.NaN;
            // This entry is non-legacy, so the per-port setters accept values and the pair setters
            // throw InvalidOperationException.
            this.isLegacy = false;
        }

        /// <summary>
        /// Create a path loss table entry for ME SUB-6 with required parameter.
        /// </summary>
        /// <param name="frequency">Specifies the frequency. The range is between -1.0e30 to +1.0e30.</param>
        /// <param name="port1InLoss">Specifies the losses of the incident signal to the source.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port1OutLoss">Specifies the losses of the generating power from the source. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port2InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port2OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port3InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port3OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port4InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port4OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        public PathLossTableEntry(double frequency, double port1InLoss, double port1OutLoss,
                                  double port2InLoss, double port2OutLoss,
                                  double port3InLoss, double port3OutLoss,
                                  double port4InLoss, double port4OutLoss)
        {
            // This overload takes 9 doubles, while the full per-port one takes 25. C# picks the
            // overload by argument count, so adding or dropping a parameter can silently route a
            // call to a different mode. For example, 13 doubles select the legacy pair
            // constructor, not a per-port one.
            this.frequency = frequency;
            this.port1InLoss = port1InLoss;
            this.port1OutLoss = port1OutLoss;
            this.port2InLoss = port2InLoss;
            this.port2OutLoss = port2OutLoss;
            this.port3InLoss = port3InLoss;
            this.port3OutLoss = port3OutLoss;
            this.port4InLoss = port4InLoss;
            this.port4OutLoss = port4OutLoss;

            // Ports 5 to 12 are not supplied by this overload. Their getters return NaN, yet their
            // setters still accept values later, because the entry is non-legacy.
            this.port5InLoss = Double.NaN;
            this.port5OutLoss = Double.NaN;
            this.port6InLoss = Double.NaN;
            this.port6OutLoss = Double.NaN;
            this.port7InLoss = Double.NaN;
            this.port7OutLoss = Double.NaN;
            this.port8InLoss = Double.NaN;
            this.port8OutLoss = Double.NaN;
            this.port9InLoss = Double.NaN;
            this.port9OutLoss = Double.NaN;
            this.port10InLoss = Double.NaN;
            this.port10OutLoss = Double.NaN;
            this.port11InLoss = Double.NaN;
            this.port11OutLoss = Double.NaN;
            this.port12InLoss = Double.NaN;
            this.port12OutLoss = Double.NaN;
            
            // The pair layout is unused here, as in the 25-argument constructor.
            this.port1Port2InLoss = Double.NaN;
            this.port1Port2OutLoss = Double.NaN;
            this.port3Port4InLoss = Double.NaN;
            this.port3Port4OutLoss = Double.NaN;
            this.port5Port6InLoss = Double.NaN;
            this.port5Port6OutLoss = Double.NaN;
            this.port7Port8InLoss = Double.NaN;
            this.port7Port8OutLoss = Double.NaN;
            this.port9Port10InLoss = Double.NaN;
            this.port9Port10OutLoss = Double.NaN;
            this.port11Port12InLoss = Double.NaN;
            this.port11Port12OutLoss = Double.NaN;
            // Non-legacy, even though only four ports are supplied. Mode depends only on which
            // layout was chosen, not on how many ports were filled.
            this.isLegacy = false;
        }

        /// <summary>
        /// Create a path loss table entry with required parameter.
        /// </summary>
        /// <param name="frequency">Specifies the frequency. The range is between -1.0e30 to +1.0e30.</param>
        /// <param name="port1Port2InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port1Port2OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port3Port4InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port3Port4OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port5Port6InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port5Port6OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port7Port8InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port7Port8OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port9Port10InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port9Port10OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port11Port12InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port11Port12OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        public PathLossTableEntry(double frequency,
                                  double port1Port2InLoss, double port1Port2OutLoss,
                                  double port3Port4InLoss, double port3Port4OutLoss,
                                  double port5Port6InLoss, double port5Port6OutLoss,
                                  double port7Port8InLoss, double port7Port8OutLoss,
                                  double port9Port10InLoss, double port9Port10OutLoss,
                                  double port11Port12InLoss, double port11Port12OutLoss)
        {
            // This 13-double overload builds a legacy, pair-based entry. For example, the
            // arguments (f, a, b, c, d, ...) put a into Port1Port2InLoss and b into
            // Port1Port2OutLoss, in that order.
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

            // Every per-port slot is NaN in legacy mode, and the per-port setters throw. Per-port
            // getters on this entry always return NaN.
            this.port1InLoss = Double.NaN;
            this.port1OutLoss = Double.NaN;
            this.port2InLoss = Double.NaN;
            this.port2OutLoss = Double.NaN;
            this.port3InLoss = Double.NaN;
            this.port3OutLoss = Double.NaN;
            this.port4InLoss = Double.NaN;
            this.port4OutLoss = Double.NaN;
            this.port5InLoss = Double.NaN;
            this.port5OutLoss = Double.NaN;
            this.port6InLoss = Double.NaN;
            this.port6OutLoss = Double.NaN;
            this.port7InLoss = Double.NaN;
            this.port7OutLoss = Double.NaN;
            this.port8InLoss = Double.NaN;
            this.port8OutLoss = Double.NaN;
            this.port9InLoss = Double.NaN;
            this.port9OutLoss = Double.NaN;
            this.port10InLoss = Double.NaN;
            this.port10OutLoss = Double.NaN;
            this.port11InLoss = Double.NaN;
            this.port11OutLoss = Double.NaN;
            this.port12InLoss = Double.NaN;
            this.port12OutLoss = Double.NaN;
            // Legacy mode means only the pair setters work. Any per-port setter throws
            // InvalidOperationException.
            this.isLegacy = true;
        }

        /// <summary>
        /// Create a path loss table entry for legacy ME SUB-6 with required parameter.
        /// </summary>
        /// <param name="frequency">Specifies the frequency. The range is between -1.0e30 to +1.0e30.</param>
        /// <param name="port1Port2InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port1Port2OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        /// <param name="port3Port4InLoss">Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.</param>
        /// <param name="port3Port4OutLoss">Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB. </param>
        public PathLossTableEntry(double frequency,
                                  double port1Port2InLoss, double port1Port2OutLoss,
                                  double port3Port4InLoss, double port3Port4OutLoss)
        {
            // This 5-double overload is the short legacy form, taking only pairs 1/2 and 3/4.
            this.frequency = frequency;
            this.port1Port2InLoss = port1Port2InLoss;
            this.port1Port2OutLoss = port1Port2OutLoss;
            this.port3Port4InLoss = port3Port4InLoss;
            this.port3Port4OutLoss = port3Port4OutLoss;
            
            // Pairs 5/6 to 11/12 start as NaN. Because the entry is legacy, they can still be
            // filled later through their setters.
            this.port5Port6InLoss = Double.NaN;
            this.port5Port6OutLoss = Double.NaN;
            this.port7Port8InLoss = Double.NaN;
            this.port7Port8OutLoss = Double.NaN;
            this.port9Port10InLoss = Double.NaN;
            this.port9Port10OutLoss = Double.NaN;
            this.port11Port12InLoss = Double.NaN;
            this.port11Port12OutLoss = Double.NaN;
            
            // As in the other legacy constructor, all per-port slots stay NaN.
            this.port1InLoss = Double.NaN;
            this.port1OutLoss = Double.NaN;
            this.port2InLoss = Double.NaN;
            this.port2OutLoss = Double.NaN;
            this.port3InLoss = Double.NaN;
            this.port3OutLoss = Double.NaN;
            this.port4InLoss = Double.NaN;
            this.port4OutLoss = Double.NaN;
            this.port5InLoss = Double.NaN;
            this.port5OutLoss = Double.NaN;
            this.port6InLoss = Double.NaN;
            this.port6OutLoss = Double.NaN;
            this.port7InLoss = Double.NaN;
            this.port7OutLoss = Double.NaN;
            this.port8InLoss = Double.NaN;
            this.port8OutLoss = Double.NaN;
            this.port9InLoss = Double.NaN;
            this.port9OutLoss = Double.NaN;
            this.port10InLoss = Double.NaN;
            this.port10OutLoss = Double.NaN;
            this.port11InLoss = Double.NaN;
            this.port11OutLoss = Double.NaN;
            this.port12InLoss = Double.NaN;
            this.port12OutLoss = Double.NaN;
            // Legacy, just like the 13-argument pair constructor.
            this.isLegacy = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Specifies the frequency. The range is between -1.0e30 to +1.0e30.
        /// </summary>
        public double Frequency
        {
            // Frequency is shared by both layouts. It can be set in either mode, and it is not
            // checked against the documented range.
            get { return frequency; }
            set { frequency = value; }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port1InLoss
        {
            // Getters never throw. In legacy mode this returns NaN rather than failing, so a
            // reader must check IsLegacy or Double.IsNaN to tell an unused slot from a real value.
            get { return port1InLoss; }
            set
            {
                // Per-port values are writable only on non-legacy entries. All per-port setters
                // share this guard, so a change to the rule has to be made in each of them.
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 1 In loss in legacy mode.");
                }
                else
                {
                    // Assigning NaN here is allowed, which makes the slot read the same as an
                    // unused one.
                    port1InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port1OutLoss
        {
            get { return port1OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 1 Out loss in legacy mode.");
                }
                else
                {
                    port1OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port2InLoss
        {
            get { return port2InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 2 In loss in legacy mode.");
                }
                else
                {
                    port2InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port2OutLoss
        {
            get { return port2OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 2 Out loss in legacy mode.");
                }
                else
                {
                    port2OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port3InLoss
        {
            get { return port3InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 3 In loss in legacy mode.");
                }
                else
                {
                    port3InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port3OutLoss
        {
            get { return port3OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 3 Out loss in legacy mode.");
                }
                else
                {
                    port3OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port4InLoss
        {
            get { return port4InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 4 In loss in legacy mode.");
                }
                else
                {
                    port4InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port4OutLoss
        {
            get { return port4OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 4 Out loss in legacy mode.");
                }
                else
                {
                    port4OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port5InLoss
        {
            get { return port5InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 5 In loss in legacy mode.");
                }
                else
                {
                    port5InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port5OutLoss
        {
            get { return port5OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 5 Out loss in legacy mode.");
                }
                else
                {
                    port5OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port6InLoss
        {
            get { return port6InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 6 In loss in legacy mode.");
                }
                else
                {
                    port6InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port6OutLoss
        {
            get { return port6OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 6 Out loss in legacy mode.");
                }
                else
                {
                    port6OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port7InLoss
        {
            get { return port7InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 7 In loss in legacy mode.");
                }
                else
                {
                    port7InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port7OutLoss
        {
            get { return port7OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 7 Out loss in legacy mode.");
                }
                else
                {
                    port7OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port8InLoss
        {
            get { return port8InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 8 In loss in legacy mode.");
                }
                else
                {
                    port8InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port8OutLoss
        {
            get { return port8OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 8 Out loss in legacy mode.");
                }
                else
                {
                    port8OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port9InLoss
        {
            get { return port9InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 9 In loss in legacy mode.");
                }
                else
                {
                    port9InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port9OutLoss
        {
            get { return port9OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 9 Out loss in legacy mode.");
                }
                else
                {
                    port9OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port10InLoss
        {
            get { return port10InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 10 In loss in legacy mode.");
                }
                else
                {
                    port10InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port10OutLoss
        {
            get { return port10OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 10 Out loss in legacy mode.");
                }
                else
                {
                    port10OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port11InLoss
        {
            get { return port11InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 11 In loss in legacy mode.");
                }
                else
                {
                    port11InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port11OutLoss
        {
            get { return port11OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 11 Out loss in legacy mode.");
                }
                else
                {
                    port11OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port12InLoss
        {
            get { return port12InLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 12 In loss in legacy mode.");
                }
                else
                {
                    port12InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port12OutLoss
        {
            get { return port12OutLoss; }
            set
            {
                if (isLegacy)
                {
                    throw new System.InvalidOperationException("Cannot set Port 12 Out loss in legacy mode.");
                }
                else
                {
                    port12OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port1Port2InLoss
        {
            // As with the per-port getters, this never throws. On non-legacy entries it always
            // returns NaN.
            get { return port1Port2InLoss; }
            set
            {
                // This is the mirror of the per-port guard: pair values are writable only on
                // legacy entries. All pair setters repeat this check.
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 1/Port 2 In loss in non-legacy mode.");
                }
                else
                {
                    // Assigning NaN is accepted and makes the pair read as unused.
                    port1Port2InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port1Port2OutLoss
        {
            get { return port1Port2OutLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 1/Port 2 Out loss in non-legacy mode.");
                }
                else
                {
                    port1Port2OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port3Port4InLoss
        {
            get { return port3Port4InLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 3/Port 4 In loss in non-legacy mode.");
                }
                else
                {
                    port3Port4InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port3Port4OutLoss
        {
            get { return port3Port4OutLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 3/Port 4 Out loss in non-legacy mode.");
                }
                else
                {
                    port3Port4OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port5Port6InLoss
        {
            get { return port5Port6InLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 5/Port 6 In loss in non-legacy mode.");
                }
                else
                {
                    port5Port6InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port5Port6OutLoss
        {
            get { return port5Port6OutLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 5/Port 6 Out loss in non-legacy mode.");
                }
                else
                {
                    port5Port6OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port7Port8InLoss
        {
            get { return port7Port8InLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 7/Port 8 In loss in non-legacy mode.");
                }
                else
                {
                    port7Port8InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port7Port8OutLoss
        {
            get { return port7Port8OutLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 7/Port 8 Out loss in non-legacy mode.");
                }
                else
                {
                    port7Port8OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port9Port10InLoss
        {
            get { return port9Port10InLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 9/Port 10 In loss in non-legacy mode.");
                }
                else
                {
                    port9Port10InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port9Port10OutLoss
        {
            get { return port9Port10OutLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 9/Port 10 Out loss in non-legacy mode.");
                }
                else
                {
                    port9Port10OutLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the incident signal to the system.The range is between -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port11Port12InLoss
        {
            get { return port11Port12InLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 11/Port 12 In loss in non-legacy mode.");
                }
                else
                {
                    port11Port12InLoss = value;
                }
            }
        }

        /// <summary>
        /// Specifies the losses of the generating power from the system. The range is -100.000 dB to 199.999 dB.
        /// </summary>
        public double Port11Port12OutLoss
        {
            get { return port11Port12OutLoss; }
            set
            {
                if (isLegacy == false)
                {
                    throw new System.InvalidOperationException("Cannot set Port 11/Port 12 Out loss in non-legacy mode.");
                }
                else
                {
                    port11Port12OutLoss = value;
                }
            }
        }

        /// <summary>
        /// If you create this path lost table entry for legacy ME SUB-6, return true, otherwise return false.
        /// </summary>
        public bool IsLegacy
        {
            // True only for entries built by the pair constructors (13 or 5 doubles). It decides
            // which group of setters works and which group of getters can return something other
            // than NaN.
            get { return isLegacy; }
        }

        #endregion
    }
}
