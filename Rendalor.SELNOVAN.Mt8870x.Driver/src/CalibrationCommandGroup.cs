using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the calibration set of commands under the :CALC:CAL branch of the remote command tree.
	/// </summary>
	public class CalibrationCommandGroup : RemoteCommandRoot
	{
		/// <summary>
		/// Band calibration sub-group of commands.
		/// </summary>
		public BandCalibrationCommandGroup Band
		{
			get
			{
				return bandCalibrationCommands;
			}
		}

		/// <summary>
		/// Full calibration sub-group of commands.
		/// </summary>
		public FullCalibrationCommandGroup Full
		{
			get
			{
				return fullCalibrationCommands;
			}
		}

		/// <summary>
		/// Calibration initialize command.
		///
		/// Note:
		/// Before using this command, make sure there is no other host
		///	also directly accessing the 8870 via GPIB.
		/// Changes to valid data in module NVRAM, while calibration is in
		/// progress or while the results of calibration are being implemented
		/// in the PN board's module dependent data, by an unexpected
		/// sudden event such as command issue from the GPIB interface,
		/// power interruption or device reset, may result in NVRAM data
		/// corruption.  If NVRAM data corruption occurs, PN board module-
		/// dependent data is not guaranteed.
		/// </summary>
		public void Initialize()
		{
			// The instrument's own NVRAM warning in the summary applies. This writes
			// :CALC:CAL:INIT and waits for *OPC? when OPC checking is on.
			initializeCommand.Execute();
		}

		/// <summary>
		/// Total elapsed time since power was turned on.
		/// The MT8870A starts/restarts counting when the device is powered on.
		/// When it reaches the hardware limit of 7,351,918,080 sec (this
		/// will happen in 233 years), returns to 0 but it does not stop
		/// counting the time.
		/// </summary>
		public TimeSpan ElapsedTime
		{
			get
			{
				return elapsedTimeQueryCommand.Query();
			}
		}

		/// <summary>
		/// Present temperature of the 8870.
		/// </summary>
		public double Temperature
		{
			get
			{
				return temperatureQueryCommand.Query();
			}
		}

		/// <summary>
		/// This group is a root in its own right, with the "CALC:CAL" prefix. Because of this it
		/// shares the session lock with any other root that uses the same session.
		/// </summary>
		internal CalibrationCommandGroup( visa32cs.visa32 session )
			: base( session, "CALC:CAL" )
		{
			// The band and full groups receive the session so they can stretch its time-out around
			// their start commands.
			bandCalibrationCommands = new BandCalibrationCommandGroup( this, session );
			fullCalibrationCommands = new FullCalibrationCommandGroup( this, session );
			elapsedTimeQueryCommand = new ElapsedTimeQueryCommand( this );
			initializeCommand = new InitializeCommand( this );
			temperatureQueryCommand = new TemperatureQueryCommand( this );
		}

		private BandCalibrationCommandGroup bandCalibrationCommands;
		private FullCalibrationCommandGroup fullCalibrationCommands;
		private ElapsedTimeQueryCommand elapsedTimeQueryCommand;
		private InitializeCommand initializeCommand;
		private TemperatureQueryCommand temperatureQueryCommand;
	}
}
