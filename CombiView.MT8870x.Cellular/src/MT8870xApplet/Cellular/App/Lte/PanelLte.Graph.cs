/*
 * Reads the LTE fundamental measurement results from the instrument over VISA into the panel's
 * result fields, or clears those fields when a measurement is switched off. DrawGraphAndFundametal
 * is the refresh entry point. It stops at once when there is no connection, otherwise it marks the
 * measurement as started, sets ContiguousCC, runs _DrawFundamentals, writes the status bar and
 * then draws the graphs if the connection is still up. _DrawFundamentals handles five groups in a
 * fixed order: power, modulation accuracy, ACLR, OBW and SEM, each gated by its SegAvg flag or by
 * isAppletStart. ContiguousCC must be set before _DrawFundamentals runs, because the SEM counts
 * read it.
 */
using System.Linq;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    /// <summary>
    /// LTE Panel Display Item Class
    /// </summary>
    public partial class PanelLte : BasePanel
    {
        /// <summary>
        /// Get and update all Fundamental Measurement Items
        /// </summary>
        private void _DrawFundamentals(bool isAppletStart = false)
        {
            // Holds the result of the most recent query. Every false result returns at once, so
            // the group that failed and every group after it keep the values they held before this
            // refresh.
            bool ret = true;

            // Read once and reused by every version gate below. At or above VER_02_08_37B the PCC
            // and SCC1 fields are queried or reset together with the combined ones. Below it those
            // carrier fields are left untouched in both branches.
            int ver = this.checkAplVer();

            #region Power Measurement
            #region Area: Logic to Decide Whether POWER MEASURE is Query from Master
            // isAppletStart forces the query whatever PwrEnable says. DrawGraphAndFundametal
            // passes false, so on a normal refresh the SegAvg flag alone decides between querying
            // and resetting.
            if (isAppletStart || this.SegAvg.PwrEnable == OnOffSelector.On)
            {
                // Power Measurement
                ret = VisaLte.GetFDM_PowerMeasurement(_FdmtlPm_TxPower, _FdmtlPm_ChannelPower);
                // Check Failue
                if (!ret) return;

                // Combined power is read first, then PCC, then SCC1. If the combined query fails,
                // neither carrier is queried and the method ends before modulation accuracy.
                if (ver >= VER_02_08_37B) {
                    // Power Measurement(PCC)
                    ret = VisaLte.GetFDM_PowerMeasurement_PCC(_FdmtlPm_TxPower_PCC, _FdmtlPm_ChannelPower_PCC);
                    // Check Failue
                    if (!ret) return;
                    // Power Measurement(SCC1)
                    ret = VisaLte.GetFDM_PowerMeasurement_SCC1(_FdmtlPm_TxPower_SCC1, _FdmtlPm_ChannelPower_SCC1);
                    // Check Failue
                    if (!ret) return;
                }
            }
            else
            {
                // Reset Fundamental Power
                _FdmtlPm_TxPower.ResetAll();
                // Resetting in place of querying keeps a disabled measurement from keeping numbers
                // read on an earlier refresh. The reset fields match the query arguments one for
                // one.
                _FdmtlPm_ChannelPower.ResetAll();
                // Uses the same version gate as the query branch, so on an older version the PCC
                // and SCC1 power fields are neither read nor reset.
                if (ver >= VER_02_08_37B) {
                    // Reset Fundamental Power Value(PCC)
                    _FdmtlPm_TxPower_PCC.ResetAll();
                    _FdmtlPm_TxPower_SCC1.ResetAll();
                    _FdmtlPm_ChannelPower_PCC.ResetAll();
                    _FdmtlPm_ChannelPower_SCC1.ResetAll();
                }
            }
            #endregion

            #endregion

            #region Modulation Accuracy Measurement
            #region Area: Logic to Decide Whether MODULATION ACCURACY MEASURE is Query from Master
            // The primary carrier queries run in this order: frequency error, EVM, phase error,
            // magnitude error, carrier leakage, rho, IQ imbalance, in-band emission, spectrum
            // flatness. A failure at any step skips the remaining steps, the SCC1 block, and ACLR,
            // OBW and SEM.
            if (isAppletStart || this.SegAvg.ModEnable == OnOffSelector.On)
            {
                #region FrequencyError
                // Frequency Error
                ret = VisaLte.GetFDM_FrequencyError(_FdmtlMa_CarrierFrequency, _FdmtlMa_WorstCarrierFrequencyError_Hz,
                    _FdmtlMa_WorstCarrierFrequencyError_ppm, _FdmtlMa_CarrierFrequencyError_Hz, _FdmtlMa_CarrierFrequencyError_ppm);
                // Check Failue
                if (!ret) return;
                #endregion

                #region EVM
                // EVM
                ret = VisaLte.GetFDM_EVM(_FdmtlMa_EVM, _FdmtlMa_PeakVectorError, _FdmtlMa_ReferenceSignalEVM);
                // Check Failue
                if (!ret) return;
                #endregion

                #region PhaseError
                // PhaseError
                ret = VisaLte.GetFDM_PhaseError(_FdmtlMa_PhaseError);
                // Check Failue
                if (!ret) return;
                #endregion

                #region MagnitudeError
                // MagnitudeError
                ret = VisaLte.GetFDM_MagnitudeError(_FdmtlMa_MagnitudeError);
                // Check Failue
                if (!ret) return;
                #endregion

                #region CarrierLeakage
                // CarrierLeakage
                ret = VisaLte.GetFDM_Carrierleakage(_FdmtlMa_CarrierLeakage);
                // Check Failue
                if (!ret) return;
                #endregion

                #region Rho(Quad Error)
                // Rho
                ret = VisaLte.GetFDM_Rho(_FdmtlMa_Rho);
                // Check Failue
                if (!ret) return;
                #endregion

                #region IQImbarance
                // IQImbarance
                ret = VisaLte.GetFDM_IQImbarance(_FdmtlMa_IQImbalanceDb);
                // Check Failue
                if (!ret) return;
                #endregion

                #region In Band Emission
                // In Band Emission
                ret = VisaLte.GetFDM_InBandEmissions(_FdmtlIme_General, _FdmtlIme_IQImage, _FdmtlIme_CarrierLeakage,
                    _FdmtlIme_LimitWorstGeneral, _FdmtlIme_LimitWorstIqImage, _FdmtlIme_LimitWorstCarrierLeakage,
                    _FdmtlIme_Margin, _FdmtlIme_Judgement);
                // Check Failue
                if (!ret) return;
                #endregion

                #region Spectrum Flatness
                // Spectrum Flatness
                ret = VisaLte.GetFDM_SpectrumFlatness(_FdmtlSf_SpectrumFlatness3MHzR1P, _FdmtlSf_SpectrumFlatness3MHzR1M,
                    _FdmtlSf_SpectrumFlatness3MHzWorst, _FdmtlSf_SpectrumFlatness3MHzR2P, _FdmtlSf_SpectrumFlatness3MHzR2M,
                    _FdmtlSf_SpectrumFlatness3MHzLtWorst, _FdmtlSf_SpectrumFlatness3MHzRP1, _FdmtlSf_SpectrumFlatness3MHzRP2,
                    _FdmtlSf_SpectrumFlatnessRP12, _FdmtlSf_SpectrumFlatnessRP21, _FdmtlSf_Judgement);
                // Check Failue
                if (!ret) return;
                #endregion

                #region SCC1
                // In this group only an SCC1 set exists next to the unsuffixed fields; no
                // PCC-suffixed modulation fields are queried. The SCC1 calls repeat the primary
                // sequence in the same order and with the same arguments.
                if (ver >= VER_02_08_37B) {
                    // Frequency Error(SCC1)
                    ret = VisaLte.GetFDM_FrequencyError_SCC1(_FdmtlMa_CarrierFrequency_SCC1, _FdmtlMa_WorstCarrierFrequencyError_Hz_SCC1,
                        _FdmtlMa_WorstCarrierFrequencyError_ppm_SCC1, _FdmtlMa_CarrierFrequencyError_Hz_SCC1, _FdmtlMa_CarrierFrequencyError_ppm_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // EVM(SCC1)
                    ret = VisaLte.GetFDM_EVM_SCC1(_FdmtlMa_EVM_SCC1, _FdmtlMa_PeakVectorError_SCC1, _FdmtlMa_ReferenceSignalEVM_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // PhaseError(SCC1)
                    ret = VisaLte.GetFDM_PhaseError_SCC1(_FdmtlMa_PhaseError_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // MagnitudeError(SCC1)
                    ret = VisaLte.GetFDM_MagnitudeError_SCC1(_FdmtlMa_MagnitudeError_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // CarrierLeakage(SCC1)
                    ret = VisaLte.GetFDM_Carrierleakage_SCC1(_FdmtlMa_CarrierLeakage_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // Rho(SCC1)
                    ret = VisaLte.GetFDM_Rho_SCC1(_FdmtlMa_Rho_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // IQImbarance(SCC1)
                    ret = VisaLte.GetFDM_IQImbarance_SCC1(_FdmtlMa_IQImbalanceDb_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // In Band Emission(SCC1)
                    ret = VisaLte.GetFDM_InBandEmissions_SCC1(_FdmtlIme_General_SCC1, _FdmtlIme_IQImage_SCC1, _FdmtlIme_CarrierLeakage_SCC1,
                        _FdmtlIme_LimitWorstGeneral_SCC1, _FdmtlIme_LimitWorstIqImage_SCC1, _FdmtlIme_LimitWorstCarrierLeakage_SCC1,
                        _FdmtlIme_Margin_SCC1, _FdmtlIme_Judgement_SCC1);
                    // Check Failue
                    if (!ret) return;

                    // Spectrum Flatness(SCC1)
                    ret = VisaLte.GetFDM_SpectrumFlatness_SCC1(_FdmtlSf_SpectrumFlatness3MHzR1P_SCC1, _FdmtlSf_SpectrumFlatness3MHzR1M_SCC1,
                        _FdmtlSf_SpectrumFlatness3MHzWorst_SCC1, _FdmtlSf_SpectrumFlatness3MHzR2P_SCC1, _FdmtlSf_SpectrumFlatness3MHzR2M_SCC1,
                        _FdmtlSf_SpectrumFlatness3MHzLtWorst_SCC1, _FdmtlSf_SpectrumFlatness3MHzRP1_SCC1, _FdmtlSf_SpectrumFlatness3MHzRP2_SCC1,
                        _FdmtlSf_SpectrumFlatnessRP12_SCC1, _FdmtlSf_SpectrumFlatnessRP21_SCC1, _FdmtlSf_Judgement_SCC1);
                    // Check Failue
                    if (!ret) return;
                }
                #endregion
            }
            else
            {
                // Reset Modulation Accuracy
                #region Resert Frequency Error
                _FdmtlMa_CarrierFrequency.ResetAll();
                // The five frequency error fields are reset in the same order they are passed to
                // GetFDM_FrequencyError, so any field added to that query also needs a reset here.
                _FdmtlMa_WorstCarrierFrequencyError_Hz.ResetAll();
                _FdmtlMa_WorstCarrierFrequencyError_ppm.ResetAll();
                _FdmtlMa_CarrierFrequencyError_Hz.ResetAll();
                _FdmtlMa_CarrierFrequencyError_ppm.ResetAll();
                // Each reset sub-block repeats the version gate, so the SCC1 fields reset here are
                // exactly the ones the query branch would have filled.
                if (ver >= VER_02_08_37B) {
                    _FdmtlMa_CarrierFrequency_SCC1.ResetAll();
                    _FdmtlMa_WorstCarrierFrequencyError_Hz_SCC1.ResetAll();
                    _FdmtlMa_WorstCarrierFrequencyError_ppm_SCC1.ResetAll();
                    _FdmtlMa_CarrierFrequencyError_Hz_SCC1.ResetAll();
                    _FdmtlMa_CarrierFrequencyError_ppm_SCC1.ResetAll();
                } 
                #endregion

                #region Reset EVM
                // The three EVM fields match the three arguments of GetFDM_EVM: EVM, peak vector
                // error and reference signal EVM.
                _FdmtlMa_EVM.ResetAll();
                _FdmtlMa_PeakVectorError.ResetAll();
                _FdmtlMa_ReferenceSignalEVM.ResetAll();
                if (ver >= VER_02_08_37B) {
                    _FdmtlMa_EVM_SCC1.ResetAll();
                    _FdmtlMa_PeakVectorError_SCC1.ResetAll();
                    _FdmtlMa_ReferenceSignalEVM_SCC1.ResetAll();
                } 
                #endregion

                #region Reset PhaseError
                _FdmtlMa_PhaseError.ResetAll();
                if (ver >= VER_02_08_37B) {
                    _FdmtlMa_PhaseError_SCC1.ResetAll();
                } 
                #endregion

                #region Reset MagnitudeError
                _FdmtlMa_MagnitudeError.ResetAll();
                if (ver >= VER_02_08_37B) {
                    _FdmtlMa_MagnitudeError_SCC1.ResetAll();
                } 
                #endregion

                #region Reset CarrierLeakage
                _FdmtlMa_CarrierLeakage.ResetAll();
                if (ver >= VER_02_08_37B) {
                    _FdmtlMa_CarrierLeakage_SCC1.ResetAll();
                } 
                #endregion

                #region Reset Rho(Quad Error)
                _FdmtlMa_Rho.ResetAll();
                if (ver >= VER_02_08_37B) {
                    _FdmtlMa_Rho_SCC1.ResetAll();
                } 
                #endregion

                #region Reset IQImbarance
                _FdmtlMa_IQImbalanceDb.ResetAll();
                if (ver >= VER_02_08_37B) {
                    _FdmtlMa_IQImbalanceDb_SCC1.ResetAll();
                } 
                #endregion

                #region Reset In Band Emission
                // All eight in-band emission fields are reset, including the margin and judgement
                // fields, matching the eight arguments of GetFDM_InBandEmissions.
                _FdmtlIme_General.ResetAll();
                _FdmtlIme_IQImage.ResetAll();
                _FdmtlIme_CarrierLeakage.ResetAll();
                _FdmtlIme_LimitWorstGeneral.ResetAll();
                _FdmtlIme_LimitWorstIqImage.ResetAll();
                _FdmtlIme_LimitWorstCarrierLeakage.ResetAll();
                _FdmtlIme_Margin.ResetAll();
                _FdmtlIme_Judgement.ResetAll();
                // The SCC1 in-band emission set mirrors the primary set field for field, under the
                // same version test as GetFDM_InBandEmissions_SCC1.
                if (ver >= VER_02_08_37B) {
                    _FdmtlIme_General_SCC1.ResetAll();
                    _FdmtlIme_IQImage_SCC1.ResetAll();
                    _FdmtlIme_CarrierLeakage_SCC1.ResetAll();
                    _FdmtlIme_LimitWorstGeneral_SCC1.ResetAll();
                    _FdmtlIme_LimitWorstIqImage_SCC1.ResetAll();
                    _FdmtlIme_LimitWorstCarrierLeakage_SCC1.ResetAll();
                    _FdmtlIme_Margin_SCC1.ResetAll();
                    _FdmtlIme_Judgement_SCC1.ResetAll();
                } 
                #endregion

                #region Spectrum Flatness
                // Resets the eleven spectrum flatness fields in the same order as the arguments of
                // GetFDM_SpectrumFlatness, ending with the judgement field.
                _FdmtlSf_SpectrumFlatness3MHzR1P.ResetAll();
                _FdmtlSf_SpectrumFlatness3MHzR1M.ResetAll();
                _FdmtlSf_SpectrumFlatness3MHzWorst.ResetAll();
                _FdmtlSf_SpectrumFlatness3MHzR2P.ResetAll();
                _FdmtlSf_SpectrumFlatness3MHzR2M.ResetAll();
                _FdmtlSf_SpectrumFlatness3MHzLtWorst.ResetAll();
                _FdmtlSf_SpectrumFlatness3MHzRP1.ResetAll();
                _FdmtlSf_SpectrumFlatness3MHzRP2.ResetAll();
                _FdmtlSf_SpectrumFlatnessRP12.ResetAll();
                _FdmtlSf_SpectrumFlatnessRP21.ResetAll();
                _FdmtlSf_Judgement.ResetAll();
                // The SCC1 spectrum flatness fields are reset only where the version gate would
                // have allowed GetFDM_SpectrumFlatness_SCC1 to run.
                if (ver >= VER_02_08_37B) {
                    _FdmtlSf_SpectrumFlatness3MHzR1P_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatness3MHzR1M_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatness3MHzWorst_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatness3MHzR2P_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatness3MHzR2M_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatness3MHzLtWorst_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatness3MHzRP1_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatness3MHzRP2_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatnessRP12_SCC1.ResetAll();
                    _FdmtlSf_SpectrumFlatnessRP21_SCC1.ResetAll();
                    _FdmtlSf_Judgement_SCC1.ResetAll();
                } 
                #endregion
            }
            #endregion
            #endregion

            #region ACLR Measurement
            #region Area: Logic to Decide Whether ACLR is Query from Master
            // Gated by AclrEnable. The results of the three ACLR calls are not assigned to ret, so
            // a false result from them does not end the method and OBW and SEM still run.
            if (isAppletStart || this.SegAvg.AclrEnable == OnOffSelector.On)
            {
                // ACLR
                VisaLte.GetFDM_ACLR(_FdmtlAcp_E_UTRA_ACLR_LOW, _FdmtlAcp_E_UTRA_ACLR_UP, _FdmtlAcp_UTRA_ACLR2_LOW,
                    _FdmtlAcp_UTRA_ACLR1_LOW, _FdmtlAcp_UTRA_ACLR1_UP, _FdmtlAcp_UTRA_ACLR2_UP);

                // Carrier ACLR is read after the combined ACLR: PCC first, then SCC1. Each call
                // takes six fields in the same low/up order as the combined call.
                if (ver >= VER_02_08_37B) {
                    // ACLR(PCC)
                    VisaLte.GetFDM_ACLR_PCC(_FdmtlAcp_E_UTRA_ACLR_LOW_PCC, _FdmtlAcp_E_UTRA_ACLR_UP_PCC, _FdmtlAcp_UTRA_ACLR2_LOW_PCC,
                        _FdmtlAcp_UTRA_ACLR1_LOW_PCC, _FdmtlAcp_UTRA_ACLR1_UP_PCC, _FdmtlAcp_UTRA_ACLR2_UP_PCC);
                    // ACLR(SCC1)
                    VisaLte.GetFDM_ACLR_SCC1(_FdmtlAcp_E_UTRA_ACLR_LOW_SCC1, _FdmtlAcp_E_UTRA_ACLR_UP_SCC1, _FdmtlAcp_UTRA_ACLR2_LOW_SCC1,
                        _FdmtlAcp_UTRA_ACLR1_LOW_SCC1, _FdmtlAcp_UTRA_ACLR1_UP_SCC1, _FdmtlAcp_UTRA_ACLR2_UP_SCC1);
                }
            }
            else
            {
                //Reset Fundamental ACLR
                _FdmtlAcp_E_UTRA_ACLR_LOW.ResetAll();
                // The six ACLR fields are E-UTRA low and up plus UTRA ACLR1 and ACLR2 low and up,
                // reset in the order they are passed to GetFDM_ACLR.
                _FdmtlAcp_E_UTRA_ACLR_UP.ResetAll();
                _FdmtlAcp_UTRA_ACLR2_LOW.ResetAll();
                _FdmtlAcp_UTRA_ACLR1_LOW.ResetAll();
                _FdmtlAcp_UTRA_ACLR1_UP.ResetAll();
                _FdmtlAcp_UTRA_ACLR2_UP.ResetAll();
                // Resets both the PCC and the SCC1 ACLR sets under one version test, matching the
                // two carrier queries in the branch above.
                if (ver >= VER_02_08_37B) {
                    _FdmtlAcp_E_UTRA_ACLR_LOW_PCC.ResetAll();
                    _FdmtlAcp_E_UTRA_ACLR_UP_PCC.ResetAll();
                    _FdmtlAcp_UTRA_ACLR2_LOW_PCC.ResetAll();
                    _FdmtlAcp_UTRA_ACLR1_LOW_PCC.ResetAll();
                    _FdmtlAcp_UTRA_ACLR1_UP_PCC.ResetAll();
                    _FdmtlAcp_UTRA_ACLR2_UP_PCC.ResetAll();
                    _FdmtlAcp_E_UTRA_ACLR_LOW_SCC1.ResetAll();
                    _FdmtlAcp_E_UTRA_ACLR_UP_SCC1.ResetAll();
                    _FdmtlAcp_UTRA_ACLR2_LOW_SCC1.ResetAll();
                    _FdmtlAcp_UTRA_ACLR1_LOW_SCC1.ResetAll();
                    _FdmtlAcp_UTRA_ACLR1_UP_SCC1.ResetAll();
                    _FdmtlAcp_UTRA_ACLR2_UP_SCC1.ResetAll();
                }
            }
            #endregion
            #endregion

            #region OBW Measurement
            #region Area: Logic to Decide Whether OBW is Query from Slave
            // Gated by ObwEnable. Each OBW query fills four fields: occupied bandwidth, upper
            // frequency, lower frequency and center.
            if (isAppletStart || this.SegAvg.ObwEnable == OnOffSelector.On)
            {
                // OBW
                ret = VisaLte.GetFDM_OBW(_FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center);
                // OBW Fail
                if (!ret) return;

                // Combined OBW must succeed before PCC is read, and PCC before SCC1. A failure
                // here ends the method before the SEM group.
                if (ver >= VER_02_08_37B) {
                    // OBW(PCC)
                    ret = VisaLte.GetFDM_OBW_PCC(_FdmtlObw_OccupiedBandwidth_PCC, _FdmtlObw_UpperFrequency_PCC, _FdmtlObw_LowerFrequency_PCC, _FdmtlObw_Center_PCC);
                    // OBW Fail
                    if (!ret) return;
                    // OBW(SCC1)
                    ret = VisaLte.GetFDM_OBW_SCC1(_FdmtlObw_OccupiedBandwidth_SCC1, _FdmtlObw_UpperFrequency_SCC1, _FdmtlObw_LowerFrequency_SCC1, _FdmtlObw_Center_SCC1);
                    // OBW Fail
                    if (!ret) return;
                }
            }
            else
            {
                // Reset OBW
                _FdmtlObw_OccupiedBandwidth.ResetAll();
                // Resets the four combined OBW fields in query argument order.
                _FdmtlObw_UpperFrequency.ResetAll();
                _FdmtlObw_LowerFrequency.ResetAll();
                _FdmtlObw_Center.ResetAll();
                // The PCC and SCC1 OBW sets are reset together under the version gate, just as
                // they are queried together.
                if (ver >= VER_02_08_37B) {
                    _FdmtlObw_OccupiedBandwidth_PCC.ResetAll();
                    _FdmtlObw_UpperFrequency_PCC.ResetAll();
                    _FdmtlObw_LowerFrequency_PCC.ResetAll();
                    _FdmtlObw_Center_PCC.ResetAll();
                    _FdmtlObw_OccupiedBandwidth_SCC1.ResetAll();
                    _FdmtlObw_UpperFrequency_SCC1.ResetAll();
                    _FdmtlObw_LowerFrequency_SCC1.ResetAll();
                    _FdmtlObw_Center_SCC1.ResetAll();
                }
            }
            #endregion
            #endregion

            #region SEM Measurement
            #region Area: Logic to Decide Whether SEM is Query from Slave
            // These counts start at zero and are set only inside the branches below. In the
            // enabled branch they are passed as the second argument of the SEM value and SEM
            // detail queries.
            int LimitCount = 0;
            int LimitCountDetail = 0;
            int LimitCountPCC = 0;
            int LimitCountPCCDetail = 0;
            int LimitCountSCC = 0;
            int LimitCountSCCDetail = 0;
            // Unlike the four earlier groups, a disabled SEM clears no result fields here. The SEM
            // judgement and mask results keep their last queried contents.
            if (isAppletStart || this.SegAvg.SemEnable == OnOffSelector.On)
            {
                // With carrier support, all carrier SEM data is read before the combined judge:
                // PCC judge, SCC1 judge, PCC values, SCC1 values, PCC detail, SCC1 detail. A
                // failing carrier query therefore stops the method before the combined SEM query.
                if (ver >= VER_02_08_37B) {
                    // SEM Judge(PCC)
                    ret = VisaLte.GetFDM_SEM_Judge_PCC(_FdmtlSemPCC_Judgement);
                    // Check Failue
                    if (!ret) return;
                    // SEM Judge(SCC1)
                    ret = VisaLte.GetFDM_SEM_Judge_SCC1(_FdmtlSemSCC_Judgement);
                    // Check Failue
                    if (!ret) return;
                    // Both carriers use the same pair: 4 for the value query and 9 for the detail
                    // query.
                    LimitCountPCC = 4;
                    LimitCountPCCDetail = 9;
                    LimitCountSCC = 4;
                    LimitCountSCCDetail = 9;
                    // SEM(PCC)
                    ret = VisaLte.GetFDM_Sem_PCC(_LteSpectrumEmissionMaskPCCResult, LimitCountPCC);
                    // Check Failue
                    if (!ret) return;
                    // SEM(SCC1)
                    ret = VisaLte.GetFDM_Sem_SCC1(_LteSpectrumEmissionMaskSCCResult, LimitCountSCC);
                    // Check Failue
                    if (!ret) return;
                    // SEM Detail(PCC)
                    ret = VisaLte.GetFDM_SemDetailPCC(_LteSpectrumEmissionMaskDetailPCCResult, LimitCountPCCDetail);
                    // Check Failue
                    if (!ret) return;
                    // SEM Detail(SCC1)
                    ret = VisaLte.GetFDM_SemDetailSCC1(_LteSpectrumEmissionMaskDetailSCCResult, LimitCountSCCDetail);
                    // Check Failue
                    if (!ret) return;
                }
                // SEM Judge
                ret = VisaLte.GetFDM_SEM_Judge(_FdmtlSem_Judgement);
                // Check Failue
                if (!ret) return;
                // ContiguousCC was set by DrawGraphAndFundametal just before this call. Example:
                // the version is at or above VER_02_08_37B and CONTCC? answered "ON", which gives
                // 6 and 12. An older version, or any other answer, gives 4 and 9.
                if (ver >= VER_02_08_37B && 
                    this.ContiguousCC == OnOffSelector.On) {
                    LimitCount = 6;
                    LimitCountDetail = 12;
                } else {
                    LimitCount = 4;
                    LimitCountDetail = 9;
                }
                // Sem Value
                ret = VisaLte.GetFDM_Sem(_LteSpectrumEmissionMaskResult, LimitCount);
                // Check Failue
                if (!ret) return;
                // Sem Detail Value
                ret = VisaLte.GetFDM_SemDetail(_LteSpectrumEmissionMaskDetailResult, LimitCountDetail);
                // Check Failue
                if (!ret) return;
            }
            else
            {
                LimitCountPCC = 6;
                LimitCountPCCDetail = 12;
                if (ver >= VER_02_08_37B) {
                    LimitCountPCC = 4;
                    LimitCountPCCDetail = 9;
                    LimitCountSCC = 4;
                    LimitCountSCCDetail = 9;
                }
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Draw Graph & Parsing & Update Results
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            // The watch starts before the connection check and stops before _DrawGraphs. The time
            // shown covers the status update, the CONTCC? query and the fundamentals, but not
            // graph drawing.
            Stopwatch watch = new Stopwatch();
            watch.Start();

            // With no connection the method returns before the measurement status, ContiguousCC or
            // any result field changes, and the status bar is not redrawn.
            if (!VisaMain.IsConnect)
            {
                return;
            }

            // set to Measurement Status
            MeasureStart(out MeasurementStatus.MeasureStatus);

            // Reads the version separately from _DrawFundamentals. Both results are compared with
            // the same VER_02_08_37B constant.
            int ver = this.checkAplVer();

            if (ver >= VER_02_08_37B) {
                // Contiguous CC
                string returnVal = "";
                // The reply is compared to "ON" exactly. Any other text, including an empty or
                // lower-case reply, sets ContiguousCC to Off.
                VisaMain.Query("CONTCC?", out returnVal);
                this.ContiguousCC = (returnVal == "ON" ? OnOffSelector.On : OnOffSelector.Off);
            } else {
                // Below the carrier version the flag is forced Off, so the combined SEM counts in
                // _DrawFundamentals stay at 4 and 9.
                this.ContiguousCC = OnOffSelector.Off;
            }

            // Passing false lets each group's SegAvg enable flag choose between querying the
            // instrument and resetting the fields.
            _DrawFundamentals(false);

            watch.Stop();
            // Runs even if _DrawFundamentals returned early after a failed query. The bar then
            // shows whatever error code string MeasurementStatus holds, together with the elapsed
            // milliseconds.
            this.DrawStatusBar(MeasurementStatus.GetErrorCodeString(), watch.Elapsed.TotalMilliseconds);

            // Check Connection before Drawing Graphs
            if (!VisaMain.IsConnect)
            {
                // The connection can drop during the queries above. In that case the graphs are
                // skipped, but the status bar has already been updated.
                return;
            }

            // Graphs are drawn last, after all fundamental fields for this refresh have been
            // queried or reset.
            _DrawGraphs();
        }
    }
}
