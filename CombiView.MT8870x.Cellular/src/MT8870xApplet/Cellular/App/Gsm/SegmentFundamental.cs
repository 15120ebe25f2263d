/*
 * Keeps the GSM measurement settings for four measurements (output RF spectrum, power, power
 * versus time and modulation analysis), each as an on/off selector plus an averaging count, along
 * with a display slot selector. ApplySetting sends them through VisaMain as four SET commands in a
 * fixed order, stops at the first failed write, and records each outcome in the per-field state
 * flags. LoadInstrumentInfo queries the same four commands and parses the comma-separated replies
 * back into the properties. SetPropertyStateColor hands the flags to the base class, and
 * InitPropertyState resets them to true.
 */
using System;
using System.Linq;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
    public class SegmentFundamental : BaseSegment
    {
        /// <summary>
        /// Per-field state flags; ApplySetting sets each measurement's pair to the outcome of that
        /// measurement's write.
        /// </summary>
        public bool DispSlotNoState = true;
        public bool PMEnableState = true;
        public bool PMAvgCountState = true;
        public bool MAEnableState = true;
        public bool MAAvgCountState = true;
        public bool PVTEnableState = true;
        public bool PVTAvgCountState = true;
        public bool ORFSEnableState = true;
        public bool ORFSAvgCountState = true;

        public SegmentFundamental()
            : base("Measurement")
        {
            // The slot selector offers Slot0 to Slot7, mapped to values 0 to 7, and Slot0 starts
            // selected.
            DispSlotNo = Ar2ComboBox.Create("Display Slot Number");
            DispSlotNo.AddItem("Slot0", 0);
            DispSlotNo.AddItem("Slot1", 1);
            DispSlotNo.AddItem("Slot2", 2);
            DispSlotNo.AddItem("Slot3", 3);
            DispSlotNo.AddItem("Slot4", 4);
            DispSlotNo.AddItem("Slot5", 5);
            DispSlotNo.AddItem("Slot6", 6);
            DispSlotNo.AddItem("Slot7", 7);
            DispSlotNo.SelectFirstItem();

            // Averaging counts start at 1; these assignments go through the setters, and because
            // the backing fields begin at 0 each one raises a change notification.
            ORFSAvgCount = 1;
            PMAvgCount = 1;
            PVTAvgCount = 1;
            MAAvgCount = 1;
        }

        public SpecificAnalysisControl DispSlotNo { get; set; }

        private OnOffSelector _PMEnable;
        [ReNaming(DisplayedText = "Power Measurement")]
        public OnOffSelector PMEnable
        {
            get { return _PMEnable; }
            set
            {
                // As with every property in this class, the field is replaced and
                // OnPropertyChanged raised only when the new value differs.
                if (_PMEnable != value)
                {
                    _PMEnable = value;
                    OnPropertyChanged(() => PMEnable);
                }
            }
        }

        private Int32 _PMAvgCount;
        [ReNaming(DisplayedText = "Power Measurement (Avg)")]
        public Int32 PMAvgCount
        {
            get { return _PMAvgCount; }
            set
            {
                if (_PMAvgCount != value)
                {
                    _PMAvgCount = value;
                    OnPropertyChanged(() => PMAvgCount);
                }
            }
        }

        private OnOffSelector _MAEnable;
        [ReNaming(DisplayedText = "Modulation Analysis")]
        public OnOffSelector MAEnable
        {
            get { return _MAEnable; }
            set
            {
                if (_MAEnable != value)
                {
                    _MAEnable = value;
                    OnPropertyChanged(() => MAEnable);
                }
            }
        }

        private Int32 _MAAvgCount;
        [ReNaming(DisplayedText = "Modulation Analysis (Avg)")]
        public Int32 MAAvgCount
        {
            get { return _MAAvgCount; }
            set
            {
                if (_MAAvgCount != value)
                {
                    _MAAvgCount = value;
                    OnPropertyChanged(() => MAAvgCount);
                }
            }
        }

        private OnOffSelector _PVTEnable;
        [ReNaming(DisplayedText = "Power VS Time")]
        public OnOffSelector PVTEnable
        {
            get { return _PVTEnable; }
            set
            {
                if (_PVTEnable != value)
                {
                    _PVTEnable = value;
                    OnPropertyChanged(() => PVTEnable);
                }
            }
        }

        private Int32 _PVTAvgCount;
        [ReNaming(DisplayedText = "Power VS Time (Avg)")]
        public Int32 PVTAvgCount
        {
            get { return _PVTAvgCount; }
            set
            {
                if (_PVTAvgCount != value)
                {
                    _PVTAvgCount = value;
                    OnPropertyChanged(() => PVTAvgCount);
                }
            }
        }

        private OnOffSelector _ORFSEnable;
        [ReNaming(DisplayedText = "Output RF Spectrum")]
        public OnOffSelector ORFSEnable
        {
            get { return _ORFSEnable; }
            set
            {
                if (_ORFSEnable != value)
                {
                    _ORFSEnable = value;
                    OnPropertyChanged(() => ORFSEnable);
                }
            }
        }

        private Int32 _ORFSAvgCount;
        [ReNaming(DisplayedText = "Output RF Spectrum (avg)")]
        public Int32 ORFSAvgCount
        {
            get { return _ORFSAvgCount; }
            set
            {
                if (_ORFSAvgCount != value)
                {
                    _ORFSAvgCount = value;
                    OnPropertyChanged(() => ORFSAvgCount);
                }
            }
        }

        public bool ApplySetting()
        {
            bool isCompleted = true;

            // ORFS
            isCompleted = VisaMain.Write("ORFS_SET " + ORFSEnable + ", " + ORFSAvgCount);
            // Each command carries the selector's string form and the count, and both flags of the
            // measurement take the result of that single write, so a failure marks the enable and
            // the count together.
            ORFSEnableState = isCompleted;
            ORFSAvgCountState = isCompleted;
            // Each later write runs only if the previous one succeeded; for example, a failed PWR
            // write skips PVT and MOD, leaves their flags at their previous values, and makes the
            // method return false.
            if (isCompleted) {
                // PWR
                isCompleted = VisaMain.Write("PWR_SET " + PMEnable + ", " + PMAvgCount);
                PMEnableState = isCompleted;
                PMAvgCountState = isCompleted;
                if (isCompleted) {
                    // PVT
                    isCompleted = VisaMain.Write("PVT_SET " + PVTEnable + ", " + PVTAvgCount);
                    PVTEnableState = isCompleted;
                    PVTAvgCountState = isCompleted;
                    if (isCompleted) {
                        // MOD
                        isCompleted = VisaMain.Write("MOD_SET " + MAEnable + ", " + MAAvgCount);
                        MAEnableState = isCompleted;
                        MAAvgCountState = isCompleted;
                    }
                }
            }
            // True only when all four writes succeeded.
            return isCompleted;

        }

        public void LoadInstrumentInfo()
        {
            // The initial two-element array is replaced by the result of each Split.
            string rsp = "";
            string[] prms = new string[2];

            // ORFS
            VisaMain.Query("ORFS_SET?", out rsp);
            prms = rsp.Split(',');
            // A reply is applied only when it splits into at least two fields, and any fields
            // after the second are ignored. The first field must be exactly OFF to give Off, so
            // OFF,10 sets Off and 10, while ON,10 or off,10 both give On. The second field must
            // parse as an integer, or int.Parse throws.
            if (prms.Count() > 1) {
                ORFSEnable = prms[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                ORFSAvgCount = int.Parse(prms[1]);
            }

            // PWR
            VisaMain.Query("PWR_SET?", out rsp);
            prms = rsp.Split(',');
            if (prms.Count() > 1) {
                PMEnable = prms[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                PMAvgCount = int.Parse(prms[1]);
            }

            // PVT
            VisaMain.Query("PVT_SET?", out rsp);
            prms = rsp.Split(',');
            if (prms.Count() > 1) {
                PVTEnable = prms[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                PVTAvgCount = int.Parse(prms[1]);
            }

            // MOD
            VisaMain.Query("MOD_SET?", out rsp);
            prms = rsp.Split(',');
            if (prms.Count() > 1) {
                MAEnable = prms[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                MAAvgCount = int.Parse(prms[1]);
            }
        }

        /// <summary>
        /// Each measurement's enable and count are coloured from their own flags; DispSlotNo is not
        /// included.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => ORFSEnable, ORFSEnableState);
            SetPropertyStateColor(() => ORFSAvgCount, ORFSAvgCountState);
            SetPropertyStateColor(() => PMEnable, PMEnableState);
            SetPropertyStateColor(() => PMAvgCount, PMAvgCountState);
            SetPropertyStateColor(() => PVTEnable, PVTEnableState);
            SetPropertyStateColor(() => PVTAvgCount, PVTAvgCountState);
            SetPropertyStateColor(() => MAEnable, MAEnableState);
            SetPropertyStateColor(() => MAAvgCount, MAAvgCountState);
        }

        public override void InitPropertyState()
        {
            // Sets the eight measurement flags back to true, clearing any failure marks left by
            // ApplySetting; DispSlotNoState is not touched here.
            ORFSEnableState = true;
            ORFSAvgCountState = true;
            PMEnableState = true;
            PMAvgCountState = true;
            PVTEnableState = true;
            PVTAvgCountState = true;
            MAEnableState = true;
            MAAvgCountState = true;

        }
    }
}
