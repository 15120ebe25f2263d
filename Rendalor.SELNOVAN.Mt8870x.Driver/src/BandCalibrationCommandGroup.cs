using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the band calibration commands under the :CALC:CAL branch of the remote command tree.
	/// </summary>
	public class BandCalibrationCommandGroup : RemoteCommandBranch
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
		/// Band calibration start command.
		/// </summary>
		public void Start()
		{
			// Save the original time-out, and restore it once the command has been issued.
			uint originalTimeout = session.Timeout;
			// Allows up to 300000 ms (five minutes) per session read or write while the start
			// command runs. If Execute throws, this value is not restored.
			session.Timeout = 300000;

			startCommand.Execute();

			session.Timeout = originalTimeout;
		}

		/// <summary>
		/// Band calibration start command, with temperature change compensation.
		/// </summary>
		public void Start( double temperatureChange )
		{
			// Save the original time-out, and restore it once the command has been issued.
			uint originalTimeout = session.Timeout;
			// The temperature compensated start is sent through SetValue on the parameter command,
			// not through Execute. It gets the same five minute time-out.
			session.Timeout = 300000;

			startTemperatureCommand.SetValue( temperatureChange );

			session.Timeout = originalTimeout;
		}

		/// <summary>
		/// Result value of band calibration operation.
		/// Use this at anytime to determine the band calibration operation result,
		/// otherwise it will be updated at the end of a band calibration operation.
		/// </summary>
		public CalibrationResult Result
		{
			get
			{
				return resultQueryCommand.GetValue();
			}
		}

		/// <summary>
		/// The time of the last band calibration.
		/// </summary>
		public DateTime LastTime
		{
			get
			{
				return calibrationLastTimeQueryCommand.Query();
			}
		}

		/// <summary>
		/// The session is kept here only so the start commands can change its time-out. Commands
		/// themselves go through the parent branch.
		/// </summary>
		internal BandCalibrationCommandGroup( IRemoteCommandBranch remoteCommandBranchParent, visa32cs.visa32 session )
			: base( remoteCommandBranchParent, "BAND" )
		{
			this.session = session;

			errorCommands = new ErrorCommandGroup( this );
			startCommand = new StartCommand( this );
			startTemperatureCommand = new StartTemperatureCommand( this );
			resultQueryCommand = new ResultQueryCommand( this );
			calibrationLastTimeQueryCommand = new LastTimeQueryCommand( this );
		}

		private ErrorCommandGroup errorCommands;
		private StartCommand startCommand;
		private StartTemperatureCommand startTemperatureCommand;
		private ResultQueryCommand resultQueryCommand;
		private LastTimeQueryCommand calibrationLastTimeQueryCommand;
		private visa32cs.visa32 session;
	}
}
