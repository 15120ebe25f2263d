/*
 * Holds twelve power-versus-time offsets for a GSM measurement segment and moves them between the
 * UI and the instrument as PVT_OFFSET commands over VISA. LoadInstrumentInfo fills the offsets by
 * querying indices 0 to 11. ApplySetting writes them back in index order and stops at the first
 * failed write. Each write's result is stored in a per-index State flag, which
 * SetPropertyStateColor later hands to the base class. InitPropertyState sets every flag back to
 * true, so the flags only describe the ApplySetting calls made since the last reset.
 */
using System.ComponentModel.Composition;
using System.Globalization;

using System.Timers;

using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;



namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
    public class SegmentPowerVsTime : BaseSegment
    {
        /// <summary>
        /// Backing fields for TimeOffset0 to TimeOffset11, indexed like the PVT_OFFSET commands;
        /// they are public, so assigning them directly skips the change notification the properties
        /// raise.
        /// </summary>
        public double _TimeOffset0 ;
        public double _TimeOffset1 ;
        public double _TimeOffset2 ;
        public double _TimeOffset3 ;
        public double _TimeOffset4 ;
        public double _TimeOffset5 ;
        public double _TimeOffset6 ;
        public double _TimeOffset7 ;
        public double _TimeOffset8 ;
        public double _TimeOffset9 ;
        public double _TimeOffset10 ;
        public double _TimeOffset11 ;

        /// <summary>
        /// Per-index result of the most recent PVT_OFFSET write, starting true; ApplySetting sets a
        /// flag only for the indices it reaches, so an index after a failure keeps its earlier
        /// value.
        /// </summary>
        public bool TimeOffset0State = true ;
        public bool TimeOffset1State = true ;
        public bool TimeOffset2State = true ;
        public bool TimeOffset3State = true ;
        public bool TimeOffset4State = true ;
        public bool TimeOffset5State = true ;
        public bool TimeOffset6State = true ;
        public bool TimeOffset7State = true ;
        public bool TimeOffset8State = true ;
        public bool TimeOffset9State = true ;
        public bool TimeOffset10State = true ;
        public bool TimeOffset11State = true ;


        /// <summary>
        /// Passes the fixed text "Power Vs Time" to the BaseSegment constructor; no other state is
        /// set here, as the fields have their own initializers.
        /// </summary>
        public SegmentPowerVsTime()
            : base("Power Vs Time")
        {
        }

        //==========================================================================
        // Time Offset
        //==========================================================================
        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset0 (uS)")]
        public double TimeOffset0
        {
            get { return _TimeOffset0; }
            set
            {
                // Exact double comparison, so re-assigning the same value raises no notification;
                // a NaN never equals itself, so assigning NaN always notifies.
                if (_TimeOffset0 != value)
                {
                    _TimeOffset0 = value;
                    // The lambda names the property being changed instead of passing its name as a
                    // string, so renaming the property keeps this call in step.
                    OnPropertyChanged(() => TimeOffset0);
                }
            }
        }

        /// <summary>
        /// Same guarded setter pattern as TimeOffset0, bound to index 1 of the instrument commands;
        /// indices 2 to 11 below follow the same layout.
        /// </summary>
        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset1 (uS)")]
        public double TimeOffset1
        {
            get { return _TimeOffset1; }
            set
            {
                if (_TimeOffset1 != value)
                {
                    _TimeOffset1 = value;
                    OnPropertyChanged(() => TimeOffset1);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset2 (uS)")]
        public double TimeOffset2
        {
            get { return _TimeOffset2; }
            set
            {
                if (_TimeOffset2 != value)
                {
                    _TimeOffset2 = value;
                    OnPropertyChanged(() => TimeOffset2);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset3 (uS)")]
        public double TimeOffset3
        {
            get { return _TimeOffset3; }
            set
            {
                if (_TimeOffset3 != value)
                {
                    _TimeOffset3 = value;
                    OnPropertyChanged(() => TimeOffset3);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset4 (uS)")]
        public double TimeOffset4
        {
            get { return _TimeOffset4; }
            set
            {
                if (_TimeOffset4 != value)
                {
                    _TimeOffset4 = value;
                    OnPropertyChanged(() => TimeOffset4);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset5 (uS)")]
        public double TimeOffset5
        {
            get { return _TimeOffset5; }
            set
            {
                if (_TimeOffset5 != value)
                {
                    _TimeOffset5 = value;
                    OnPropertyChanged(() => TimeOffset5);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset6 (uS)")]
        public double TimeOffset6
        {
            get { return _TimeOffset6; }
            set
            {
                if (_TimeOffset6 != value)
                {
                    _TimeOffset6 = value;
                    OnPropertyChanged(() => TimeOffset6);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset7 (uS)")]
        public double TimeOffset7
        {
            get { return _TimeOffset7; }
            set
            {
                if (_TimeOffset7 != value)
                {
                    _TimeOffset7 = value;
                    OnPropertyChanged(() => TimeOffset7);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset8 (uS)")]
        public double TimeOffset8
        {
            get { return _TimeOffset8; }
            set
            {
                if (_TimeOffset8 != value)
                {
                    _TimeOffset8 = value;
                    OnPropertyChanged(() => TimeOffset8);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset9 (uS)")]
        public double TimeOffset9
        {
            get { return _TimeOffset9; }
            set
            {
                if (_TimeOffset9 != value)
                {
                    _TimeOffset9 = value;
                    OnPropertyChanged(() => TimeOffset9);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset10 (uS)")]
        public double TimeOffset10
        {
            get { return _TimeOffset10; }
            set
            {
                if (_TimeOffset10 != value)
                {
                    _TimeOffset10 = value;
                    OnPropertyChanged(() => TimeOffset10);
                }
            }
        }

        [NumericEntry(1, 1d)]	//Step (full or tiny)
        [ReNaming(DisplayedText="Time Offset11 (uS)")]
        public double TimeOffset11
        {
            get { return _TimeOffset11; }
            set
            {
                if (_TimeOffset11 != value)
                {
                    _TimeOffset11 = value;
                    OnPropertyChanged(() => TimeOffset11);
                }
            }
        }

        /// <summary>
        /// Sends each offset as "PVT_OFFSET n, value" from index 0 up, each write nested inside the
        /// success of the previous one. It returns true only when all twelve writes succeed. For
        /// example, if the write for index 3 fails, indices 0 to 2 are already set on the
        /// instrument and flagged true, index 3 is flagged false, flags 4 to 11 are left unchanged,
        /// and false is returned.
        /// </summary>
        public bool ApplySetting()
        {
            // This initial true is always overwritten by the first write below and never reaches
            // the return.
            bool visaResult = true;

            // The value is appended using invariant-culture double formatting, so 542.8 stays
            // "542.8" on any machine, and the comma only
            // separates the index from the value in this command.
            visaResult = VisaMain.Write("PVT_OFFSET 0, " + TimeOffset0.ToString(CultureInfo.InvariantCulture));
            // The flag is stored before the success check, so the failing index is the one marked
            // false.
            TimeOffset0State = visaResult;
            if (visaResult)
            {
                visaResult = VisaMain.Write("PVT_OFFSET 1, " + TimeOffset1.ToString(CultureInfo.InvariantCulture));
                TimeOffset1State = visaResult;

                if (visaResult)
                {
                    visaResult = VisaMain.Write("PVT_OFFSET 2, " + TimeOffset2.ToString(CultureInfo.InvariantCulture));
                    TimeOffset2State = visaResult;

                    if (visaResult)
                    {
                        visaResult = VisaMain.Write("PVT_OFFSET 3, " + TimeOffset3.ToString(CultureInfo.InvariantCulture));
                        TimeOffset3State = visaResult;

                        if (visaResult)
                        {
                            visaResult = VisaMain.Write("PVT_OFFSET 4, " + TimeOffset4.ToString(CultureInfo.InvariantCulture));
                            TimeOffset4State = visaResult;

                            if (visaResult)
                            {
                                visaResult = VisaMain.Write("PVT_OFFSET 5, " + TimeOffset5.ToString(CultureInfo.InvariantCulture));
                                TimeOffset5State = visaResult;

                                if (visaResult)
                                {
                                    visaResult = VisaMain.Write("PVT_OFFSET 6, " + TimeOffset6.ToString(CultureInfo.InvariantCulture));
                                    TimeOffset6State = visaResult;

                                    if (visaResult)
                                    {
                                        visaResult = VisaMain.Write("PVT_OFFSET 7, " + TimeOffset7.ToString(CultureInfo.InvariantCulture));
                                        TimeOffset7State = visaResult;

                                        if (visaResult)
                                        {
                                            visaResult = VisaMain.Write("PVT_OFFSET 8, " + TimeOffset8.ToString(CultureInfo.InvariantCulture));
                                            TimeOffset8State = visaResult;

                                            if (visaResult)
                                            {
                                                visaResult = VisaMain.Write("PVT_OFFSET 9, " + TimeOffset9.ToString(CultureInfo.InvariantCulture));
                                                TimeOffset9State = visaResult;

                                                if (visaResult)
                                                {
                                                    // Indices 10 and 11 use two-digit numbers in the
                                                    // command text, formatted the same way as the
                                                    // single-digit ones.
                                                    visaResult = VisaMain.Write("PVT_OFFSET 10, " + TimeOffset10.ToString(CultureInfo.InvariantCulture));
                                                    TimeOffset10State = visaResult;

                                                    if (visaResult)
                                                    {
                                                        visaResult = VisaMain.Write("PVT_OFFSET 11, " + TimeOffset11.ToString(CultureInfo.InvariantCulture));
                                                        TimeOffset11State = visaResult;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Holds the result of the last write attempted, which is false for the first failure
            // or true after all twelve.
            return visaResult;
        }

        /// <summary>
        /// Assigns a fixed set of default offsets through the setters, then replaces each one with
        /// the instrument's reply. The assignments go through the properties, so each change raises
        /// a notification, and a value can be announced twice, first as the default and then as the
        /// queried value.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // Indices 0 to 5 rise from -28 to 0 and indices 6 to 11 from 542.8 to 570.8, with the
            // same steps of 5, 5, 8, 5 and 5 in both halves.
            TimeOffset0 = -28;
            TimeOffset1 = -23;
            TimeOffset2 = -18;
            TimeOffset3 = -10;
            TimeOffset4 = -5;
            TimeOffset5 = 0;
            TimeOffset6 = 542.8;
            TimeOffset7 = 547.8;
            TimeOffset8 = 552.8;
            TimeOffset9 = 560.8;
            TimeOffset10 = 565.8;
            TimeOffset11 = 570.8;

            // The queries run in index order and each replaces its default; if a query throws, the
            // offsets after it keep the defaults set above. The State flags are not touched here,
            // so earlier failure marks stay until InitPropertyState runs.
            TimeOffset0 = VisaMain.QueryDouble("PVT_OFFSET? 0");
            TimeOffset1 = VisaMain.QueryDouble("PVT_OFFSET? 1");
            TimeOffset2 = VisaMain.QueryDouble("PVT_OFFSET? 2");
            TimeOffset3 = VisaMain.QueryDouble("PVT_OFFSET? 3");
            TimeOffset4 = VisaMain.QueryDouble("PVT_OFFSET? 4");
            TimeOffset5 = VisaMain.QueryDouble("PVT_OFFSET? 5");
            TimeOffset6 = VisaMain.QueryDouble("PVT_OFFSET? 6");
            TimeOffset7 = VisaMain.QueryDouble("PVT_OFFSET? 7");
            TimeOffset8 = VisaMain.QueryDouble("PVT_OFFSET? 8");
            TimeOffset9 = VisaMain.QueryDouble("PVT_OFFSET? 9");
            TimeOffset10 = VisaMain.QueryDouble("PVT_OFFSET? 10");
            TimeOffset11 = VisaMain.QueryDouble("PVT_OFFSET? 11");
        }

        //----------------------------------------------------
        public override void SetPropertyStateColor()
        {
            // Pairs each offset property with its flag from the last ApplySetting and passes both
            // to the base overload; before any apply or after InitPropertyState, every flag passed
            // is true.
            SetPropertyStateColor(() => TimeOffset0, TimeOffset0State);
            SetPropertyStateColor(() => TimeOffset1, TimeOffset1State);
            SetPropertyStateColor(() => TimeOffset2, TimeOffset2State);
            SetPropertyStateColor(() => TimeOffset3, TimeOffset3State);
            SetPropertyStateColor(() => TimeOffset4, TimeOffset4State);
            SetPropertyStateColor(() => TimeOffset5, TimeOffset5State);
            SetPropertyStateColor(() => TimeOffset6, TimeOffset6State);
            SetPropertyStateColor(() => TimeOffset7, TimeOffset7State);
            SetPropertyStateColor(() => TimeOffset8, TimeOffset8State);
            SetPropertyStateColor(() => TimeOffset9, TimeOffset9State);
            SetPropertyStateColor(() => TimeOffset10, TimeOffset10State);
            SetPropertyStateColor(() => TimeOffset11, TimeOffset11State);
        }

        public override void InitPropertyState()
        {
            // Sets the same true values as the field initializers, clearing any failure marks left
            // by an earlier ApplySetting; call this before SetPropertyStateColor when stale
            // results should not be shown.
            TimeOffset0State = true ;
            TimeOffset1State = true ;
            TimeOffset2State = true ;
            TimeOffset3State = true ;
            TimeOffset4State = true ;
            TimeOffset5State = true ;
            TimeOffset6State = true ;
            TimeOffset7State = true ;
            TimeOffset8State = true ;
            TimeOffset9State = true ;
            TimeOffset10State = true ;
            TimeOffset11State = true ;
        }




    }
}
