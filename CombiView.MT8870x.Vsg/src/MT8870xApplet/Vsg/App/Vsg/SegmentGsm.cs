/*
 * Holds the generator's GSM settings as change-notifying properties and fills them from the
 * instrument. LoadInstrumentInfo makes four VisaVsg queries: CCH frequency, slot level array, TCH
 * slot configuration and waveform selection. It assigns each result through its property rather
 * than its field. Each setter stores the value in its backing field and calls OnPropertyChanged
 * only when the value differs. Attributes on the properties give each one its displayed label, and
 * for the doubles also a decimal count and a step.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    /// <summary>
    /// Panel showing the generator's GSM settings: CCH frequency, eight slot levels, TCH slot
    /// configuration and waveform selection.
    /// </summary>
    public class SegmentGsm : BaseSegment
    {
        #region Members
        /// <summary>
        /// Backing fields start at zero until LoadInstrumentInfo assigns them. They are written
        /// only inside the property setters, so every change to them goes through the inequality
        /// check and the notification.
        /// </summary>
        double _CCHFrequency;
        double _SlotLevel1;
        double _SlotLevel2;
        double _SlotLevel3;
        double _SlotLevel4;
        double _SlotLevel5;
        double _SlotLevel6;
        double _SlotLevel7;
        double _SlotLevel8;
        /// <summary>
        /// The three int fields take whatever integers the instrument returns. No range is checked,
        /// so any value from GetGSMSlotconfiguration or GetGSMWaveformSelect is stored as is.
        /// </summary>
        int _TCHSlotNum;
        int _TCHSlotPos;
        int _WaveformSel;
        #endregion
        #region Constractor
        /// <summary>
        /// Only passes the panel title to BaseSegment. Every value stays zero until
        /// LoadInstrumentInfo runs.
        /// </summary>
        public SegmentGsm()
            : base("GSM")
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Six decimal places on a value in MHz resolve down to 1 Hz, for example 935.200001 MHz.
        /// The step is a whole 1.0 MHz.
        /// </summary>
        [NumericEntry(numberOfDecimalPlaces: 6, increment: 1.0)]
        [ReNaming(DisplayedText = "CCH Frequency (MHz)")]
        public double CCHFrequency
        {
            get { return _CCHFrequency; }
            set
            {
                // The comparison is exact on doubles, so 900.0 and 900.0000001 count as different
                // and raise the event. NaN never equals itself, so assigning NaN raises the event
                // every time.
                if (_CCHFrequency != value)
                {
                    _CCHFrequency = value;
                    // As in every property here, the event is raised only when the value changes.
                    // Reading the same value from the instrument again does not redraw.
                    this.OnPropertyChanged(() => (CCHFrequency));
                }
            }
        }

        /// <summary>
        /// Slot levels show one decimal place, so 0.1 is the finest displayed difference. The eight
        /// slot properties differ only in their backing field and in the name passed to
        /// OnPropertyChanged.
        /// </summary>
        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 1")]
        public double SlotLevel1
        {
            get { return _SlotLevel1; }
            set
            {
                if (_SlotLevel1 != value)
                {
                    _SlotLevel1 = value;
                    // The lambda names the property that the notification is for. A copied setter
                    // that keeps another property's name here would announce the wrong property.
                    this.OnPropertyChanged(() => (SlotLevel1));
                }
            }
        }

        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 2")]
        public double SlotLevel2
        {
            get { return _SlotLevel2; }
            set
            {
                if (_SlotLevel2 != value)
                {
                    _SlotLevel2 = value;
                    this.OnPropertyChanged(() => (SlotLevel2));
                }
            }
        }

        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 3")]
        public double SlotLevel3
        {
            get { return _SlotLevel3; }
            set
            {
                if (_SlotLevel3 != value)
                {
                    _SlotLevel3 = value;
                    this.OnPropertyChanged(() => (SlotLevel3));
                }
            }
        }

        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 4")]
        public double SlotLevel4
        {
            get { return _SlotLevel4; }
            set
            {
                if (_SlotLevel4 != value)
                {
                    _SlotLevel4 = value;
                    this.OnPropertyChanged(() => (SlotLevel4));
                }
            }
        }

        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 5")]
        public double SlotLevel5
        {
            get { return _SlotLevel5; }
            set
            {
                if (_SlotLevel5 != value)
                {
                    _SlotLevel5 = value;
                    this.OnPropertyChanged(() => (SlotLevel5));
                }
            }
        }

        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 6")]
        public double SlotLevel6
        {
            get { return _SlotLevel6; }
            set
            {
                if (_SlotLevel6 != value)
                {
                    _SlotLevel6 = value;
                    this.OnPropertyChanged(() => (SlotLevel6));
                }
            }
        }

        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 7")]
        public double SlotLevel7
        {
            get { return _SlotLevel7; }
            set
            {
                if (_SlotLevel7 != value)
                {
                    _SlotLevel7 = value;
                    this.OnPropertyChanged(() => (SlotLevel7));
                }
            }
        }

        [NumericEntry(numberOfDecimalPlaces: 1, increment: 1.0)]
        [ReNaming(DisplayedText = "Slot Level 8")]
        public double SlotLevel8
        {
            get { return _SlotLevel8; }
            set
            {
                if (_SlotLevel8 != value)
                {
                    _SlotLevel8 = value;
                    this.OnPropertyChanged(() => (SlotLevel8));
                }
            }
        }

        /// <summary>
        /// The int properties carry only a display name and no NumericEntry attribute.
        /// </summary>
        [ReNaming(DisplayedText = "TCH Slot Number")]
        public Int32 TCHSlotNum
        {
            get { return _TCHSlotNum; }
            set
            {
                if (_TCHSlotNum != value)
                {
                    _TCHSlotNum = value;
                    this.OnPropertyChanged(() => (TCHSlotNum));
                }
            }
        }

        [ReNaming(DisplayedText = "TCH Slot Position")]
        public Int32 TCHSlotPos
        {
            get { return _TCHSlotPos; }
            set
            {
                if (_TCHSlotPos != value)
                {
                    _TCHSlotPos = value;
                    this.OnPropertyChanged(() => (TCHSlotPos));
                }
            }
        }

        [ReNaming(DisplayedText = "Waveform Select")]
        public Int32 WaveformSel
        {
            get { return _WaveformSel; }
            set
            {
                if (_WaveformSel != value)
                {
                    _WaveformSel = value;
                    this.OnPropertyChanged(() => (WaveformSel));
                }
            }
        }

        #endregion
        #region Method
        /// <summary>
        /// Each assignment goes through a property setter, so only values that differ from the
        /// current ones raise change events. Calling this twice in a row with an unchanged
        /// instrument therefore raises nothing the second time.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // The instrument value is converted by ToMHz to match the "(MHz)" label. For example,
            // 900e6 would show as 900 if the reading is in Hz.
            CCHFrequency = ExDouble.ToMHz(VisaVsg.GetGSMCCHFrequency());

            // The array is read in slot order, with index 0 for slot 1 through index 7 for slot 8.
            Double[] tmp = VisaVsg.GetGSMSlotLevel();
            // Slot levels are applied only when at least eight values come back. A shorter array
            // leaves all eight levels unchanged. Values after the eighth are ignored.
            if (tmp.Count() >= 8)
            {
                SlotLevel1 = tmp[0];
                SlotLevel2 = tmp[1];
                SlotLevel3 = tmp[2];
                SlotLevel4 = tmp[3];
                SlotLevel5 = tmp[4];
                SlotLevel6 = tmp[5];
                SlotLevel7 = tmp[6];
                SlotLevel8 = tmp[7];
            }

            // Both values come back from a single call through out parameters, and are only then
            // assigned to their properties.
            int tchSlotNum, tchSlotPos;
            VisaVsg.GetGSMSlotconfiguration(out tchSlotNum, out tchSlotPos);
            // Position is set before number. Code that reacts to TCHSlotNum changing will already
            // see the new position.
            TCHSlotPos = tchSlotPos;
            TCHSlotNum = tchSlotNum;

            // The waveform selection is stored as the raw integer returned, with no mapping to a
            // name or index check.
            WaveformSel = VisaVsg.GetGSMWaveformSelect();
        }

        #endregion
    }
}
