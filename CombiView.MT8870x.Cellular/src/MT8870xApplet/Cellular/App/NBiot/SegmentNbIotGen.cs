/*
 * Holds the NB-IoT general settings for one segment and links a change of operation mode to a
 * frequency recalculation on the owning panel. LoadInstrumentInfo reads each value from the
 * instrument into the properties. The per-property state flags feed SetPropertyStateColor, and
 * InitPropertyState sets them all back to true. AddPropertyChangedHandler must be called before
 * the handler is wired; until then, neither this segment's own change events nor the
 * operation-mode combo box reach it. The handler acts only inside the applet viewer, and only when
 * a band greater than zero has been set.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    /// <summary> ブロック(SegmentNbIotGen)を表現するクラス </summary>
    public class SegmentNbIotGen : BaseSegment
    {
        /// <summary>
        /// Each flag is passed with its matching property to SetPropertyStateColor; they all start
        /// true.
        /// </summary>
        public bool NbGroupHoppingState = true;
        public bool NbOperationModeState = true;
        public bool CoexistingBwState = true;
        public bool NbFrameStructureState = true;
        public bool DuplexModeState = true;
        public bool OperationBandState = true;

        /// <summary>
        /// The panel is stored by the constructor, and the change handler calls SetFreqUlAndDl on
        /// it.
        /// </summary>
        PanelNBiot _P;
        public SegmentNbIotGen( PanelNBiot p )
            : base( "NB-IoT General" )
        {
            _P = p;
        }

        public void AddPropertyChangedHandler()
        {
            // The cast through object requires NbOperationMode to already hold an Ar2ComboBox; if
            // it is null or of another type, this call throws. Calling the method twice subscribes
            // twice, so the handler would then run twice per change.
            PropertyChanged += PanelVisaNbIot_PropertyChanged;
            (( Ar2ComboBox ) ( object ) NbOperationMode).PropertyChanged += PanelVisaNbIot_PropertyChanged;
        }
        private void PanelVisaNbIot_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
        {
            if (!AppletViewer.IsApplet)
                return;

            // A band of zero, which is the int default until SetOperationBand runs, skips the
            // recalculation. Any other property name also skips it.
            if (e.PropertyName == "NB Operation Mode" && OperationBand > 0)
                _P.SetFreqUlAndDl();
        }

        #region プロパティ

        OnOffSelector _NbGroupHopping;
        [ReNaming( DisplayedText = "Group hopping" )]
        public OnOffSelector NbGroupHopping
        {
            get { return _NbGroupHopping; }
            set
            {
                if (_NbGroupHopping != value)
                {
                    _NbGroupHopping = value;
                    OnPropertyChanged( () => NbGroupHopping );
                }
            }
        }

        public SpecificAnalysisControl NbOperationMode { get; set; }

        public SpecificAnalysisControl CoexistingBw { get; set; }

        public SpecificAnalysisControl NbFrameStructure { get; set; }

        public SpecificAnalysisControl DuplexMode { get; set; }

        int _OperationBand;
        [ReNaming( DisplayedText = "Operation Band" )]
        public int OperationBand
        {
            get { return _OperationBand; }
        }
        /// <summary>
        /// OperationBand has no setter, so this method is the only way to change it. Unlike
        /// NbGroupHopping's setter, it raises the change event on every call, even when the value
        /// is unchanged.
        /// </summary>
        public void SetOperationBand( int ob )
        {
            _OperationBand = ob;
            OnPropertyChanged( () => OperationBand );
        }
        #endregion

        #region ユーザーインターフェース

        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor( () => NbGroupHopping, NbGroupHoppingState );
            SetPropertyStateColor( () => NbOperationMode, NbOperationModeState );
            SetPropertyStateColor( () => CoexistingBw, CoexistingBwState );
            SetPropertyStateColor( () => NbFrameStructure, NbFrameStructureState );
            SetPropertyStateColor( () => DuplexMode, DuplexModeState );
            SetPropertyStateColor( () => OperationBand, OperationBandState );
        }

        public override void InitPropertyState()
        {
            NbGroupHoppingState = true;
            NbOperationModeState = true;
            CoexistingBwState = true;
            NbFrameStructureState = true;
            DuplexModeState = true;
            OperationBandState = true;
        }

        public void LoadSettings()
        {
        }

        /// <summary> インスツルメントから設定情報を変数に取り込みます </summary>
        public void LoadInstrumentInfo()
        {
            // Group hopping is assigned through its setter. The four selection controls are
            // instead matched by value against the instrument's reply through SelectItemByValue.
            NbGroupHopping = VisaNBiot.GetNbGroupHopping();
            ExSpecificAnalysisControl.SelectItemByValue( NbOperationMode, VisaNBiot.GetNbOpeMode() );
            ExSpecificAnalysisControl.SelectItemByValue( CoexistingBw, VisaNBiot.GetNbCoexistingBwt() );
            ExSpecificAnalysisControl.SelectItemByValue( NbFrameStructure, VisaNBiot.GetNbFrameType() );
            ExSpecificAnalysisControl.SelectItemByValue( DuplexMode, VisaNBiot.GetNbDublexMode() );
            // The panel attaches the recalculation handler only after this load, so the order of
            // these reads starts no frequency recalculation.
            SetOperationBand( ExString.ToInt( VisaNBiot.GetNbOpeBand() ) );
        }

        #endregion
    }
}
