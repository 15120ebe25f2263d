using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Remote command interface group for auto detection commands
	/// </summary>
	public class AutoIdCommandGroup : RemoteCommandBranch
	{
		private OfdmOverrideBW20Command ofdmOverrideBW20Command = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="AutoIdCommandGroup"/> class.
		/// </summary>
		/// <param name="remoteCommandBranchParent">The remote command branch parent.</param>
		internal AutoIdCommandGroup(IRemoteCommandBranch remoteCommandBranchParent)
			: base(remoteCommandBranchParent, "AUT")
		{
			// The single override command hangs off this "AUT" branch, so its full path is built
			// under that node.
			this.ofdmOverrideBW20Command = new OfdmOverrideBW20Command(this);
		}

		/// <summary>
		/// Gets or sets the ofmd 20MHz BW override command.
		/// </summary>
		/// <value>The ofdm 20MHz BW override command.</value>
		public AutoIdOfdm20MHzStandardOverride Ofdm20MHzBWOverride
		{
			// Every read sends a query to the instrument. The value is not cached.
			get
			{
				return this.ofdmOverrideBW20Command.GetValue();
			}

			// Every assignment sends a command right away.
			set
			{
				this.ofdmOverrideBW20Command.SetValue(value);
			}
		}

	}
}
