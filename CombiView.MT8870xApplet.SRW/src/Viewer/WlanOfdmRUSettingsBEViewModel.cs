/*
 * Binds a window's per-slot MCS selections to the BE capture segment it was opened for, and lets
 * that window be closed through a command. The constructor decides which of four segment fields to
 * fill from the segment's Standard. Each of the 74 numbered properties maps to one slot, 0 through
 * 73, of the BE segment's BeMUMcsIndex, so every property needs a segment built for WLan_BE. A
 * setter writes to the segment directly, marks it changed and raises a change event for that one
 * property. CloseCommand hands control to whatever delegate the view has put in CloseAction.
 */
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows.Input;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer {
    /// <summary>
    /// Holds no copy of the MCS values. Every getter goes back to the segment it was given, so the
    /// view model and the segment always agree on what a slot contains.
    /// </summary>
    public class WlanOfdmRUSettingsBEViewModel : BindableObject {
        /// <summary>
        /// The segment must not be null, because its Standard is read before anything else. Exactly
        /// one branch runs, and at most one of the four segment fields gets a value. A segment
        /// whose Standard matches none of the four branches still produces an instance with the
        /// close command wired up, but all four segment fields stay null.
        /// </summary>
        public WlanOfdmRUSettingsBEViewModel(CaptureSegment segment) {
            // The branches test the reported Standard, not the runtime type. The cast on the next
            // line can therefore still yield null if the Standard and the concrete class disagree.
            if (segment.Standard == WirelessStandard.WLan_Ofdm_Auto) {
                // The as-cast returns null instead of throwing when the segment is not a
                // WlanOfdmAutoIdentifySegment. A mismatch surfaces only later, at the first use of
                // the field.
                wlanOfdmAutoIdentifySegment = segment as WlanOfdmAutoIdentifySegment;
            }
            else if (segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz) {
                // The 320MHz auto-identify standard has its own segment class and its own field.
                // It is kept apart from the plain auto-identify case above it.
                wlanOfdmAutoIdentify320MHzSegment = segment as WlanOfdmAutoIdentify320MHzSegment;
            }
            else if (segment.Standard == WirelessStandard.WLan_AX) {
                // An 802.11ax segment goes here and leaves wlan80211beSegment null. Reading any
                // beMuMcsIndex property on such an instance then throws a NullReferenceException.
                wlan80211axSegment = segment as Wlan80211axSegment;
            }
            else if (segment.Standard == WirelessStandard.WLan_BE) {
                // Only this branch fills the field that every beMuMcsIndex property reads and
                // writes. The numbered properties work only for a segment whose Standard is
                // WLan_BE and whose object really is a Wlan80211beSegment.
                wlan80211beSegment = segment as Wlan80211beSegment;
            }
            // The command is created once and runs for the whole life of the instance. Its
            // parameter is ignored, so a binding can pass any CommandParameter, or none, without
            // changing the behaviour. Closing goes through CloseExecute, which means CloseAction
            // can be assigned after construction and still be picked up.
            closeCommand = new DelegateCommand((param) => CloseExecute());
        }

        /// <summary>
        /// Set only when the Standard is WLan_Ofdm_Auto and the cast succeeds. Otherwise it stays
        /// null.
        /// </summary>
        private WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment;
        /// <summary>
        /// Set only for WLan_Ofdm_Auto_320MHz with a matching segment type.
        /// </summary>
        private WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentify320MHzSegment;
        /// <summary>
        /// Set only for WLan_AX with a matching segment type.
        /// </summary>
        private Wlan80211axSegment wlan80211axSegment;
        /// <summary>
        /// The backing segment for all 74 MCS properties. It is assigned once in the constructor
        /// and never replaced, so bindings never have to re-resolve it.
        /// </summary>
        private Wlan80211beSegment wlan80211beSegment;

        /// <summary>
        /// The owning view supplies this delegate, usually to close its window. It may stay null,
        /// in which case CloseCommand does nothing. It can be swapped at any time, because
        /// CloseExecute reads it at the moment the command runs.
        /// </summary>
        public Action CloseAction { get; set;}
        /// <summary>
        /// Kept in a private field so that the public CloseCommand hands out the same instance on
        /// every read.
        /// </summary>
        private DelegateCommand closeCommand;
        /// <summary>
        /// Exposed as ICommand so XAML can bind to it. Every read returns the object built in the
        /// constructor.
        /// </summary>
        public ICommand CloseCommand { get { return closeCommand; } }

        /// <summary>
        /// Slot 0 of the segment's per-slot MCS table. Properties 0 to 73 all follow one pattern
        /// and differ only in the fixed index and in the name passed to OnPropertyChanged. When
        /// adding or editing one, both must match its own number, or the wrong binding is
        /// refreshed.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex0 {
            // Reads straight from the segment with no caching. A change written to BeMUMcsIndex by
            // other code shows only after the view re-reads the property, because no event is
            // raised for it here.
            get { return wlan80211beSegment.BeMUMcsIndex[0]; }
            set {
                // Compares with the != operator of Wlan80211beMUMcsIndex. Writing back the value
                // already stored skips the write, the flag and the event, so a binding echoing its
                // own value does not mark the segment as changed.
                if (value != wlan80211beSegment.BeMUMcsIndex[0]) {
                    // Writes into the segment's own table, so the new value is part of the segment
                    // once the setter returns.
                    wlan80211beSegment.BeMUMcsIndex[0] = value;
                    // The flag is shared by all 74 slots and only ever set to true here. One
                    // edited slot marks the whole table as changed, and this view model never
                    // clears the flag.
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    // The lambda names the property itself, not a string, so renaming the property
                    // keeps the notification in step with it. Only beMuMcsIndex0 is announced; the
                    // other 73 bindings are not refreshed.
                    OnPropertyChanged(() => beMuMcsIndex0);
                }
            }
        }
        /// <summary>
        /// Slot 1. Example: if slot 1 holds value A and the view sets B, slot 1 becomes B,
        /// beMUMcsIndexChanged turns true and only beMuMcsIndex1 is announced. Setting A again
        /// afterwards changes nothing, because the comparison in the setter fails.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex1 {
            get { return wlan80211beSegment.BeMUMcsIndex[1]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[1]) {
                    wlan80211beSegment.BeMUMcsIndex[1] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex1);
                }
            }
        }
        /// <summary>
        /// Slot 2. It is independent of slot 1: changing one leaves the other's stored value and
        /// binding untouched. The only thing they share is the segment-wide changed flag.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex2 {
            get { return wlan80211beSegment.BeMUMcsIndex[2]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[2]) {
                    wlan80211beSegment.BeMUMcsIndex[2] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex2);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex3 {
            get { return wlan80211beSegment.BeMUMcsIndex[3]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[3]) {
                    wlan80211beSegment.BeMUMcsIndex[3] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex3);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex4 {
            get { return wlan80211beSegment.BeMUMcsIndex[4]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[4]) {
                    wlan80211beSegment.BeMUMcsIndex[4] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex4);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex5 {
            get { return wlan80211beSegment.BeMUMcsIndex[5]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[5]) {
                    wlan80211beSegment.BeMUMcsIndex[5] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex5);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex6 {
            get { return wlan80211beSegment.BeMUMcsIndex[6]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[6]) {
                    wlan80211beSegment.BeMUMcsIndex[6] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex6);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex7 {
            get { return wlan80211beSegment.BeMUMcsIndex[7]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[7]) {
                    wlan80211beSegment.BeMUMcsIndex[7] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex7);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex8 {
            get { return wlan80211beSegment.BeMUMcsIndex[8]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[8]) {
                    wlan80211beSegment.BeMUMcsIndex[8] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex8);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex9 {
            get { return wlan80211beSegment.BeMUMcsIndex[9]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[9]) {
                    wlan80211beSegment.BeMUMcsIndex[9] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex9);
                }
            }
        }
        /// <summary>
        /// Slot 10. The numeric suffix is the index into BeMUMcsIndex, so beMuMcsIndex10 reads and
        /// writes BeMUMcsIndex[10], the eleventh entry.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex10 {
            get { return wlan80211beSegment.BeMUMcsIndex[10]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[10]) {
                    wlan80211beSegment.BeMUMcsIndex[10] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex10);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex11 {
            get { return wlan80211beSegment.BeMUMcsIndex[11]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[11]) {
                    wlan80211beSegment.BeMUMcsIndex[11] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex11);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex12 {
            get { return wlan80211beSegment.BeMUMcsIndex[12]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[12]) {
                    wlan80211beSegment.BeMUMcsIndex[12] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex12);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex13 {
            get { return wlan80211beSegment.BeMUMcsIndex[13]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[13]) {
                    wlan80211beSegment.BeMUMcsIndex[13] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex13);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex14 {
            get { return wlan80211beSegment.BeMUMcsIndex[14]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[14]) {
                    wlan80211beSegment.BeMUMcsIndex[14] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex14);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex15 {
            get { return wlan80211beSegment.BeMUMcsIndex[15]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[15]) {
                    wlan80211beSegment.BeMUMcsIndex[15] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex15);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex16 {
            get { return wlan80211beSegment.BeMUMcsIndex[16]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[16]) {
                    wlan80211beSegment.BeMUMcsIndex[16] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex16);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex17 {
            get { return wlan80211beSegment.BeMUMcsIndex[17]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[17]) {
                    wlan80211beSegment.BeMUMcsIndex[17] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex17);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex18 {
            get { return wlan80211beSegment.BeMUMcsIndex[18]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[18]) {
                    wlan80211beSegment.BeMUMcsIndex[18] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex18);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex19 {
            get { return wlan80211beSegment.BeMUMcsIndex[19]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[19]) {
                    wlan80211beSegment.BeMUMcsIndex[19] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex19);
                }
            }
        }
        /// <summary>
        /// Slot 20. Like the others, it throws on get or set if the segment was not a BE segment,
        /// because wlan80211beSegment is then null.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex20 {
            get { return wlan80211beSegment.BeMUMcsIndex[20]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[20]) {
                    wlan80211beSegment.BeMUMcsIndex[20] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex20);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex21 {
            get { return wlan80211beSegment.BeMUMcsIndex[21]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[21]) {
                    wlan80211beSegment.BeMUMcsIndex[21] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex21);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex22 {
            get { return wlan80211beSegment.BeMUMcsIndex[22]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[22]) {
                    wlan80211beSegment.BeMUMcsIndex[22] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex22);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex23 {
            get { return wlan80211beSegment.BeMUMcsIndex[23]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[23]) {
                    wlan80211beSegment.BeMUMcsIndex[23] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex23);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex24 {
            get { return wlan80211beSegment.BeMUMcsIndex[24]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[24]) {
                    wlan80211beSegment.BeMUMcsIndex[24] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex24);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex25 {
            get { return wlan80211beSegment.BeMUMcsIndex[25]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[25]) {
                    wlan80211beSegment.BeMUMcsIndex[25] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex25);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex26 {
            get { return wlan80211beSegment.BeMUMcsIndex[26]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[26]) {
                    wlan80211beSegment.BeMUMcsIndex[26] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex26);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex27 {
            get { return wlan80211beSegment.BeMUMcsIndex[27]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[27]) {
                    wlan80211beSegment.BeMUMcsIndex[27] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex27);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex28 {
            get { return wlan80211beSegment.BeMUMcsIndex[28]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[28]) {
                    wlan80211beSegment.BeMUMcsIndex[28] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex28);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex29 {
            get { return wlan80211beSegment.BeMUMcsIndex[29]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[29]) {
                    wlan80211beSegment.BeMUMcsIndex[29] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex29);
                }
            }
        }
        /// <summary>
        /// Slot 30. Any write here sets the same flag that slot 0 sets, so code that reads
        /// beMUMcsIndexChanged cannot tell from it which slot changed.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex30 {
            get { return wlan80211beSegment.BeMUMcsIndex[30]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[30]) {
                    wlan80211beSegment.BeMUMcsIndex[30] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex30);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex31 {
            get { return wlan80211beSegment.BeMUMcsIndex[31]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[31]) {
                    wlan80211beSegment.BeMUMcsIndex[31] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex31);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex32 {
            get { return wlan80211beSegment.BeMUMcsIndex[32]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[32]) {
                    wlan80211beSegment.BeMUMcsIndex[32] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex32);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex33 {
            get { return wlan80211beSegment.BeMUMcsIndex[33]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[33]) {
                    wlan80211beSegment.BeMUMcsIndex[33] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex33);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex34 {
            get { return wlan80211beSegment.BeMUMcsIndex[34]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[34]) {
                    wlan80211beSegment.BeMUMcsIndex[34] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex34);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex35 {
            get { return wlan80211beSegment.BeMUMcsIndex[35]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[35]) {
                    wlan80211beSegment.BeMUMcsIndex[35] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex35);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex36 {
            get { return wlan80211beSegment.BeMUMcsIndex[36]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[36]) {
                    wlan80211beSegment.BeMUMcsIndex[36] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex36);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex37 {
            get { return wlan80211beSegment.BeMUMcsIndex[37]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[37]) {
                    wlan80211beSegment.BeMUMcsIndex[37] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex37);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex38 {
            get { return wlan80211beSegment.BeMUMcsIndex[38]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[38]) {
                    wlan80211beSegment.BeMUMcsIndex[38] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex38);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex39 {
            get { return wlan80211beSegment.BeMUMcsIndex[39]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[39]) {
                    wlan80211beSegment.BeMUMcsIndex[39] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex39);
                }
            }
        }
        /// <summary>
        /// Slot 40. It is bound to the same segment object as every other slot, so two views built
        /// on one segment see each other's writes when they re-read.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex40 {
            get { return wlan80211beSegment.BeMUMcsIndex[40]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[40]) {
                    wlan80211beSegment.BeMUMcsIndex[40] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex40);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex41 {
            get { return wlan80211beSegment.BeMUMcsIndex[41]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[41]) {
                    wlan80211beSegment.BeMUMcsIndex[41] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex41);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex42 {
            get { return wlan80211beSegment.BeMUMcsIndex[42]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[42]) {
                    wlan80211beSegment.BeMUMcsIndex[42] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex42);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex43 {
            get { return wlan80211beSegment.BeMUMcsIndex[43]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[43]) {
                    wlan80211beSegment.BeMUMcsIndex[43] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex43);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex44 {
            get { return wlan80211beSegment.BeMUMcsIndex[44]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[44]) {
                    wlan80211beSegment.BeMUMcsIndex[44] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex44);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex45 {
            get { return wlan80211beSegment.BeMUMcsIndex[45]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[45]) {
                    wlan80211beSegment.BeMUMcsIndex[45] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex45);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex46 {
            get { return wlan80211beSegment.BeMUMcsIndex[46]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[46]) {
                    wlan80211beSegment.BeMUMcsIndex[46] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex46);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex47 {
            get { return wlan80211beSegment.BeMUMcsIndex[47]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[47]) {
                    wlan80211beSegment.BeMUMcsIndex[47] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex47);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex48 {
            get { return wlan80211beSegment.BeMUMcsIndex[48]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[48]) {
                    wlan80211beSegment.BeMUMcsIndex[48] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex48);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex49 {
            get { return wlan80211beSegment.BeMUMcsIndex[49]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[49]) {
                    wlan80211beSegment.BeMUMcsIndex[49] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex49);
                }
            }
        }
        /// <summary>
        /// Slot 50. The guard in the setter applies per slot: a matching value in slot 50 does not
        /// stop a write to another slot.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex50 {
            get { return wlan80211beSegment.BeMUMcsIndex[50]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[50]) {
                    wlan80211beSegment.BeMUMcsIndex[50] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex50);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex51 {
            get { return wlan80211beSegment.BeMUMcsIndex[51]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[51]) {
                    wlan80211beSegment.BeMUMcsIndex[51] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex51);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex52 {
            get { return wlan80211beSegment.BeMUMcsIndex[52]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[52]) {
                    wlan80211beSegment.BeMUMcsIndex[52] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex52);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex53 {
            get { return wlan80211beSegment.BeMUMcsIndex[53]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[53]) {
                    wlan80211beSegment.BeMUMcsIndex[53] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex53);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex54 {
            get { return wlan80211beSegment.BeMUMcsIndex[54]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[54]) {
                    wlan80211beSegment.BeMUMcsIndex[54] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex54);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex55 {
            get { return wlan80211beSegment.BeMUMcsIndex[55]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[55]) {
                    wlan80211beSegment.BeMUMcsIndex[55] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex55);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex56 {
            get { return wlan80211beSegment.BeMUMcsIndex[56]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[56]) {
                    wlan80211beSegment.BeMUMcsIndex[56] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex56);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex57 {
            get { return wlan80211beSegment.BeMUMcsIndex[57]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[57]) {
                    wlan80211beSegment.BeMUMcsIndex[57] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex57);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex58 {
            get { return wlan80211beSegment.BeMUMcsIndex[58]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[58]) {
                    wlan80211beSegment.BeMUMcsIndex[58] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex58);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex59 {
            get { return wlan80211beSegment.BeMUMcsIndex[59]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[59]) {
                    wlan80211beSegment.BeMUMcsIndex[59] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex59);
                }
            }
        }
        /// <summary>
        /// Slot 60. Removing a property from this run does not shrink BeMUMcsIndex. It only stops
        /// the view from reaching that index through this class.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex60 {
            get { return wlan80211beSegment.BeMUMcsIndex[60]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[60]) {
                    wlan80211beSegment.BeMUMcsIndex[60] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex60);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex61 {
            get { return wlan80211beSegment.BeMUMcsIndex[61]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[61]) {
                    wlan80211beSegment.BeMUMcsIndex[61] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex61);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex62 {
            get { return wlan80211beSegment.BeMUMcsIndex[62]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[62]) {
                    wlan80211beSegment.BeMUMcsIndex[62] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex62);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex63 {
            get { return wlan80211beSegment.BeMUMcsIndex[63]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[63]) {
                    wlan80211beSegment.BeMUMcsIndex[63] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex63);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex64 {
            get { return wlan80211beSegment.BeMUMcsIndex[64]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[64]) {
                    wlan80211beSegment.BeMUMcsIndex[64] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex64);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex65 {
            get { return wlan80211beSegment.BeMUMcsIndex[65]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[65]) {
                    wlan80211beSegment.BeMUMcsIndex[65] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex65);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex66 {
            get { return wlan80211beSegment.BeMUMcsIndex[66]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[66]) {
                    wlan80211beSegment.BeMUMcsIndex[66] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex66);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex67 {
            get { return wlan80211beSegment.BeMUMcsIndex[67]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[67]) {
                    wlan80211beSegment.BeMUMcsIndex[67] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex67);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex68 {
            get { return wlan80211beSegment.BeMUMcsIndex[68]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[68]) {
                    wlan80211beSegment.BeMUMcsIndex[68] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex68);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex69 {
            get { return wlan80211beSegment.BeMUMcsIndex[69]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[69]) {
                    wlan80211beSegment.BeMUMcsIndex[69] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex69);
                }
            }
        }
        /// <summary>
        /// Slot 70. Like the slots before it, it raises a change event only for its own property
        /// name.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex70 {
            get { return wlan80211beSegment.BeMUMcsIndex[70]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[70]) {
                    wlan80211beSegment.BeMUMcsIndex[70] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex70);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex71 {
            get { return wlan80211beSegment.BeMUMcsIndex[71]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[71]) {
                    wlan80211beSegment.BeMUMcsIndex[71] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex71);
                }
            }
        }
        public Wlan80211beMUMcsIndex beMuMcsIndex72 {
            get { return wlan80211beSegment.BeMUMcsIndex[72]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[72]) {
                    wlan80211beSegment.BeMUMcsIndex[72] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex72);
                }
            }
        }
        /// <summary>
        /// Slot 73 is the highest index the class exposes, so BeMUMcsIndex must have at least 74
        /// entries. Otherwise reading or writing this property fails at the index.
        /// </summary>
        public Wlan80211beMUMcsIndex beMuMcsIndex73 {
            get { return wlan80211beSegment.BeMUMcsIndex[73]; }
            set {
                if (value != wlan80211beSegment.BeMUMcsIndex[73]) {
                    wlan80211beSegment.BeMUMcsIndex[73] = value;
                    wlan80211beSegment.beMUMcsIndexChanged = true;
                    OnPropertyChanged(() => beMuMcsIndex73);
                }
            }
        }

        /// <summary>
        /// Runs on each execution of CloseCommand. It calls whatever CloseAction holds at that
        /// moment, so the delegate set last is the one used.
        /// </summary>
        private void CloseExecute() {
            // With no delegate assigned, the command runs without effect and raises no exception.
            // The view model can therefore be used before a window has wired up CloseAction.
            if (CloseAction != null) {
                // The view model does not track whether the window actually closed. Running the
                // command twice calls the delegate twice.
                CloseAction();
            }
        }
    }
}
