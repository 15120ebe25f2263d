using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Ble 2LE command group
	/// </summary>
	public class Ble2lecGroup : RemoteCommandBranch
	{
		private BleCarrierOffsetLimitConfig carrierOffsetLimitConfig;
		private BleCarrierDriftLimitConfig carrierDriftLimitConfig;
		private BleInitialCarrierFreqDriftLimitConfig initialCarrierFreqDriftLimitConfig;
		private BtCarrierDriftRateLimitConfig driftRateLimitConfig;

		/// <summary>
		/// Initializes a new instance of the <see cref="Ble2lecGroup" /> class.
		/// </summary>
		/// <param name="remoteCommandBranchParent">The remote command branch parent.</param>
		internal Ble2lecGroup(IRemoteCommandBranch remoteCommandBranchParent)
			: base(remoteCommandBranchParent, "2LEC")
		{
			// All four limit configs share this "2LEC" branch as their parent, so their commands
			// are sent under it.
			this.carrierOffsetLimitConfig = new BleCarrierOffsetLimitConfig(this);
			this.carrierDriftLimitConfig = new BleCarrierDriftLimitConfig(this);
			this.initialCarrierFreqDriftLimitConfig = new BleInitialCarrierFreqDriftLimitConfig(this);
			this.driftRateLimitConfig = new BtCarrierDriftRateLimitConfig(this);
		}

		/// <summary>
		/// Gets the carrier offset limit configuration.
		/// </summary>
		public BleCarrierOffsetLimitConfig CarrierOffset
		{
			get
			{
				// The same instance is returned every time, so changes through this property act
				// on the one config created in the constructor.
				return this.carrierOffsetLimitConfig;
			}
		}


		/// <summary>
		/// Gets the carrier carrier drift limit configuration.
		/// </summary>
		public BleCarrierDriftLimitConfig CarrierDrift
		{
			get
			{
				return this.carrierDriftLimitConfig;
			}
		}


		/// <summary>
		/// Gets the initial carrier freq drift limit configuration.
		/// </summary>
		public BleInitialCarrierFreqDriftLimitConfig InitialCarrierFreqDrift
		{
			get
			{
				return this.initialCarrierFreqDriftLimitConfig;
			}
		}


		/// <summary>
		/// Gets the Carrier CarrierDriftRate limit configuration.
		/// </summary>
		public BtCarrierDriftRateLimitConfig CarrierDriftRate
		{
			// Like the other properties, this returns the instance made in the constructor, not a
			// new one.
			get
			{
				return this.driftRateLimitConfig;
			}
		}
	}
}
