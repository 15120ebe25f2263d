/*
 * Builds the spectrum graph scale for the _SCC1 carrier of the LTE panel, routes loading, saving
 * and Save As of settings through LteSettings, and forwards the Vsg frequency. It also colors and
 * resets the state of the primary and _SCC1 properties together with SegSem, SegVsg, SegObw and
 * SegAvg, picking the port segment by MODEL_NUMBER. The button-disabling action is handed to
 * SegVsg alone.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte
    {

        // for Spectrum
        #region Graph methods

        GraphInfo _GetSpectrumFGraphInfo_SCC1()
        {
            // The Y axis is fixed at -10 to +10 dB; the X axis counts subcarriers from 0 up to a
            // limit chosen from the bandwidth name selected for _SCC1.
            GraphInfo graphInfo = new GraphInfo
            {
                StartY = -10,
                StopY = +10,
                StartX = 0,

                StopX = _GetSpectrumFStopX(_SelectedCbw_SCC1Name),

                LabelY = "[dB]",
                LabelX = "Sub Carrier",
                LabelFormatY = "F2",
                LabelFormatX = "F1",
            };
            // Each axis gets ten tick intervals: for Y, (10 - (-10)) / 10 gives a 2 dB step, while
            // the X step scales with the bandwidth-dependent stop value.
            graphInfo.TickMarkStepY = (graphInfo.StopY - graphInfo.StartY) / 10;
            graphInfo.TickMarkStepX = (graphInfo.StopX - graphInfo.StartX) / 10;
            return graphInfo;
        }

        #endregion

        #region Load/Save Settings

        public override void ClickLoadSettings()
        {
            // The inherited LoadSettings is given a lambda that reads the chosen file into this
            // panel through LteSettings.Load.
            LoadSettings(filename => LteSettings.Load(filename, this));
        }

        public override void ClickSaveSettings()
        {
            // Save and Save As share the same serializer and the default file name "LTE
            // Settings.xml"; they differ only in which inherited helper is called.
            SaveSettings(filename => LteSettings.Save(this, filename), "LTE Settings.xml");
        }

        public override void ClickSaveAsSettings()
        {
            SaveAsSettings(filename => LteSettings.Save(this, filename), "LTE Settings.xml");
        }
        #endregion

        #region Ofset Setting & Save

        /// <summary>
        /// Sets the Vsg frequency
        /// </summary>
        public void SetVsgFrequency(double ChFreq)
        {
            // Delegates entirely to LteSettings.SetVsgFreq, passing this panel along with the
            // channel frequency.
            LteSettings.SetVsgFreq(this, ChFreq);
        }

        #endregion

        #region PropertyStateColor

        /// <summary>
        /// Pairs each primary and _SCC1 property with its state flag before the sub-segments apply
        /// their own.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => UpLinkChannel, UpLinkChannelState);
            SetPropertyStateColor(() => UpLinkChannel_SCC1, UpLinkChannelState_SCC1);
            SetPropertyStateColor(() => DownlinkChannel, DownlinkChannelState);
            SetPropertyStateColor(() => Cbw, CbwState);
            SetPropertyStateColor(() => Cbw_SCC1, CbwState_SCC1);

            SetPropertyStateColor(() => InputLevel, InputLevelState);

            SetPropertyStateColor(() => Frequency, FrequencyState);
            SetPropertyStateColor(() => Frequency_SCC1, FrequencyState_SCC1);
            SetPropertyStateColor(() => FrameStructure, FrameStructureState);
            SetPropertyStateColor(() => FrameStructure_SCC1, FrameStructureState_SCC1);
            SetPropertyStateColor(() => UlRmcConfiguration, UlRmcConfigurationState);
            SetPropertyStateColor(() => UlRmcModulation, UlRmcModulationState);
            SetPropertyStateColor(() => UlRmcModulation_SCC1, UlRmcModulationState_SCC1);
            SetPropertyStateColor(() => UlRmcNumberOfRB, UlRmcNumberOfRBState);
            SetPropertyStateColor(() => UlRmcNumberOfRB_SCC1, UlRmcNumberOfRBState_SCC1);
            SetPropertyStateColor(() => UlRmcStartingRB, UlRmcStartingRBState);
            SetPropertyStateColor(() => UlRmcStartingRB_SCC1, UlRmcStartingRBState_SCC1);
            SetPropertyStateColor(() => NrbCqi, NrbCqiState);
            SetPropertyStateColor(() => LongSpanSearch, LongSpanSearchState);
            SetPropertyStateColor(() => GroupHopping, GroupHoppingState);
            SetPropertyStateColor(() => DeltaSS, DeltaSSState);
            SetPropertyStateColor(() => UlAdditionalSpectrumEmission, UlAdditionalSpectrumEmissionState);
            SetPropertyStateColor(() => TriggerLevel, TriggerLevelState);
            SetPropertyStateColor(() => TriggerTimeout, TriggerTimeoutState);
            SetPropertyStateColor(() => CellID, CellIDState);
            SetPropertyStateColor(() => CellID_SCC1, CellIDState_SCC1);
            SetPropertyStateColor(() => CyclicShift, CyclicShiftState);
            SetPropertyStateColor(() => ChCoding, ChCodingState);
            SetPropertyStateColor(() => TriggerDelay, TriggerDelayState);
            SetPropertyStateColor(() => TriggerSource, TriggerSourceState);
            SetPropertyStateColor(() => UplinkDownlinkConfiguration, UplinkDownlinkConfigurationState);
            SetPropertyStateColor(() => UplinkDownlinkConfiguration_old, UplinkDownlinkConfiguration_oldState);
            SetPropertyStateColor(() => FrequencyErrorRange, FrequencyErrorRangeState);
            SetPropertyStateColor(() => LossTable_SCC1, LossTableState_SCC1);
            SetPropertyStateColor(() => MeasurementCarrier, MeasurementCarrierState);
            SetPropertyStateColor(() => TestEnvironment, TestEnvironmentState);
            SetPropertyStateColor(() => FrequencyInbandLeak, FrequencyInbandLeakState);
            SetPropertyStateColor(() => TemplateInbandLeak, TemplateInbandLeakState);
            SetPropertyStateColor(() => TemplateInbandLeak_SCC1, TemplateInbandLeakState_SCC1);
            SetPropertyStateColor(() => OperationBand, OperationBandState);
            SetPropertyStateColor(() => OperationBand_SCC1, OperationBandState_SCC1);
            SetPropertyStateColor(() => InputLevel_SCC1, InputLevelState_SCC1);

            // The port segment depends on the model: MU887000A and MU887001A use SegPort00,
            // MU887002A uses SegPort, and any other model colors neither.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            };

            // These four segments are colored for every model.
            SegSem.SetPropertyStateColor();
            SegVsg.SetPropertyStateColor();
            SegObw.SetPropertyStateColor();
            SegAvg.SetPropertyStateColor();

        }

        /// <summary>
        /// Sets every state flag back to true, then has the port segment and the other segments
        /// reset theirs.
        /// </summary>
        public override void InitPropertyState()
        {
            // Any exception is caught and discarded, so a failure partway through leaves the
            // remaining flags and segments unreset without any report.
            try
            {
                UpLinkChannelState = true;
                UpLinkChannelState_SCC1 = true;
                DownlinkChannelState = true;
                CbwState = true;
                CbwState_SCC1 = true;
                InputLevelState = true;
                FrequencyState = true;
                FrequencyState_SCC1 = true;
                FrameStructureState = true;
                FrameStructureState_SCC1 = true;
                UlRmcConfigurationState = true;
                UlRmcModulationState = true;
                UlRmcModulationState_SCC1 = true;
                UlRmcNumberOfRBState = true;
                UlRmcNumberOfRBState_SCC1 = true;
                UlRmcStartingRBState = true;
                UlRmcStartingRBState_SCC1 = true;
                NrbCqiState = true;
                LongSpanSearchState = true;
                GroupHoppingState = true;
                DeltaSSState = true;
                UlAdditionalSpectrumEmissionState = true;
                TriggerLevelState = true;
                TriggerTimeoutState = true;
                CellIDState = true;
                CellIDState_SCC1 = true;
                CyclicShiftState = true;
                ChCodingState = true;
                TriggerSourceState = true;
                TriggerDelayState = true;
                UplinkDownlinkConfigurationState = true;
                UplinkDownlinkConfiguration_oldState = true;
                FrequencyErrorRangeState = true;
                LossTableState_SCC1 = true;
                MeasurementCarrierState = true;
                TestEnvironmentState = true;
                FrequencyInbandLeakState = true;
                TemplateInbandLeakState = true;
                TemplateInbandLeakState_SCC1 = true;
                OperationBandState = true;
                OperationBandState_SCC1 = true;

                // Same model selection as in SetPropertyStateColor, so the port segment that is
                // colored is also the one reset.
                if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
                {
                    SegPort00.InitPropertyState();
                }
                else if (MODEL_NUMBER == "MU887002A")
                {
                    SegPort.InitPropertyState();
                }

                SegSem.InitPropertyState();
                SegVsg.InitPropertyState();
                SegObw.InitPropertyState();
                SegAvg.InitPropertyState();
            }
            catch (Exception)
            {
            }
        }

        #endregion
        #region SetDisableButtonsAction
        /// <summary>
        /// Only SegVsg receives the action; no other segment here is given it.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            SegVsg.SetDisableButtonsAction(action);
        }
        #endregion
    }
}
