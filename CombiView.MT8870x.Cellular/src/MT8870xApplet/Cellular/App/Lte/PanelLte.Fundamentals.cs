using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
#if Win64
using System.Windows.Interop;
using Rendalor.SELNOVAN.CombiView.Common.Plugin.Applet;
#endif
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    /// <summary>
    ///画面部品
    /// </summary>
    public partial class PanelLte : BasePanel
    {
        #region 【Fundamentals初期化処理】
        private void _InitFundamentalsSEM()
        {
            AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask", new FundamentalResult[] 
            { 
                _FdmtlSem_TemplateJudgment,
                _FdmtlSem_SemOffsetFreqLower_F1 , _FdmtlSem_SemPeakValueLower_F1 , _FdmtlSem_SemTemplateMarginLower_F1,
                _FdmtlSem_SemOffsetFreqLower_F2 , _FdmtlSem_SemPeakValueLower_F2 , _FdmtlSem_SemTemplateMarginLower_F2,
                _FdmtlSem_SemOffsetFreqLower_F3 , _FdmtlSem_SemPeakValueLower_F3 , _FdmtlSem_SemTemplateMarginLower_F3,
                _FdmtlSem_SemOffsetFreqLower_F4 , _FdmtlSem_SemPeakValueLower_F4 , _FdmtlSem_SemTemplateMarginLower_F4,
                _FdmtlSem_SemOffsetFreqLower_F5 , _FdmtlSem_SemPeakValueLower_F5 , _FdmtlSem_SemTemplateMarginLower_F5,
                _FdmtlSem_SemOffsetFreqLower_F6 , _FdmtlSem_SemPeakValueLower_F6 , _FdmtlSem_SemTemplateMarginLower_F6,
                _FdmtlSem_SemOffsetFreqUpper_F1 , _FdmtlSem_SemPeakValuLUpper_F1 , _FdmtlSem_SemTemplateMarginUpper_F1,
                _FdmtlSem_SemOffsetFreqUpper_F2 , _FdmtlSem_SemPeakValuLUpper_F2 , _FdmtlSem_SemTemplateMarginUpper_F2,
                _FdmtlSem_SemOffsetFreqUpper_F3 , _FdmtlSem_SemPeakValuLUpper_F3 , _FdmtlSem_SemTemplateMarginUpper_F3,
                _FdmtlSem_SemOffsetFreqUpper_F4 , _FdmtlSem_SemPeakValuLUpper_F4 , _FdmtlSem_SemTemplateMarginUpper_F4,
                _FdmtlSem_SemOffsetFreqUpper_F5 , _FdmtlSem_SemPeakValuLUpper_F5 , _FdmtlSem_SemTemplateMarginUpper_F5,
                _FdmtlSem_SemOffsetFreqUpper_F6 , _FdmtlSem_SemPeakValuLUpper_F6 , _FdmtlSem_SemTemplateMarginUpper_F6
            });

            AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask (PCC)", new FundamentalResult[] 
            { 
                _FdmtlSem_TemplateJudgment_PCC,
                _FdmtlSem_SemOffsetFreqLower_F1_PCC , _FdmtlSem_SemPeakValueLower_F1_PCC , _FdmtlSem_SemTemplateMarginLower_F1_PCC,
                _FdmtlSem_SemOffsetFreqLower_F2_PCC , _FdmtlSem_SemPeakValueLower_F2_PCC , _FdmtlSem_SemTemplateMarginLower_F2_PCC,
                _FdmtlSem_SemOffsetFreqLower_F3_PCC , _FdmtlSem_SemPeakValueLower_F3_PCC , _FdmtlSem_SemTemplateMarginLower_F3_PCC,
                _FdmtlSem_SemOffsetFreqLower_F4_PCC , _FdmtlSem_SemPeakValueLower_F4_PCC , _FdmtlSem_SemTemplateMarginLower_F4_PCC,
                _FdmtlSem_SemOffsetFreqUpper_F1_PCC , _FdmtlSem_SemPeakValuLUpper_F1_PCC , _FdmtlSem_SemTemplateMarginUpper_F1_PCC,
                _FdmtlSem_SemOffsetFreqUpper_F2_PCC , _FdmtlSem_SemPeakValuLUpper_F2_PCC , _FdmtlSem_SemTemplateMarginUpper_F2_PCC,
                _FdmtlSem_SemOffsetFreqUpper_F3_PCC , _FdmtlSem_SemPeakValuLUpper_F3_PCC , _FdmtlSem_SemTemplateMarginUpper_F3_PCC,
                _FdmtlSem_SemOffsetFreqUpper_F4_PCC , _FdmtlSem_SemPeakValuLUpper_F4_PCC , _FdmtlSem_SemTemplateMarginUpper_F4_PCC,
            });

            AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask (SCC-1)", new FundamentalResult[] 
            { 
                _FdmtlSem_TemplateJudgment_SCC1,
                _FdmtlSem_SemOffsetFreqLower_F1_SCC1 , _FdmtlSem_SemPeakValueLower_F1_SCC1 , _FdmtlSem_SemTemplateMarginLower_F1_SCC1,
                _FdmtlSem_SemOffsetFreqLower_F2_SCC1 , _FdmtlSem_SemPeakValueLower_F2_SCC1 , _FdmtlSem_SemTemplateMarginLower_F2_SCC1,
                _FdmtlSem_SemOffsetFreqLower_F3_SCC1 , _FdmtlSem_SemPeakValueLower_F3_SCC1 , _FdmtlSem_SemTemplateMarginLower_F3_SCC1,
                _FdmtlSem_SemOffsetFreqLower_F4_SCC1 , _FdmtlSem_SemPeakValueLower_F4_SCC1 , _FdmtlSem_SemTemplateMarginLower_F4_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_F1_SCC1 , _FdmtlSem_SemPeakValuLUpper_F1_SCC1 , _FdmtlSem_SemTemplateMarginUpper_F1_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_F2_SCC1 , _FdmtlSem_SemPeakValuLUpper_F2_SCC1 , _FdmtlSem_SemTemplateMarginUpper_F2_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_F3_SCC1 , _FdmtlSem_SemPeakValuLUpper_F3_SCC1 , _FdmtlSem_SemTemplateMarginUpper_F3_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_F4_SCC1 , _FdmtlSem_SemPeakValuLUpper_F4_SCC1 , _FdmtlSem_SemTemplateMarginUpper_F4_SCC1,
            });

            AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail", new FundamentalResult[] 
            { 
                _FdmtlSem_SemOffsetFreqLower_Det_F1 , _FdmtlSem_SemPeakValueLower_Det_F1 , _FdmtlSem_SemTemplateMarginLower_Det_F1,
                _FdmtlSem_SemOffsetFreqLower_Det_F2 , _FdmtlSem_SemPeakValueLower_Det_F2 , _FdmtlSem_SemTemplateMarginLower_Det_F2,
                _FdmtlSem_SemOffsetFreqLower_Det_F3 , _FdmtlSem_SemPeakValueLower_Det_F3 , _FdmtlSem_SemTemplateMarginLower_Det_F3,
                _FdmtlSem_SemOffsetFreqLower_Det_F4 , _FdmtlSem_SemPeakValueLower_Det_F4 , _FdmtlSem_SemTemplateMarginLower_Det_F4,
                _FdmtlSem_SemOffsetFreqLower_Det_F5 , _FdmtlSem_SemPeakValueLower_Det_F5 , _FdmtlSem_SemTemplateMarginLower_Det_F5,
                _FdmtlSem_SemOffsetFreqLower_Det_F6 , _FdmtlSem_SemPeakValueLower_Det_F6 , _FdmtlSem_SemTemplateMarginLower_Det_F6,
                _FdmtlSem_SemOffsetFreqLower_Det_F7 , _FdmtlSem_SemPeakValueLower_Det_F7 , _FdmtlSem_SemTemplateMarginLower_Det_F7,
                _FdmtlSem_SemOffsetFreqLower_Det_F8 , _FdmtlSem_SemPeakValueLower_Det_F8 , _FdmtlSem_SemTemplateMarginLower_Det_F8,
                _FdmtlSem_SemOffsetFreqLower_Det_F9 , _FdmtlSem_SemPeakValueLower_Det_F9 , _FdmtlSem_SemTemplateMarginLower_Det_F9,
                _FdmtlSem_SemOffsetFreqLower_Det_F10 , _FdmtlSem_SemPeakValueLower_Det_F10 , _FdmtlSem_SemTemplateMarginLower_Det_F10,
                _FdmtlSem_SemOffsetFreqLower_Det_F11 , _FdmtlSem_SemPeakValueLower_Det_F11 , _FdmtlSem_SemTemplateMarginLower_Det_F11,
                _FdmtlSem_SemOffsetFreqLower_Det_F12 , _FdmtlSem_SemPeakValueLower_Det_F12 , _FdmtlSem_SemTemplateMarginLower_Det_F12,
                
                _FdmtlSem_SemOffsetFreqUpper_Det_F1 , _FdmtlSem_SemPeakValueUpper_Det_F1 , _FdmtlSem_SemTemplateMarginUpper_Det_F1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F2 , _FdmtlSem_SemPeakValueUpper_Det_F2 , _FdmtlSem_SemTemplateMarginUpper_Det_F2,
                _FdmtlSem_SemOffsetFreqUpper_Det_F3 , _FdmtlSem_SemPeakValueUpper_Det_F3 , _FdmtlSem_SemTemplateMarginUpper_Det_F3,
                _FdmtlSem_SemOffsetFreqUpper_Det_F4 , _FdmtlSem_SemPeakValueUpper_Det_F4 , _FdmtlSem_SemTemplateMarginUpper_Det_F4,
                _FdmtlSem_SemOffsetFreqUpper_Det_F5 , _FdmtlSem_SemPeakValueUpper_Det_F5 , _FdmtlSem_SemTemplateMarginUpper_Det_F5,
                _FdmtlSem_SemOffsetFreqUpper_Det_F6 , _FdmtlSem_SemPeakValueUpper_Det_F6 , _FdmtlSem_SemTemplateMarginUpper_Det_F6,
                _FdmtlSem_SemOffsetFreqUpper_Det_F7 , _FdmtlSem_SemPeakValueUpper_Det_F7 , _FdmtlSem_SemTemplateMarginUpper_Det_F7,
                _FdmtlSem_SemOffsetFreqUpper_Det_F8 , _FdmtlSem_SemPeakValueUpper_Det_F8 , _FdmtlSem_SemTemplateMarginUpper_Det_F8,
                _FdmtlSem_SemOffsetFreqUpper_Det_F9 , _FdmtlSem_SemPeakValueUpper_Det_F9 , _FdmtlSem_SemTemplateMarginUpper_Det_F9,
                _FdmtlSem_SemOffsetFreqUpper_Det_F10 , _FdmtlSem_SemPeakValueUpper_Det_F10 , _FdmtlSem_SemTemplateMarginUpper_Det_F10,
                _FdmtlSem_SemOffsetFreqUpper_Det_F11 , _FdmtlSem_SemPeakValueUpper_Det_F11 , _FdmtlSem_SemTemplateMarginUpper_Det_F11,
                _FdmtlSem_SemOffsetFreqUpper_Det_F12 , _FdmtlSem_SemPeakValueUpper_Det_F12 , _FdmtlSem_SemTemplateMarginUpper_Det_F12
            });
            AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail (PCC)", new FundamentalResult[] 
            { 
                _FdmtlSem_SemOffsetFreqLower_Det_F1_PCC , _FdmtlSem_SemPeakValueLower_Det_F1_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F1_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F2_PCC , _FdmtlSem_SemPeakValueLower_Det_F2_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F2_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F3_PCC , _FdmtlSem_SemPeakValueLower_Det_F3_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F3_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F4_PCC , _FdmtlSem_SemPeakValueLower_Det_F4_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F4_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F5_PCC , _FdmtlSem_SemPeakValueLower_Det_F5_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F5_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F6_PCC , _FdmtlSem_SemPeakValueLower_Det_F6_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F6_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F7_PCC , _FdmtlSem_SemPeakValueLower_Det_F7_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F7_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F8_PCC , _FdmtlSem_SemPeakValueLower_Det_F8_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F8_PCC,
                _FdmtlSem_SemOffsetFreqLower_Det_F9_PCC , _FdmtlSem_SemPeakValueLower_Det_F9_PCC , _FdmtlSem_SemTemplateMarginLower_Det_F9_PCC,
                
                _FdmtlSem_SemOffsetFreqUpper_Det_F1_PCC , _FdmtlSem_SemPeakValueUpper_Det_F1_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F1_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F2_PCC , _FdmtlSem_SemPeakValueUpper_Det_F2_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F2_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F3_PCC , _FdmtlSem_SemPeakValueUpper_Det_F3_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F3_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F4_PCC , _FdmtlSem_SemPeakValueUpper_Det_F4_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F4_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F5_PCC , _FdmtlSem_SemPeakValueUpper_Det_F5_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F5_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F6_PCC , _FdmtlSem_SemPeakValueUpper_Det_F6_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F6_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F7_PCC , _FdmtlSem_SemPeakValueUpper_Det_F7_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F7_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F8_PCC , _FdmtlSem_SemPeakValueUpper_Det_F8_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F8_PCC,
                _FdmtlSem_SemOffsetFreqUpper_Det_F9_PCC , _FdmtlSem_SemPeakValueUpper_Det_F9_PCC , _FdmtlSem_SemTemplateMarginUpper_Det_F9_PCC
            });

            AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail (SCC-1)", new FundamentalResult[] 
            { 
                _FdmtlSem_SemOffsetFreqLower_Det_F1_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F1_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F1_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F2_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F2_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F2_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F3_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F3_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F3_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F4_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F4_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F4_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F5_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F5_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F5_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F6_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F6_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F6_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F7_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F7_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F7_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F8_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F8_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F8_SCC1,
                _FdmtlSem_SemOffsetFreqLower_Det_F9_SCC1 , _FdmtlSem_SemPeakValueLower_Det_F9_SCC1 , _FdmtlSem_SemTemplateMarginLower_Det_F9_SCC1,
                
                _FdmtlSem_SemOffsetFreqUpper_Det_F1_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F1_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F1_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F2_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F2_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F2_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F3_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F3_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F3_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F4_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F4_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F4_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F5_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F5_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F5_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F6_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F6_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F6_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F7_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F7_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F7_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F8_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F8_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F8_SCC1,
                _FdmtlSem_SemOffsetFreqUpper_Det_F9_SCC1 , _FdmtlSem_SemPeakValueUpper_Det_F9_SCC1 , _FdmtlSem_SemTemplateMarginUpper_Det_F9_SCC1
            });



        }



        /// <summary>
        /// Fundamentals 初期化
        /// </summary>
        private void _InitFundamentals()
        {
            if (checkAplVer() >= VER_02_08_37B)
            {
                _InitFundamentalsPowerMeasurement();
                _InitFundamentalsModulationAnalysis();
                _InitFundamentalsInbandEmissions();
                _InitFundamentalsSpectrumFlatness();
                _InitFundamentalsACLR();
                _InitFundamentalsOBW();
                _InitFundamentalsSEM2();
            }
            else
            {
                AddFundamentalResults("Power Measurement", "LTE_FM_PM", new FundamentalResult[] 
                { 
                    _FdmtlPm_TxPower , _FdmtlPm_ChannelPower 
                });

                AddFundamentalResults("Modulation Analysis", "LTE_FM_MA", new FundamentalResult[] 
                { 
                    _FdmtlMa_CarrierFrequency, _FdmtlMa_CarrierFrequencyError_ppm, _FdmtlMa_CarrierFrequencyError_Hz ,_FdmtlMa_WorstCarrierFrequencyError_ppm, _FdmtlMa_WorstCarrierFrequencyError_Hz,
                    _FdmtlMa_EVM , _FdmtlMa_ReferenceSignalEVM, _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError , _FdmtlMa_MagnitudeError , _FdmtlMa_Rho , 
                    _FdmtlMa_CarrierLeakage, _FdmtlMa_IQImbalanceDb 
                });

                AddFundamentalResults("In-Band Emissions", "LTE_FM_IE", new FundamentalResult[] 
                { 
                    _FdmtlIme_General , _FdmtlIme_IQImage , _FdmtlIme_CarrierLeakage,
                    _FdmtlIme_LimitWorstGeneral, _FdmtlIme_LimitWorstIqImage, _FdmtlIme_LimitWorstCarrierLeakage,
                    _FdmtlIme_Margin, _FdmtlIme_Judgement 
                });

                AddFundamentalResults("Spectrum Flatness", "LTE_FM_SF", new FundamentalResult[] 
                { 
                    _FdmtlSf_SpectrumFlatness3MHzR1P , _FdmtlSf_SpectrumFlatness3MHzR1M , _FdmtlSf_SpectrumFlatness3MHzWorst , _FdmtlSf_SpectrumFlatness3MHzR2P, 
                     _FdmtlSf_SpectrumFlatness3MHzR2M , _FdmtlSf_SpectrumFlatness3MHzLtWorst , _FdmtlSf_SpectrumFlatness3MHzRP1 , _FdmtlSf_SpectrumFlatness3MHzRP2, 
                     _FdmtlSf_SpectrumFlatnessRP12 , _FdmtlSf_SpectrumFlatnessRP21 , _FdmtlSf_Judgement
                });

                AddFundamentalResults("ACLR", "LTE_FM_ACLR", new FundamentalResult[] 
                { 
                    _FdmtlAcp_E_UTRA_ACLR_LOW , _FdmtlAcp_E_UTRA_ACLR_UP , _FdmtlAcp_UTRA_ACLR2_LOW , _FdmtlAcp_UTRA_ACLR1_LOW , _FdmtlAcp_UTRA_ACLR1_UP , _FdmtlAcp_UTRA_ACLR2_UP 
                });

                AddFundamentalResults("OBW", "LTE_FM_OBW", new FundamentalResult[] 
                { 
                    _FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center 
                });

                _InitFundamentalsSEM2();
            }
        }
        #endregion


        #region 【グラフパラメータ読込処理】
        /// <summary>
        /// グラフパラメータ読込
        /// </summary>
        private void _ReadGraphParameter()
        {
            _ScfdmaSymbolPosition = ExObject.ToInt(ExSpecificAnalysisControl.SelectedValue(SCFDMASymbolPosition));

            _SelectedCbwName = ExSpecificAnalysisControl.SelectedName(Cbw);
            if (checkAplVer() >= VER_02_08_37B)
            {
                _SelectedChCoding = ExSpecificAnalysisControl.SelectedName(ChCoding);
                _SelectedMeasCarrier = ExSpecificAnalysisControl.SelectedName(MeasurementCarrier);
                _SelectedCbw_SCC1Name = ExSpecificAnalysisControl.SelectedName(Cbw_SCC1);
                _SelectedCbw_SCC1ValueString = ExSpecificAnalysisControl.SelectedValue(Cbw_SCC1).ToString();
            }
            else
            {
                _SelectedChCoding = "";
                _SelectedMeasCarrier = "";
                _SelectedCbw_SCC1Name = "";
                _SelectedCbw_SCC1ValueString = "";
            }

            _SelectedCbwValueString = ExSpecificAnalysisControl.SelectedValue(Cbw).ToString();

            _SelectedMaGraphType = ExSpecificAnalysisControl.SelectedName(SegMa.GraphType);
            _SelectedMaUnit = ExSpecificAnalysisControl.SelectedName(SegMa.Unit);
        }
        #endregion
    }
}
