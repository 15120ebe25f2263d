/*
 * A settings segment with five combo boxes, one per range A to E, each offering "Absolute" or
 * "Relative". The constructor builds and fills the boxes. LoadInstrumentInfo then selects each box
 * from an instrument reply and afterwards subscribes to the boxes' change events, which this
 * segment re-raises under the same property name. GetModes reads the five selections back in order
 * A to E. Per-range state flags are passed to the base colouring call and reset to true by
 * InitPropertyState.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
{
    public class SegmentSemRangeMode : BaseSegment, INotifyPropertyChanged
    {
        public SpecificAnalysisControl ModeRangeA { get; set; }
        public SpecificAnalysisControl ModeRangeB { get; set; }
        public SpecificAnalysisControl ModeRangeC { get; set; }
        public SpecificAnalysisControl ModeRangeD { get; set; }
        public SpecificAnalysisControl ModeRangeE { get; set; }

        /// <summary>
        /// Each flag pairs with the box of the same letter in SetPropertyStateColor. All start
        /// true, and InitPropertyState sets them back to true.
        /// </summary>
        public bool ModeRangeAState = true;
        public bool ModeRangeBState = true;
        public bool ModeRangeCState = true;
        public bool ModeRangeDState = true;
        public bool ModeRangeEState = true;

        public SegmentSemRangeMode(String name = "Range Mode")
            : base(name)
        {
            this._InitPanel();
        }

        private void _InitPanel()
        {
            // These display texts must match what GetSemMode returns, because LoadInstrumentInfo
            // selects items by display text.
            string[] Modes = { "Absolute", "Relative" };

            this.ModeRangeA = Ar2ComboBox.Create("Mode RangeA");
            ExSpecificAnalysisControl.Fill(this.ModeRangeA, Modes);

            this.ModeRangeB = Ar2ComboBox.Create("Mode RangeB");
            ExSpecificAnalysisControl.Fill(this.ModeRangeB, Modes);

            this.ModeRangeC = Ar2ComboBox.Create("Mode RangeC");
            ExSpecificAnalysisControl.Fill(this.ModeRangeC, Modes);

            this.ModeRangeD = Ar2ComboBox.Create("Mode RangeD");
            ExSpecificAnalysisControl.Fill(this.ModeRangeD, Modes);

            this.ModeRangeE = Ar2ComboBox.Create("Mode RangeE");
            ExSpecificAnalysisControl.Fill(this.ModeRangeE, Modes);
        }

        /// <summary>
        /// Re-raises a box's change with this segment as sender and the same property name.
        /// </summary>
        void SegmentSemRangeMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Because this event hides the base one with new, a handler attached through a
        /// BaseSegment-typed reference subscribes to the base event and does not receive these
        /// notifications.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName = "")
        {
            if (null != PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public override void SetPropertyStateColor()
        {
            base.SetPropertyStateColor(() => ModeRangeA, this.ModeRangeAState);
            base.SetPropertyStateColor(() => ModeRangeB, this.ModeRangeBState);
            base.SetPropertyStateColor(() => ModeRangeC, this.ModeRangeCState);
            base.SetPropertyStateColor(() => ModeRangeD, this.ModeRangeDState);
            base.SetPropertyStateColor(() => ModeRangeE, this.ModeRangeEState);
        }

        public override void InitPropertyState()
        {
            this.ModeRangeAState = true;
            this.ModeRangeBState = true;
            this.ModeRangeCState = true;
            this.ModeRangeDState = true;
            this.ModeRangeEState = true;
        }

        public void LoadInstrumentInfo(string[] res)
        {
            // The reply holds each range's mode seven entries apart, starting at index 2, so A
            // through E read indexes 2, 9, 16, 23 and 30. res needs at least 31 entries, or an
            // IndexOutOfRangeException is thrown.
            int startIndex = 2;

            // The selections are made before the handlers below are attached, so loading them does
            // not raise this segment's PropertyChanged.
            ExSpecificAnalysisControl.SelectItemByDisplayText(this.ModeRangeA, GetSemMode(res[startIndex + 0]));
            ExSpecificAnalysisControl.SelectItemByDisplayText(this.ModeRangeB, GetSemMode(res[startIndex + 7]));
            ExSpecificAnalysisControl.SelectItemByDisplayText(this.ModeRangeC, GetSemMode(res[startIndex + 14]));
            ExSpecificAnalysisControl.SelectItemByDisplayText(this.ModeRangeD, GetSemMode(res[startIndex + 21]));
            ExSpecificAnalysisControl.SelectItemByDisplayText(this.ModeRangeE, GetSemMode(res[startIndex + 28]));

            ((Ar2ComboBox)this.ModeRangeA).PropertyChanged += SegmentSemRangeMode_PropertyChanged;
            ((Ar2ComboBox)this.ModeRangeB).PropertyChanged += SegmentSemRangeMode_PropertyChanged;
            ((Ar2ComboBox)this.ModeRangeC).PropertyChanged += SegmentSemRangeMode_PropertyChanged;
            ((Ar2ComboBox)this.ModeRangeD).PropertyChanged += SegmentSemRangeMode_PropertyChanged;
            ((Ar2ComboBox)this.ModeRangeE).PropertyChanged += SegmentSemRangeMode_PropertyChanged;
        }

        /// <summary>
        /// " ABS " trims to "ABS" and gives "Absolute". Any other text, including "REL" or
        /// lower-case "abs", gives "Relative". A null s throws NullReferenceException.
        /// </summary>
        static private string GetSemMode(string s)
        {
            return (s.Trim().Equals("ABS")) ? "Absolute" : "Relative";
        }

        public string[] GetModes()
        {
            // The order A to E matches the order in which LoadInstrumentInfo reads the ranges.
            string[] sem_mode = 
            { 
                ExSpecificAnalysisControl.SelectedValue2Text(this.ModeRangeA),
                ExSpecificAnalysisControl.SelectedValue2Text(this.ModeRangeB),
                ExSpecificAnalysisControl.SelectedValue2Text(this.ModeRangeC),
                ExSpecificAnalysisControl.SelectedValue2Text(this.ModeRangeD),
                ExSpecificAnalysisControl.SelectedValue2Text(this.ModeRangeE),
            };

            return sem_mode;
        }
    }
}
