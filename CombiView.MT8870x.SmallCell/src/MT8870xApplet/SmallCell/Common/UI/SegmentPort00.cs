/*
 * Lets the user choose the instrument's input and output ports from two four-entry combo boxes.
 * The chosen pair is written to the instrument as one PORT command whenever either box, or the
 * segment itself, raises PropertyChanged. LoadInstrumentInfo reads the current port numbers
 * through VisaMain.GetPort and selects the matching entries. The AddPropertyChangedHandler
 * override attaches the writer to all three sources instead of the base handler, so ApplySettings
 * is not called from here.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel;
using System.Xml.Serialization;
using System;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Linq.Expressions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
{
    [Serializable]
    public class SegmentPort00 : BaseSegment
    {
        /// <summary>
        /// Validity flag read by SetPropertyStateColor; false marks InputPort as being in error.
        /// </summary>
        public bool InputPortState = true;
        public SpecificAnalysisControl InputPort { get; set; }

        public bool OutputPortState = true;
        public SpecificAnalysisControl OutputPort { get; set; }


        #region 
        /// <summary>
        /// イベントハンドラの追加をここに書く
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            // Does not call the base version. The casts throw InvalidCastException if either box
            // is not an Ar2ComboBox, and both boxes must already exist, which the constructor
            // ensures.
            this.PropertyChanged += new PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
            ((Ar2ComboBox)InputPort).PropertyChanged += new PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
            ((Ar2ComboBox)OutputPort).PropertyChanged += new PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
        }

        private void PanelVisaNR_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var srVal = "";
            var drVal = "";

            // Maps the display text to the command token; any other text falls back to PORT1.
            switch (ExSpecificAnalysisControl.SelectedName(InputPort))
            {
            case "Port 1":
                srVal = "PORT1";
                break;
            case "Port 2":
                srVal = "PORT2";
                break;
            case "Port 3":
                srVal = "PORT3";
                break;
            case "Port 4":
                srVal = "PORT4";
                break;
            default:
                srVal = "PORT1";
                break;
            }

            switch (ExSpecificAnalysisControl.SelectedName(OutputPort))
            {
            case "Port 1":
                drVal = "PORT1";
                break;
            case "Port 2":
                drVal = "PORT2";
                break;
            case "Port 3":
                drVal = "PORT3";
                break;
            case "Port 4":
                drVal = "PORT4";
                break;
            default:
                drVal = "PORT1";
                break;
            }
 
            // Example: Input "Port 2" and Output "Port 4" send "PORT PORT2,PORT4". Both ports
            // always go out together, whichever box changed.
            VisaMain.Write("PORT " + srVal + "," + drVal);
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SegmentPort00()
            : base("Port")
        {
            InputPort = Ar2ComboBox.Create("Input",
                new[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            // Starting on the first entry gives the switch a defined value before any instrument
            // data is loaded.
            ExSpecificAnalysisControl.SelectFirstItem(InputPort);

            OutputPort = Ar2ComboBox.Create("Output",
                new[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            ExSpecificAnalysisControl.SelectFirstItem(OutputPort);
        }

        /// <summary>
        /// プロパティの値の表示色を変える
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // Only the property name is taken from each lambda. The flags decide whether that name
            // is marked or cleared in the base's error set.
            this.SetPropertyStateColor<SpecificAnalysisControl>(() => InputPort, InputPortState);
            this.SetPropertyStateColor<SpecificAnalysisControl>(() => OutputPort, OutputPortState);
        }

        /// <summary>
        /// プロパティの値の表示色を変える
        /// </summary>
        public override void InitPropertyState()
        {
            // Resets both flags to valid. The base's error set stays as it is until
            // SetPropertyStateColor runs.
            InputPortState = true;
            OutputPortState = true;
        }

        public void LoadSettings()
        {
        }

        /// <summary>
        /// 機器からプロパティを取得してコンボボックスに設定する
        /// </summary>
        public void LoadInstrumentInfo()
        {
            int analyzerRxPortNumber;
            int generatorTxPortNumber;
            string calibrationResultPath;
            VisaMain.GetPort(out analyzerRxPortNumber, out generatorTxPortNumber, out calibrationResultPath);
            // The port numbers become display text; for example, analyzer port 3 selects "Port 3",
            // and the output box follows the generator port the same way.
            ExSpecificAnalysisControl.SelectItemByValue(InputPort,  "Port " + analyzerRxPortNumber.ToString());
            ExSpecificAnalysisControl.SelectItemByValue(OutputPort, "Port " + generatorTxPortNumber.ToString());
        }
    } // public class SegmentPort00 : BaseSegment
} // namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
