/*
 * Lets a view read and edit the 74 elements of an 802.11ax segment's AxMUMcsIndex array, 0 through
 * 73, as separately named bindable properties. The constructor looks at the segment's Standard and
 * stores the segment in one of four typed fields. Only the 802.11ax field is read after that, by
 * the getter and setter of every MuMcsIndex property. A setter that receives a new value writes it
 * into the shared segment array, sets the segment's single change flag, then announces its own
 * property, in that order. The view model keeps no copy of the data, so edits land in the segment
 * object at once. A caller-supplied action, run through the close command, ends the dialog.
 */
using System;
using System.Windows.Input;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// View model for the resource-unit settings dialog. It exposes the 74 multi-user MCS slots of
    /// an 802.11ax capture segment as separate bindable properties, MuMcsIndex0 to MuMcsIndex73,
    /// and offers a command that asks its owner to close the dialog.
    /// </summary>
    public class WlanOfdmRUSettingsViewModel : BindableObject
    {
        /// <summary>
        /// After construction at most one of these four fields is non-null, and which one depends
        /// on segment.Standard. None of them is ever reassigned after the constructor.
        /// </summary>
        private WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment = null;
        /// <summary>
        /// Set only by the WLan_Ofdm_Auto_320MHz branch of the constructor. The as-cast leaves it
        /// null when the segment's class does not match that Standard value.
        /// </summary>
        private WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentify320MHzSegment = null;
        /// <summary>
        /// Holds the same reference the caller passed in, not a copy, because an as-cast that
        /// succeeds returns the original object. Every MuMcsIndex setter mutates that object, so
        /// the caller's segment reflects each edit as soon as it happens.
        /// </summary>
        private Wlan80211axSegment wlan80211axSegment = null;
        /// <summary>
        /// Set only by the WLan_BE branch, with the same null-on-mismatch cast as the other three
        /// fields.
        /// </summary>
        private Wlan80211beSegment wlan80211beSegment = null;

        /// <summary>
        /// Optional hook that the owner assigns from outside. This class never closes a window
        /// itself. While it is null, CloseCommand does nothing.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// The segment must not be null, because Standard is read before anything else and a null
        /// segment throws NullReferenceException here. If the standard matches none of the four
        /// branches, all four fields stay null. The object is still built and CloseCommand still
        /// works, but every MuMcsIndex accessor will then throw.
        /// </summary>
        public WlanOfdmRUSettingsViewModel(CaptureSegment segment)
        {
            // The branches test Standard, not the runtime type. The Standard value alone decides
            // which field is filled, and at most one branch runs.
            if (segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
            {
                // The "as" cast gives null instead of throwing when the object's type does not
                // match its Standard value. Such a mismatch therefore does not fail here. It shows
                // up later, at the first use of the field.
                this.wlanOfdmAutoIdentifySegment = segment as WlanOfdmAutoIdentifySegment;
            }
            else if (segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz)
            {
                // Mirrors the first branch for the 320 MHz auto type. The two branches cannot both
                // run, because Standard holds a single value that is compared with a different
                // constant in each test.
                this.wlanOfdmAutoIdentify320MHzSegment = segment as WlanOfdmAutoIdentify320MHzSegment;
            }
            else if (segment.Standard == WirelessStandard.WLan_AX)
            {
                // The MuMcsIndex properties read only this field. They need a segment whose
                // Standard is Wlan80211ax and whose type is Wlan80211axSegment. For any other
                // standard they have no segment to read from.
                this.wlan80211axSegment = segment as Wlan80211axSegment;
            }
            else if (segment.Standard == WirelessStandard.WLan_BE)
            {
                // The order of the four tests does not change the outcome. Each compares Standard
                // with a different constant, so at most one can match.
                this.wlan80211beSegment = segment as Wlan80211beSegment;
            }
            // The command is built after the segment is chosen, and it does not depend on which
            // branch ran. The lambda ignores the command parameter. Because the constructor always
            // assigns this field, CloseCommand is never null once the object exists.
            this.closeCommand = new DelegateCommand((param) => this.CloseExecute());
        }

        /// <summary>
        /// This is assigned only in the constructor, and the command runs CloseExecute.
        /// </summary>
        private DelegateCommand closeCommand;

        /// <summary>
        /// Exposed as ICommand so that bindings see only the command interface, not the concrete
        /// DelegateCommand.
        /// </summary>
        public ICommand CloseCommand { get { return closeCommand; } }

        /// <summary>
        /// Slot 0 of the segment's AxMUMcsIndex. Property MuMcsIndexN always maps to element N, so
        /// MuMcsIndex40 reads and writes AxMUMcsIndex[40]. The digit in the property name, the
        /// index used in the getter and setter, and the property named in OnPropertyChanged must
        /// all agree. If a copied block keeps the wrong index, the wrong slot is edited or the
        /// wrong property is notified. This class holds no copy of its own, so every get goes back
        /// to the segment.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex0
        {
            get
            {
                // Throws NullReferenceException when the dialog was built for a segment that is
                // not 802.11ax, because the field is then null.
                return this.wlan80211axSegment.AxMUMcsIndex[0];
            }

            // The incoming value comes from the binding or from code assigning the property. It is
            // compared with the current element and nothing else, with no range check.
            set
            {
                // When the binding pushes back the value the slot already holds, this guard stops
                // the write, the change flag and the notification. This can happen when the dialog
                // first shows or when the same item is picked again. Without the guard, just
                // opening and closing the dialog would mark the segment as changed, and the
                // notification could cause the binding to write again.
                if (value != this.wlan80211axSegment.AxMUMcsIndex[0])
                {
                    // The slot is written before the flag is set and before listeners are told.
                    // This way anything reacting to either one sees the new value.
                    this.wlan80211axSegment.AxMUMcsIndex[0] = value;
                    // One flag covers all 74 slots, so it cannot tell which slot changed. This
                    // class only ever sets it to true and never clears it. Undoing an edit leaves
                    // it true. For example, changing slot 3 from A to B and then back to A passes
                    // the guard twice and leaves the flag set, even though the data ends where it
                    // started.
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    // Raised last, after both the slot and the flag are updated. Only this
                    // property is announced. Bindings to the other 73 slots are not refreshed,
                    // even though they share the segment.
                    OnPropertyChanged(() => this.MuMcsIndex0);
                }
            }
        }

        /// <summary>
        /// Same rules as MuMcsIndex0, applied to element 1: value guard, shared change flag, then
        /// notification of this property only.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex1
        {
            get
            {
                // Element 1 is the second slot, so this getter needs AxMUMcsIndex to have at least
                // two elements.
                return this.wlan80211axSegment.AxMUMcsIndex[1];
            }

            set
            {
                // Example: element 1 holds X and X is set again. The test is false, so the flag
                // keeps whatever it held before, true or false, and no notification goes out.
                if (value != this.wlan80211axSegment.AxMUMcsIndex[1])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[1] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex1);
                }
            }
        }

        /// <summary>
        /// Element 2 is the third of the 74 slots, and 71 more follow it up to MuMcsIndex73. A read
        /// costs one array access on the segment and nothing else, so a view can re-read it freely.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex2
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[2];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[2])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[2] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex2);
                }
            }
        }

        /// <summary>
        /// The getter indexes [3], so AxMUMcsIndex needs at least four elements for this property
        /// to work. With an array of exactly three, MuMcsIndex0 to MuMcsIndex2 would still read,
        /// but this one would throw IndexOutOfRangeException.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex3
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[3];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[3])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[3] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex3);
                }
            }
        }

        /// <summary>
        /// The setter stores into the segment object the constructor received. After MuMcsIndex4 is
        /// set to v, the caller's segment.AxMUMcsIndex[4] already holds v, and this class has no
        /// separate save or apply step.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex4
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[4];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[4])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[4] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex4);
                }
            }
        }

        /// <summary>
        /// Setting the same new value twice in a row shows the guard at work. The first call writes
        /// element 5, sets the flag and notifies. The second finds element 5 already equal and
        /// returns without doing anything.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex5
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[5];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[5])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[5] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex5);
                }
            }
        }

        /// <summary>
        /// A PropertyChanged handler for MuMcsIndex6 runs only after element 6 and
        /// axMUMcsIndexChanged have both been updated. Inside that handler the slot already holds
        /// the new value and the flag reads true.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex6
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[6];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[6])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[6] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex6);
                }
            }
        }

        /// <summary>
        /// Any value that differs from element 7 is stored as it is. This setter checks only for a
        /// change, not for range or meaning, so limits on allowed values must come from the value's
        /// type or from the choices the view offers.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex7
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[7];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[7])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[7] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex7);
                }
            }
        }

        /// <summary>
        /// Only this setter raises the notification for MuMcsIndex8. If other code writes
        /// AxMUMcsIndex[8] on the segment directly, nothing is raised here, and a bound view keeps
        /// showing the older value until it reads the property again.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex8
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[8];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[8])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[8] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex8);
                }
            }
        }

        /// <summary>
        /// If MuMcsIndex0 through MuMcsIndex8 were edited first, the shared flag is already true. A
        /// change here then adds only the write to element 9 and the notification for this
        /// property.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex9
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[9];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[9])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[9] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex9);
                }
            }
        }

        /// <summary>
        /// A set that passes the guard touches AxMUMcsIndex twice, once to compare and once to
        /// store element 10. A listener that reacts by reading MuMcsIndex10 comes back through the
        /// getter for a third access.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex10
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[10];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[10])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[10] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex10);
                }
            }
        }

        /// <summary>
        /// For a segment whose Standard is WLan_BE, the constructor fills wlan80211beSegment and
        /// leaves wlan80211axSegment null. Both accessors here then throw NullReferenceException on
        /// first use.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex11
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[11];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[11])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[11] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex11);
                }
            }
        }

        /// <summary>
        /// Nothing is cached between reads of element 12. If the segment's array is written in
        /// between, two reads of MuMcsIndex12 return different values, and the later read shows the
        /// newer write.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex12
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[12];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[12])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[12] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex12);
                }
            }
        }

        /// <summary>
        /// Assigning MuMcsIndex13 from code goes through the same guard, flag and notification as a
        /// binding write. Listeners, and any code that checks the flag, cannot tell the two kinds
        /// of edit apart.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex13
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[13];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[13])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[13] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex13);
                }
            }
        }

        /// <summary>
        /// Element 14 is the fifteenth slot, with 59 after it. The index 14 appears in the getter,
        /// the comparison and the store, and the notification names MuMcsIndex14 through the
        /// lambda.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex14
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[14];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[14])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[14] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex14);
                }
            }
        }

        /// <summary>
        /// Indexing [15] needs at least sixteen elements in AxMUMcsIndex. The array comes from the
        /// segment, and this class never checks its length, so a short array shows up only as an
        /// exception on access.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex15
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[15];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[15])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[15] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex15);
                }
            }
        }

        /// <summary>
        /// This view model keeps no pending copy to discard. Closing the dialog through
        /// CloseCommand therefore leaves any edit to element 16 in place in the segment.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex16
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[16];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[16])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[16] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex16);
                }
            }
        }

        /// <summary>
        /// Example: element 17 holds A. Setting B writes, sets the flag and notifies. Setting B
        /// again does nothing. Setting A writes, sets the flag and notifies again, and the flag
        /// stays true.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex17
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[17];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[17])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[17] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex17);
                }
            }
        }

        /// <summary>
        /// The flag is set before OnPropertyChanged runs. Code that checks axMUMcsIndexChanged
        /// while handling the MuMcsIndex18 notification finds it already true.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex18
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[18];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[18])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[18] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex18);
                }
            }
        }

        /// <summary>
        /// The setter rejects nothing that differs from element 19, so a bad value cannot make it
        /// throw. Only a null wlan80211axSegment or an array shorter than twenty elements can do
        /// that.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex19
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[19];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[19])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[19] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex19);
                }
            }
        }

        /// <summary>
        /// Element 20 follows the same value-guard, flag and notify order as MuMcsIndex0.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex20
        {
            // Element 20 is read straight from the segment on every call. A change made to
            // AxMUMcsIndex[20] elsewhere is visible on the next read, even though no notification
            // for MuMcsIndex20 announced it.
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[20];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[20])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[20] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex20);
                }
            }
        }

        /// <summary>
        /// When an earlier edit has already set the flag to true, a change to element 21 still
        /// writes and notifies. Only the flag assignment has no visible effect.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex21
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[21];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[21])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[21] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex21);
                }
            }
        }

        /// <summary>
        /// Element 22 sits at the same position in AxMUMcsIndex as the digits in this property's
        /// name. A view that binds by name therefore reaches array position 22 with no mapping
        /// table in between.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex22
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[22];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[22])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[22] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex22);
                }
            }
        }

        /// <summary>
        /// Writing the value the slot already holds is filtered out by the guard. A view that
        /// pushes back element 23 unchanged leaves the segment, the flag and the listeners
        /// untouched.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex23
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[23];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[23])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[23] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex23);
                }
            }
        }

        /// <summary>
        /// Like the other slots, the getter dereferences wlan80211axSegment without a null check. A
        /// segment with Standard WLan_Ofdm_Auto leaves that field null, and reading MuMcsIndex24
        /// then throws.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex24
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[24];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[24])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[24] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex24);
                }
            }
        }

        /// <summary>
        /// Element 25 is the twenty-sixth slot, so 48 follow it. Its setter notifies under its own
        /// name only, and a view bound to MuMcsIndex24 or MuMcsIndex26 learns nothing from an edit
        /// here.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex25
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[25];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[25])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[25] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex25);
                }
            }
        }

        /// <summary>
        /// A changing set stores element 26 before the flag and the notification. If the store
        /// throws, for example on a short array, neither the flag nor the listeners are touched.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex26
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[26];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[26])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[26] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex26);
                }
            }
        }

        /// <summary>
        /// Because the store happens inside the guard, element 27 keeps its old value until a
        /// different one arrives. Repeated equal writes never reach the array.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex27
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[27];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[27])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[27] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex27);
                }
            }
        }

        /// <summary>
        /// An array of exactly 28 elements would let MuMcsIndex0 through MuMcsIndex27 work, while
        /// this property, which needs index 28, would throw IndexOutOfRangeException.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex28
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[28];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[28])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[28] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex28);
                }
            }
        }

        /// <summary>
        /// The flag set here is a field of the segment, not of this view model. Code that holds the
        /// same segment object can see it after an edit to element 29, whether or not that code
        /// ever sees this class.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex29
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[29];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[29])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[29] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex29);
                }
            }
        }

        /// <summary>
        /// Element 30 is written in place in the segment's array. A second view model built over
        /// the same segment would read the new value through its own MuMcsIndex30 without any
        /// notification from this instance.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex30
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[30];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[30])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[30] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex30);
                }
            }
        }

        /// <summary>
        /// Example with two edits: set element 31 from A to B, then element 32 from C to D. The
        /// flag turns true on the first and is simply set again on the second, and each
        /// notification names only its own property.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex31
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[31];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[31])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[31] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex31);
                }
            }
        }

        /// <summary>
        /// Element 32 falls in the middle of the 74 slots, with 32 before it and 41 after. Its
        /// getter and setter follow the same pattern as every neighbouring block.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex32
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[32];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[32])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[32] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex32);
                }
            }
        }

        /// <summary>
        /// No lock or other synchronisation guards element 33. The compare and the store are
        /// separate steps, so a write from elsewhere between them would be overwritten.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex33
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[33];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[33])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[33] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex33);
                }
            }
        }

        /// <summary>
        /// Setting MuMcsIndex34 to its current value is a no-op. Setting it to anything else runs
        /// all three steps, whatever the value means for the segment.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex34
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[34];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[34])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[34] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex34);
                }
            }
        }

        /// <summary>
        /// The getter returns exactly what sits at index 35. It does no conversion, fallback or
        /// default, so whatever the segment holds there is what the view gets.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex35
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[35];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[35])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[35] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex35);
                }
            }
        }

        /// <summary>
        /// Index 36 needs at least 37 elements in AxMUMcsIndex. The segment decides the array
        /// length, and this property does not adapt to a shorter one.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex36
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[36];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[36])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[36] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex36);
                }
            }
        }

        /// <summary>
        /// A listener that re-reads every MuMcsIndex property on any notification will pick up the
        /// change to element 37 along with all the unchanged slots.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex37
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[37];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[37])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[37] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex37);
                }
            }
        }

        /// <summary>
        /// With a WLan_Ofdm_Auto_320MHz segment, only wlanOfdmAutoIdentify320MHzSegment is filled.
        /// This property's accessors then find wlan80211axSegment null and throw on first use.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex38
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[38];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[38])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[38] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex38);
                }
            }
        }

        /// <summary>
        /// Element 39 is the fortieth slot and closes the first block of forty. Nothing in the code
        /// treats this boundary specially, and MuMcsIndex40 continues the same pattern.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex39
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[39];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[39])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[39] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex39);
                }
            }
        }


        /// <summary>
        /// Element 40, with the same rules as slot 0.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex40
        {
            // The getter for element 40 reads the segment without caching anything. The value
            // shown in a bound view is only as current as the last time that view read the
            // property.
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[40];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[40])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[40] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex40);
                }
            }
        }



        /// <summary>
        /// The setter writes into the segment owned by the caller. An edit to element 41 stays
        /// there after this view model is no longer referenced.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex41
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[41];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[41])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[41] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex41);
                }
            }
        }

        /// <summary>
        /// Example: element 42 holds A, and the view sends B, then A. Both writes pass the guard,
        /// the segment ends at A, and the flag stays true because nothing here resets it.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex42
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[42];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[42])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[42] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex42);
                }
            }
        }

        /// <summary>
        /// Only a value that differs triggers the notification. A view that reacts to MuMcsIndex43
        /// changing cannot be sent into a loop by pushing the same value back.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex43
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[43];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[43])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[43] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex43);
                }
            }
        }

        /// <summary>
        /// Element 44 shares the single axMUMcsIndexChanged flag with the other 73 slots. A
        /// consumer of that flag must inspect the whole array to learn which slots moved.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex44
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[44];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[44])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[44] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex44);
                }
            }
        }

        /// <summary>
        /// The comparison is against the array's current element 45, not against the value held
        /// when the dialog opened. A value equal to that original can still pass the guard after an
        /// intermediate edit.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex45
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[45];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[45])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[45] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex45);
                }
            }
        }

        /// <summary>
        /// Setting element 46 from code before the view binds still sets the flag. Programmatic
        /// setup through these properties therefore marks the segment as changed too.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex46
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[46];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[46])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[46] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex46);
                }
            }
        }

        /// <summary>
        /// Element 47 is reached through one array index and no lookup or translation. Moving data
        /// between slots means setting two properties, each with its own notification.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex47
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[47];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[47])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[47] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex47);
                }
            }
        }

        /// <summary>
        /// Index 48 requires at least 49 elements in AxMUMcsIndex. Like every slot, this getter
        /// leaves range errors to the array itself.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex48
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[48];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[48])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[48] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex48);
                }
            }
        }

        /// <summary>
        /// The setter for element 49 runs entirely on the caller's thread and returns after the
        /// notification. Any work that listeners do in their handlers happens before the assignment
        /// completes.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex49
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[49];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[49])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[49] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex49);
                }
            }
        }

        /// <summary>
        /// Element 50 is the fifty-first slot, so 23 more follow up to MuMcsIndex73. Its accessors
        /// read and write index 50 only.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex50
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[50];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[50])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[50] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex50);
                }
            }
        }


        /// <summary>
        /// Element 51, with the same rules as slot 0.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex51
        {
            // Reading element 51 depends on the constructor having taken the WLan_AX branch with a
            // matching class. Otherwise the null field makes this getter throw before it reaches
            // the array.
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[51];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[51])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[51] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex51);
                }
            }
        }

        /// <summary>
        /// A value equal to element 52 is dropped by the guard without any trace. The caller gets
        /// no signal that the assignment was ignored.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex52
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[52];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[52])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[52] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex52);
                }
            }
        }

        /// <summary>
        /// Element 53 is written before the flag, so a failure while setting the flag could not
        /// leave the flag true with the old value still in place.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex53
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[53];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[53])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[53] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex53);
                }
            }
        }

        /// <summary>
        /// Two successive different values for element 54 each produce a notification. A view bound
        /// to MuMcsIndex54 sees both changes in order.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex54
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[54];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[54])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[54] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex54);
                }
            }
        }

        /// <summary>
        /// Element 55 is the fifty-sixth slot. The name, both accessors and the notification all
        /// use 55, and all four must change together if the mapping ever changes.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex55
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[55];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[55])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[55] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex55);
                }
            }
        }

        /// <summary>
        /// The getter returns the element itself rather than a transformed form. Whatever equality
        /// the element type defines is what the setter's guard uses for element 56.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex56
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[56];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[56])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[56] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex56);
                }
            }
        }

        /// <summary>
        /// After a change to element 57, the only record of which slot changed is the notification
        /// name MuMcsIndex57. The segment's flag does not carry it.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex57
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[57];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[57])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[57] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex57);
                }
            }
        }

        /// <summary>
        /// Index 58 needs at least 59 elements. An array of 59 would make MuMcsIndex59 through
        /// MuMcsIndex73 throw while this one still works.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex58
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[58];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[58])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[58] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex58);
                }
            }
        }

        /// <summary>
        /// Setting element 59 from inside a PropertyChanged handler for another slot re-enters this
        /// class. That nested call runs its own guard, write, flag and notification before the
        /// outer handler resumes.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex59
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[59];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[59])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[59] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex59);
                }
            }
        }

        /// <summary>
        /// Element 60 starts the last fourteen slots, 60 through 73. They behave the same as the
        /// earlier ones and depend on the same 802.11ax field being non-null.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex60
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[60];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[60])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[60] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex60);
                }
            }
        }

        /// <summary>
        /// With the flag already true, an edit to element 61 still runs the flag assignment. That
        /// assignment leaves the segment's state as it was.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex61
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[61];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[61])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[61] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex61);
                }
            }
        }

        /// <summary>
        /// The notification for element 62 goes through the inherited OnPropertyChanged with a
        /// lambda that names this property. The index 62 used above is a separate literal and is
        /// not derived from that name.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex62
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[62];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[62])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[62] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex62);
                }
            }
        }

        /// <summary>
        /// Element 63 is read and written on the same segment reference for the whole life of this
        /// object, because the constructor is the only place that assigns the field.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex63
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[63];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[63])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[63] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex63);
                }
            }
        }

        /// <summary>
        /// Example: if element 64 holds B and B is assigned, nothing happens. If C is assigned,
        /// element 64 becomes C, the flag becomes true, and a MuMcsIndex64 notification follows.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex64
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[64];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[64])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[64] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex64);
                }
            }
        }

        /// <summary>
        /// Element 65 is the sixty-sixth slot, so eight follow it. Binding this property needs
        /// nothing beyond the name, because the index is fixed in the accessors.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex65
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[65];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[65])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[65] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex65);
                }
            }
        }

        /// <summary>
        /// An edit to element 66 does not touch the other three typed fields. Only the 802.11ax
        /// segment's array and flag are changed by any MuMcsIndex setter.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex66
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[66];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[66])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[66] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex66);
                }
            }
        }

        /// <summary>
        /// Index 67 requires at least 68 elements. This class reads the array length nowhere, so it
        /// finds a shorter array only when one of these high slots is accessed.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex67
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[67];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[67])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[67] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex67);
                }
            }
        }

        /// <summary>
        /// Listeners for MuMcsIndex68 are told after the fact, once the write has already happened.
        /// They cannot veto or roll back the change through this notification.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex68
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[68];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[68])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[68] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex68);
                }
            }
        }

        /// <summary>
        /// Element 69 follows the same value guard as slot 0. A binding that writes on every
        /// keystroke or selection reaches the segment only when the value actually differs.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex69
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[69];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[69])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[69] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex69);
                }
            }
        }

        /// <summary>
        /// Element 70 is written in place, so undoing an edit means setting the old value back
        /// through this property. This class keeps no history of earlier values.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex70
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[70];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[70])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[70] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex70);
                }
            }
        }

        /// <summary>
        /// With a WLan_BE or auto-identify segment, element 71 cannot be read here at all, because
        /// wlan80211axSegment is null for those standards.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex71
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[71];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[71])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[71] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex71);
                }
            }
        }

        /// <summary>
        /// Element 72 is the second to last slot. Its setter differs from MuMcsIndex73 only in the
        /// index and the property named in the notification.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex72
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[72];
            }

            set
            {
                if (value != this.wlan80211axSegment.AxMUMcsIndex[72])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[72] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    OnPropertyChanged(() => this.MuMcsIndex72);
                }
            }
        }

        /// <summary>
        /// The last slot, element 73. Together with MuMcsIndex0 this gives 74 slots, 0 through 73,
        /// so AxMUMcsIndex must hold at least 74 elements or this getter fails. A new slot needs
        /// its own property here with matching digits in the name, the index and the notification,
        /// and room for it in AxMUMcsIndex.
        /// </summary>
        public Wlan80211axMUMcsIndex MuMcsIndex73
        {
            get
            {
                return this.wlan80211axSegment.AxMUMcsIndex[73];
            }

            set
            {
                // The guard for the final slot compares against element 73 as it stands now. The
                // same value written again leaves the flag and listeners untouched, as in every
                // other slot.
                if (value != this.wlan80211axSegment.AxMUMcsIndex[73])
                {
                    this.wlan80211axSegment.AxMUMcsIndex[73] = value;
                    this.wlan80211axSegment.axMUMcsIndexChanged = true;
                    // The lambda refers to the property itself rather than to a string, so a
                    // rename tool updates it together with the property. The literal 73 in the
                    // lines above is not tied to the name and must be kept in step by hand.
                    OnPropertyChanged(() => this.MuMcsIndex73);
                }
            }
        }


        /// <summary>
        /// Runs when CloseCommand executes. Whether and how the dialog closes is up to whatever was
        /// assigned to CloseAction.
        /// </summary>
        private void CloseExecute()
        {
            // Without an assigned action, closing is a silent no-op instead of a
            // NullReferenceException. Invoking it more than once calls the action each time,
            // because this class keeps no closed state.
            if (this.CloseAction != null)
                this.CloseAction();
        }

    }
}
