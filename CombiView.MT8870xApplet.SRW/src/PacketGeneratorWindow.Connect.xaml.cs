using System;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Interop;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for PacketGeneratorWindow.xaml
    /// </summary>
    public partial class PacketGeneratorWindow:Window,INotifyPropertyChanged, IDisposable, IDataErrorInfo, System.Windows.Markup.IComponentConnector
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
                PacketGenerator_win = ((PacketGeneratorWindow)(target));
                this.PacketGenerator_win.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.WindowMouseLeftButtonDownHandler);
                this.PacketGenerator_win.Closing += new System.ComponentModel.CancelEventHandler(this.HandleWindowClosing);
                return;
            case 2:
                this.windowBorder = ((System.Windows.Controls.Border)(target));
                return;
            case 3:
                this.wirelessStandardGroupBox = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 4:
                this.generatedWaveformTypeComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 5:
                this.packetParametersGroupBox = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 6:
                this.wlan80211bPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 7:
                this.wlan80211bPacketLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 8:
                this.wlan80211bPacketLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 9:
                this.wlan80211bDataRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 10:
                this.wlan80211bDataRateComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 11:
                this.wlan80211bBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 12:
                this.wlan80211bBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 13:
                this.wlan80211bPreambleLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 14:
                this.wlan80211bPreambleComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 15:
                this.wlan80211bInterPacketGapLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 16:
                this.wlan80211bInterPacketGapNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 17:
                this.wlan80211bRFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 18:
                this.wlan80211bRFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 19:
                this.wlan80211agPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 20:
                this.wlan80211agPacketLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 21:
                this.wlan80211agPacketLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 22:
                this.wlan80211agDataRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 23:
                this.wlan80211agDataRateComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 24:
                this.wlan80211agBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 25:
                this.wlan80211agBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 26:
                this.wlan80211agInterPacketGapLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 27:
                this.wlan80211agInterPacketGapNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 28:
                this.wlan80211agRFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 29:
                this.wlan80211agRFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 30:
                this.wlan80211nPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 31:
                this.wlan80211nPacketLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 32:
                this.wlan80211nPacketLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 33:
                this.wlan80211nMcsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 34:
                this.wlan80211nMcsNumberComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 35:
                this.wlan80211nBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 36:
                this.wlan80211nBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 37:
                this.wlan80211nGuardIntervalLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 38:
                this.wlan80211nGuardIntervalComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 39:
                this.wlan80211nEncodingLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 40:
                this.wlan80211nEncodingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 41:
                this.wlan80211nStbcLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 42:
                this.wlan80211nStbcComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 43:
                this.wlan80211nInterPacketGapLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 44:
                this.wlan80211nInterPacketGapNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 45:
                this.wlan80211nRFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 46:
                this.wlan80211nRFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 47:
                this.wlan80211nSmoothingStateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 48:
                this.wlan80211nSmoothingStateComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 49:
                this.wlan80211acPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 50:
                this.wlan80211acPacketLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 51:
                this.wlan80211acPacketLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 52:
                this.wlan80211acMcsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 53:
                this.wlan80211acMcsNumberComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 54:
                this.wlan80211acSpaceTimeStreamsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 55:
                this.wlan80211acSpaceTimeStreamsComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 56:
                this.wlan80211acBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 57:
                this.wlan80211acBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 58:
                this.wlan80211acGuardIntervalLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 59:
                this.wlan80211acGuardIntervalComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 60:
                this.wlan80211acEncodingLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 61:
                this.wlan80211acEncodingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 62:
                this.wlan80211acStbcLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 63:
                this.wlan80211acStbcComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 64:
                this.wlan80211acInterPacketGapLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 65:
                this.wlan80211acInterPacketGapNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 66:
                this.wlan80211acRFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 67:
                this.wlan80211acRFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 68:
                this.wlan80211pPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 69:
                this.wlan80211pPacketLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 70:
                this.wlan80211pPacketLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 71:
                this.wlan80211pDataRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 72:
                this.wlan80211p5MHzDataRateComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 73:
                this.wlan80211p10MHzDataRateComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 74:
                this.wlan80211p20MHzDataRateComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 75:
                this.wlan80211pBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 76:
                this.wlan80211pBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 77:
                this.wlan80211pInterPacketGapLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 78:
                this.wlan80211pInterPacketGapNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 79:
                this.wlan80211pRFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 80:
                this.wlan80211pRFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 81:
                this.bluetoothPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 82:
                this.bluetoothPayloadLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 83:
                this.bluetoothPayloadLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 84:
                this.bluetoothPacketTypeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 85:
                this.bluetoothPacketTypeComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 86:
                this.bluetoothBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 87:
                this.bluetoothBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 88:
                this.bluetoothAmAddressLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 89:
                this.bluetoothAmAddressComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 90:
                this.bluetoothPacketRepetitionRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 91:
                this.bluetoothPacketRepetitionRateTextbox = ((System.Windows.Controls.TextBox)(target));
                return;
            case 92:
                this.bluetoothRFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 93:
                this.bluetoothRFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 94:
                this.advanceOptions_btn = ((System.Windows.Controls.Button)(target));
                this.advanceOptions_btn.Click += new System.Windows.RoutedEventHandler(this.HandleAdvanceOptionsButtonClick);
                return;
            case 95:
                this.bluetoothEdrPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 96:
                this.bluetoothEdrPayloadLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 97:
                this.bluetoothEdrPayloadLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 98:
                this.bluetoothEdrpacketTypeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 99:
                this.bluetoothEdrPacketTypeComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 100:
                this.bluetoothEdrBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 101:
                this.bluetoothEdrBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 102:
                this.bluetoothEdrAmAddressLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 103:
                this.bluetoothEdrAmAddressComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 104:
                this.bluetoothEdrPacketRepetitionRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 105:
                this.bluetoothEdrPacketRepetitionRateTextbox = ((System.Windows.Controls.TextBox)(target));
                return;
            case 106:
                this.bluetoothEdrRFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 107:
                this.bluetoothEdrRFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 108:
                this.bluetoothEdrAdvancedOptionsButton = ((System.Windows.Controls.Button)(target));
                this.bluetoothEdrAdvancedOptionsButton.Click += new System.Windows.RoutedEventHandler(this.HandleAdvanceOptionsButtonClick);
                return;
            case 109:
                this.bluetoothLEPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 110:
                this.bluetoothLEPayloadLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 111:
                this.bluetoothLEPayloadLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 112:
                this.bluetoothLEpacketTypeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 113:
                this.bluetoothLEPacketTypeComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 114:
                this.bluetoothLRCodingSchemeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 115:
                this.bluetoothLRCodingSchemeComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 116:
                this.bluetoothLEBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 117:
                this.bluetoothLEBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 118:
                this.bluetoothLEPacketRepetitionRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 119:
                this.bluetoothLEPacketRepetitionRateTextbox = ((System.Windows.Controls.TextBox)(target));
                return;
            case 120:
                this.bluetoothLERFGateTimingModeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 121:
                this.bluetoothLERFGateTimingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 122:
                this.wlan80211axPacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 123:
                this.wlan80211axPsduLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 124:
                this.wlan80211axPsduLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 125:
                this.wlan80211axMcsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 126:
                this.wlan80211axMcsComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 127:
                this.wlan80211axSpectTimeStreamsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 128:
                this.wlan80211axSpectTimeStreamsComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 129:
                this.wlan80211axBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 130:
                this.wlan80211axBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 131:
                this.wlan80211axGiLtfSizeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 132:
                this.wlan80211axGiLtfSizeComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 133:
                this.wlan80211axEncodingLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 134:
                this.wlan80211axEncodingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 135:
                this.wlan80211axGarritixLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 136:
                this.wlan80211axGarritixComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 137:
                this.wlan80211axStbcLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 138:
                this.wlan80211axStbcComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 139:
                this.wlan80211axwlan80211axInterPacketGapLabelBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 140:
                this.wlan80211axInterPacketGapNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 141:
                this.wlan80211axAdvRfGateControlLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 142:
                this.wlan80211axAdvRfGateControlComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 143:
                this.advanceOptions_btn_WlanAx = ((System.Windows.Controls.Button)(target));
                this.advanceOptions_btn_WlanAx.Click += new System.Windows.RoutedEventHandler(this.HandleAdvanceOptionsButtonClick_WlanAx);
                return;
            case 144:
                this.wlan80211bePacketParametersGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 145:
                this.wlan80211bePsduLengthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 146:
                this.wlan80211bePsduLengthNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 147:
                this.wlan80211beMcsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 148:
                this.wlan80211beMcsComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 149:
                this.wlan80211beSpectTimeStreamsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 150:
                this.wlan80211beSpectTimeStreamsComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 151:
                this.wlan80211beBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 152:
                this.wlan80211beBandwidthComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 153:
                this.wlan80211beGiLtfSizeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 154:
                this.wlan80211beGiLtfSizeComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 155:
                this.wlan80211beEncodingLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 156:
                this.wlan80211beEncodingComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 157:
                this.wlan80211beGarritixLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 158:
                this.wlan80211beGarritixComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 159:
                this.wlan80211beStbcLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 160:
                this.wlan80211beStbcComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 161:
                this.wlan80211bewlan80211beInterPacketGapLabelBandwidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 162:
                this.wlan80211beInterPacketGapNumericEntryBox = ((Rendalor.SELNOVAN.CombiView.UI.IntegerNumericEntryBox)(target));
                return;
            case 163:
                this.wlan80211beAdvRfGateControlLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 164:
                this.wlan80211beAdvRfGateControlComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 165:
                this.advanceOptions_btn_WlanBe = ((System.Windows.Controls.Button)(target));
                this.advanceOptions_btn_WlanBe.Click += new System.Windows.RoutedEventHandler(this.HandleAdvanceOptionsButtonClick_WlanAx);
                return;
            case 166:
                this.macAddressGroupBox = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 167:
                this.macAddress1Label = ((System.Windows.Controls.Label)(target));
                return;
            case 168:
                this.macAddress1Textbox = ((ActiproSoftware.Windows.Controls.Editors.MaskedTextBox)(target));
                return;
            case 169:
                this.macAddress2Label = ((System.Windows.Controls.Label)(target));
                return;
            case 170:
                this.macAddress2Textbox = ((ActiproSoftware.Windows.Controls.Editors.MaskedTextBox)(target));
                return;
            case 171:
                this.macAddress3Label = ((System.Windows.Controls.Label)(target));
                return;
            case 172:
                this.macAddress3Textbox = ((ActiproSoftware.Windows.Controls.Editors.MaskedTextBox)(target));
                return;
            case 173:
                this.macAddress4Label = ((System.Windows.Controls.Label)(target));
                return;
            case 174:
                this.macAddress4Textbox = ((ActiproSoftware.Windows.Controls.Editors.MaskedTextBox)(target));
                return;
            case 175:
                this.packetParametersGroupBoxSub = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 176:
                this.wlan80211axPpduFormatLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 177:
                this.wlan80211axPpduFormatComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 178:
                this.wlan80211axRuAllocation = ((System.Windows.Controls.Label)(target));
                return;
            case 179:
                this.wlan80211axRuAllocation_btn = ((System.Windows.Controls.Button)(target));
                this.wlan80211axRuAllocation_btn.Click += new System.Windows.RoutedEventHandler(this.LocalFolderBrowseButtonClickHandler);
                return;
            case 180:
                this.fileParametersGroupBox = ((System.Windows.Controls.GroupBox)(target));
                return;
            case 181:
                this.fileVersion_lbl = ((System.Windows.Controls.Label)(target));
                return;
            case 182:
                this.fileVersionTextbox = ((ActiproSoftware.Windows.Controls.Editors.MaskedTextBox)(target));
                return;
            case 183:
                this.localFolder_lbl = ((System.Windows.Controls.Label)(target));
                return;
            case 184:
                this.localFolderTextBlock = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 185:
                this.browse_btn = ((System.Windows.Controls.Button)(target));
                this.browse_btn.Click += new System.Windows.RoutedEventHandler(this.LocalFolderBrowseButtonClickHandler);
                return;
            case 186:
                this.fileName_lbl = ((System.Windows.Controls.Label)(target));
                return;
            case 187:
                this.fileName_txtbox = ((System.Windows.Controls.TextBox)(target));
                this.fileName_txtbox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.FileNameTextBoxTextChangedHandler);
                this.fileName_txtbox.KeyUp += new System.Windows.Input.KeyEventHandler(this.FileNameTextBoxKeyUphandler);
                return;
            case 188:
                this.saveToIntrumentCheckBox = ((System.Windows.Controls.CheckBox)(target));
                return;
            case 189:
                this.remoteFolderlabel = ((System.Windows.Controls.Label)(target));
                return;
            case 190:
                this.remoteFolderBorder = ((System.Windows.Controls.Border)(target));
                return;
            case 191:
                this.remoteFolderTextBlock = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 192:
                this.browseMt8870Button = ((System.Windows.Controls.Button)(target));
                this.browseMt8870Button.Click += new System.Windows.RoutedEventHandler(this.HandleBrowseMt8870ButtonClick);
                return;
            case 193:
                this.generateWaveformButton = ((System.Windows.Controls.Button)(target));
                this.generateWaveformButton.Click += new System.Windows.RoutedEventHandler(this.HandleGenerateWaveformFileButtonClick);
                return;
            case 194:
                this.progressBar1 = ((System.Windows.Controls.ProgressBar)(target));
                return;
            case 195:
                this.generateWaveformByParameterFileButton = ((System.Windows.Controls.Button)(target));
                this.generateWaveformByParameterFileButton.Click += new System.Windows.RoutedEventHandler(this.HandleGenerateWaveformByParameterFileButtonClick);
                return;
            case 196:
                this.closeButton = ((System.Windows.Controls.Button)(target));
                this.closeButton.Click += new System.Windows.RoutedEventHandler(this.CloseButtonHandler);
                return;
            }
            this._contentLoaded = true;
        }
    }
}
