/*
 * Forms the SYST root of the command tree on a visa32 session and attaches every system command
 * and sub-group to it. The constructor makes each child once with this root as parent. Properties
 * then forward to them; only Language has a setter, and each info property runs its child's Query
 * on every read, so nothing is cached.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the SYST root of the remote command tree: language, information and errors of
	/// the instrument.
	/// </summary>
	public class SystemCommandGroup : RemoteCommandRoot
	{
		public RemoteLanguageMode Language
		{
			get { return languageCommand.GetValue(); }
			set { languageCommand.SetValue( value ); }
		}

		public MainframeInfo MainframeInfo
		{
			get { return mainframeInfoQueryCommand.Query(); }
		}

		public SystemInfo SystemInfo
		{
			get { return systemInfoQueryCommand.Query(); }
		}

		public string DeviceId
		{
			get { return deviceIdQueryCommand.Query(); }
		}

		public string Version
		{
			get { return versionQueryCommand.Query(); }
		}

		public int Slot
		{
			get { return slotQueryCommand.Query(); }
		}

		/// <summary>
		/// The count comes from the error command group and not from AllErrorsQueryCommand, whose
		/// query empties the queue.
		/// </summary>
		public int ErrCount
		{
			get { return errorCommands.Count; }
		}

		/// <summary>
		/// Reads, and so empties, the error queue.
		/// </summary>
		public SystemErrorList AllErrors
		{
			get { return allErrorsQueryCommand.Query(); }
		}

		/// <summary>
		/// Communicate and RF return the same group instance on every call.
		/// </summary>
		public CommunicateCommandGroup Communicate
		{
			get { return communicateCommands; }
		}

		public RFCommandGroup RF
		{
			get { return rfCommands; }
		}

		/// <summary>
		/// The session goes to the root base before the body runs; all children are built before
		/// the object is returned, so no property sees a null field.
		/// </summary>
		internal SystemCommandGroup( visa32cs.visa32 session )
			: base( session, "SYST" )
		{
			languageCommand = new LanguageCommand( this );
			mainframeInfoQueryCommand = new MainframeInfoQueryCommand( this );
			systemInfoQueryCommand = new SystemInfoQueryCommand( this );
			deviceIdQueryCommand = new DeviceIdQueryCommand( this );
			versionQueryCommand = new VersionQueryCommand( this );
			slotQueryCommand = new SlotQueryCommand( this );
			errorCommands = new ErrorCommandGroup( this );
			allErrorsQueryCommand = new AllErrorsQueryCommand( this );
			communicateCommands = new CommunicateCommandGroup( this );
			rfCommands = new RFCommandGroup( this );
		}

		private LanguageCommand languageCommand;
		private MainframeInfoQueryCommand mainframeInfoQueryCommand;
		private SystemInfoQueryCommand systemInfoQueryCommand;
		private DeviceIdQueryCommand deviceIdQueryCommand;
		private VersionQueryCommand versionQueryCommand;
		private SlotQueryCommand slotQueryCommand;
		private ErrorCommandGroup errorCommands;
		private AllErrorsQueryCommand allErrorsQueryCommand;
		private CommunicateCommandGroup communicateCommands;
		private RFCommandGroup rfCommands;
	}
}
