/*
 * Groups BLE limit settings under a command branch named BLEC. It holds one limit-configuration
 * object for each measured quantity and exposes each through a read-only property. All eight
 * children are created once in the constructor and keep this group as their parent. Each property
 * therefore returns the same instance for the life of the group. Average power and drift rate
 * reuse Bt-prefixed classes, while the other six are Ble-specific.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    public class BleBlecGroup : RemoteCommandBranch
    {
        private BleAoDTPSRLimitConfig bleAoDTPSRLimitConfig;
        private BleAoDTPSNLimitConfig bleAoDTPSNLimitConfig;
        private BtAveragePowerLimitConfig averagePowerLimitConfig;
        private BleCrestFactorLimitConfig crestFactorLimitConfig;
        private BleCarrierOffsetLimitConfig carrierOffsetLimitConfig;
        private BleCarrierDriftLimitConfig carrierDriftLimitConfig;
        private BleInitialCarrierFreqDriftLimitConfig initialCarrierFreqDriftLimitConfig;
        private BtCarrierDriftRateLimitConfig driftRateLimitConfig;


        /// <summary>
        /// C# runs the base constructor first, so the BLEC branch exists before any child receives
        /// this as its parent. Every field is set here, so none of the properties returns null
        /// after construction.
        /// </summary>
        internal BleBlecGroup(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "BLEC")
        {
            this.bleAoDTPSRLimitConfig = new BleAoDTPSRLimitConfig(this);
            this.bleAoDTPSNLimitConfig = new BleAoDTPSNLimitConfig(this);
            this.averagePowerLimitConfig = new BtAveragePowerLimitConfig(this);
            this.crestFactorLimitConfig = new BleCrestFactorLimitConfig(this);
            this.carrierOffsetLimitConfig = new BleCarrierOffsetLimitConfig(this);
            this.carrierDriftLimitConfig = new BleCarrierDriftLimitConfig(this);
            this.initialCarrierFreqDriftLimitConfig = new BleInitialCarrierFreqDriftLimitConfig(this);
            this.driftRateLimitConfig = new BtCarrierDriftRateLimitConfig(this);

        }

        /// <summary>
        /// TPSR and TPSN are named by the abbreviations as they stand. Each returns its
        /// configuration object, which is a separate branch from the TPSN one.
        /// </summary>
        public BleAoDTPSRLimitConfig TPSR
        {
            get { return this.bleAoDTPSRLimitConfig; }
        }

        public BleAoDTPSNLimitConfig TPSN
        {
            get { return this.bleAoDTPSNLimitConfig; }
        }

        public BtAveragePowerLimitConfig AveragePower
        {
            get { return this.averagePowerLimitConfig; }
        }

        public BleCrestFactorLimitConfig CrestFactor
        {
            get { return this.crestFactorLimitConfig; }
        }

        public BleCarrierOffsetLimitConfig CarrierOffset
        {
            get { return this.carrierOffsetLimitConfig; }
        }

        public BleCarrierDriftLimitConfig CarrierDrift
        {
            get { return this.carrierDriftLimitConfig; }
        }

        public BleInitialCarrierFreqDriftLimitConfig InitialCarrierFreqDrift
        {
            get { return this.initialCarrierFreqDriftLimitConfig; }
        }

        public BtCarrierDriftRateLimitConfig CarrierDriftRate
        { 
            get { return this.driftRateLimitConfig; }
        }
    }
}
