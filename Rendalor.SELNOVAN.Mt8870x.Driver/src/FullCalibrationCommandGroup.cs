using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the full calibration commands under the :CALC:CAL branch of the remote command tree.
	/// </summary>
	public class FullCalibrationCommandGroup : RemoteCommandBranch
	{
		/// <summary>
		/// Error sub-group of commands.
		/// </summary>
		public ErrorCommandGroup Error
		{
			get
			{
				return errorCommands;
			}
		}

		/// <summary>
		/// Full calibration start command.
		/// </summary>
		public void Start()
		{
			// Save the original time-out, and restore it once the command has been issued.
			uint originalTimeout = session.Timeout;
			// Full calibration is allowed 1800000 ms, which is 30 minutes, per session operation.
			// If Execute throws, the original time-out is not restored.
			session.Timeout = 1800000;

			startCommand.Execute();

			session.Timeout = originalTimeout;
		}

		/// <summary>
		/// Result value of full calibration operation.
		/// Use this at anytime to determine the full calibration operation result,
		/// otherwise it will be updated at the end of a full calibration operation.
		/// </summary>
		public CalibrationResult Result
		{
			get
			{
				return resultQueryCommand.GetValue();
			}
		}

		/// <summary>
		/// The time of the last full calibration.
		/// </summary>
		public DateTime LastTime
		{
			get
			{
				return calibrationLastTimeQueryCommand.Query();
			}
		}

		/// <summary>
		/// Unlike the band group there is no temperature-compensated start here.
		/// </summary>
		internal FullCalibrationCommandGroup( IRemoteCommandBranch remoteCommandBranchParent, visa32cs.visa32 session )
			: base( remoteCommandBranchParent, "FULL" )
		{
			this.session = session;

			errorCommands = new ErrorCommandGroup( this );
			startCommand = new StartCommand( this );
			resultQueryCommand = new ResultQueryCommand( this );
			calibrationLastTimeQueryCommand = new LastTimeQueryCommand( this );
		}

		private ErrorCommandGroup errorCommands;
		private StartCommand startCommand;
		private ResultQueryCommand resultQueryCommand;
		private LastTimeQueryCommand calibrationLastTimeQueryCommand;
		private visa32cs.visa32 session;
	}
}
