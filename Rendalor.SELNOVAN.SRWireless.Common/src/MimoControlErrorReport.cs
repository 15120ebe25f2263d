/*
 * Static factory for error reports about connecting to and programming slave modules. Each method
 * builds a new ErrorReport at CriticalError level, stamps it with the local time of the call, and
 * carries the caller's statusCode unchanged. It then attaches one or two ErrorInformationText
 * lines of detail. All methods share one signature, so any of them fits wherever a method of that
 * shape is expected, and nothing is cached between calls.
 */
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Error Reports to return from the MimoControl.
    /// </summary>
    public static class MimoControlErrorReport
	{
		/// <summary>
		/// The reportLevel, segmentIndex and packetIndex arguments are not used by any method here;
		/// every report is built at CriticalError level.
		/// </summary>
		public static ErrorReport AllDevicesUsed( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// The count of seven exists only in the text; nothing here checks how many modules are
			// connected, so the caller decides when this report applies.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Only 7 slave modules are supported.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("An attempt has been made to connect to more than 7 slave modules."));
			return er;
		}

		public static ErrorReport ConnectionError( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// Two information lines are added in order: first the failure, then a suggested cause.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Failed to connect.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("Failed to connect to a slave module."));
            er.AddErrorInformation(new ErrorInformationText("A possible cause is that its IP address has not been entered correctly."));
			return er;
		}

		public static ErrorReport AlreadyConnected( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// Nothing here inspects connections; the report only describes the condition.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Already connected.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("There is already an established connection to one of the slave modules."));
			return er;
		}

		public static ErrorReport IllegalSegmentType( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// The report does not name which segment type was refused; only statusCode is carried
			// as extra context.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Illegal segment type.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("The requested operation cannot be performed on this type of segment."));
			return er;
		}

		public static ErrorReport CommunicationsError( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// The second line points to the master and slave logs, since this report does not hold
			// the underlying error itself.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Communications error.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("An error was detected when programming one of the slave modules."));
            er.AddErrorInformation(new ErrorInformationText("(Examine the logs of the master and slave modules to determine the error.)"));
			return er;
		}

		public static ErrorReport IllegalIpAddress( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// No address parsing happens here; the rejected forms are only described in the detail
			// text.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Illegal slave IP address.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("The IP address of a slave module is badly formed (e.g. 192.168.0.300) or it begins 0.x.x.x or 127.x.x.x."));
			return er;
		}

		public static ErrorReport IpAddressAlreadyUsed( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// The report does not record which module already holds the address.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Slave IP address already used.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("The IP address of a slave module is already in use."));
			return er;
		}

		public static ErrorReport InsufficientDataError( ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode )
		{
			// The title speaks of capture memory, and the second line ties the shortage to the
			// 'Packet Count' capture mode.
			ErrorReport er = new ErrorReport( CombiView.ErrorReporting.ErrorReportLevel.CriticalError, "Out of capture memory.", System.DateTime.Now, statusCode );
            er.AddErrorInformation(new ErrorInformationText("There is insufficient capture memory to hold the capture data from the slave module."));
            er.AddErrorInformation(new ErrorInformationText("A possible cause is too few packets being detected by the slave module when 'Packet Count' capture mode is being used."));
			return er;
		}
	}
}
