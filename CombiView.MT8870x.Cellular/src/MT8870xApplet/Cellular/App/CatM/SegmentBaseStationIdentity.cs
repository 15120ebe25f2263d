/*
 * Holds two values read from the instrument, Cell ID and Delta SS, as properties that raise change
 * notifications so bound views can refresh. LoadInstrumentInfo queries both values through
 * VisaCatM and converts them to integers. Each property has a matching state flag, and
 * SetPropertyStateColor passes each pair to the base segment. InitPropertyState sets both flags
 * back to true.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentBaseStationIdentity : BaseSegment
    {
        private int _CellId = 0;
        [ReNaming(DisplayedText = "Cell ID")]
        public int CellId
        {
            get { return _CellId; }
            set
            {
                // The notification fires only when the value actually differs, so re-reading an
                // unchanged instrument value raises no event.
                if (_CellId != value)
                {
                    _CellId = value;
                    OnPropertyChanged(() => this.CellId);
                }
            }
        }

        private int _DeltaSs = 0;
        [ReNaming(DisplayedText = "Delta SS")]
        public int DeltaSs
        {
            get { return _DeltaSs; }
            set
            {
                if (_DeltaSs != value)
                {
                    _DeltaSs = value;
                    OnPropertyChanged(() => this.DeltaSs);
                }
            }
        }
        public bool CellIdState = true;
        public bool DeltaSsState= true;

        public SegmentBaseStationIdentity()
            : base("Base Station Identity")
        {

        }

        public override void SetPropertyStateColor()
        {
            // Each property is paired with its own state flag, so a new property needs a flag here
            // and a reset in InitPropertyState.
            SetPropertyStateColor(() => CellId, this.CellIdState);
            SetPropertyStateColor(() => DeltaSs, this.DeltaSsState);
        }

        public override void InitPropertyState()
        {
            this.CellIdState = true;
            this.DeltaSsState = true;
        }

        public void LoadSettings()
        {

        }

        public void LoadInstrumentInfo()
        {
            // The results are assigned through the properties rather than the fields, so a changed
            // reading updates bound views.
            this.CellId = VisaCatM.GetNCellId().ToInt();
            this.DeltaSs = VisaCatM.GetDeltaSs().ToInt();
        }
    }// public class SegmentBaseStationIdentity
}
