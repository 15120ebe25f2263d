using System.Collections.Generic;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types.InstrumentInformation;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// The driver of one MT8870x module session. Each command group is a root of the remote
	/// command tree on the same session, so they share its lock. The driver owns the session and
	/// disposes it.
	/// </summary>
	public class Mt8870x : global::System.IDisposable
	{
		/// <summary>
		/// Number of test ports of the instrument whose model GetModel last read.
		/// </summary>
		public enum eMaxPortNumber
		{
			Four,
			Twelve
		}

		public static eMaxPortNumber MaxNumberOfPorts { get; private set; }

		public static Mt8870x Create( visa32cs.visa32 session )
		{
			return new Mt8870x( session );
		}

		/// <summary>
		/// Reads the model of the driver created last that is still open and sets MaxNumberOfPorts
		/// from it: only the MU887002A has twelve ports.
		/// </summary>
		public static string GetModel()
		{
			string model = lastCreated == null ? string.Empty : lastCreated.GetModel2();
			MaxNumberOfPorts = model == "MU887002A" ? eMaxPortNumber.Twelve : eMaxPortNumber.Four;
			return model;
		}

		/// <summary>
		/// The identity of the instrument module this driver talks to; the SRW driver sets it when it is created.
		/// </summary>
		public global::Rendalor.SELNOVAN.Instrument.Identity Identity { get; protected set; }

		public visa32cs.visa32 Session
		{
			get { return session; }
		}

		public SystemCommandGroup System
		{
			get { return systemCommands; }
		}

		public MassMemoryCommandGroup MassMemory
		{
			get { return massMemoryCommands; }
		}

		public RoutingCommandGroup Routing
		{
			get { return routingCommands; }
		}

		public PathLossCommandGroup PathLoss
		{
			get { return pathLossCommands; }
		}

		public CalibrationCommandGroup Calibration
		{
			get { return calibrationCommands; }
		}

		/// <summary>
		/// Raw commands, sent exactly as given.
		/// </summary>
		public DiagnosticsCommandGroup Diagnostics
		{
			get { return diagnosticsCommands; }
		}

		public Status Status
		{
			get { return status; }
		}

		public Abort Abort
		{
			get { return abort; }
		}

		public Initiate Initiate
		{
			get { return initiate; }
		}

		public InstrumentCommandGroup Instrument
		{
			get { return instrumentCommands; }
		}

		/// <summary>
		/// Raised when the session reports a service request, which the instrument sends when a
		/// measurement has completed.
		/// </summary>
		public event global::System.EventHandler MeasurementsComplete
		{
			add
			{
				if( measurementsComplete == null )
				{
					session.ServiceRequest += ServiceRequestHandler;
					session.EnableEvent( visa32cs.Visa32EventType.ServiceRequest, visa32cs.Visa32MechanismType.Handler );
				}

				measurementsComplete += value;
			}
			remove
			{
				measurementsComplete -= value;
				if( measurementsComplete == null )
				{
					session.DisableEvent( visa32cs.Visa32EventType.ServiceRequest, visa32cs.Visa32MechanismType.Handler );
					session.ServiceRequest -= ServiceRequestHandler;
				}
			}
		}

		public global::System.Type SessionType()
		{
			return session.GetType();
		}

		public void Reset()
		{
			diagnosticsCommands.Write( "*RST" );
		}

		/// <summary>
		/// The model of the module the session is open on, the second field of its *IDN? reply.
		/// </summary>
		public string GetModel2()
		{
			string[] idn = diagnosticsCommands.Query( "*IDN?" ).Split( ',' );
			return idn.Length > 1 ? idn[ 1 ].Trim() : string.Empty;
		}

		public string GetSysVersion()
		{
			return systemCommands.Version;
		}

		/// <summary>
		/// The waveform description files (*.xml) of the instrument's waveform folder.
		/// </summary>
		public WaveformInfo GetWaveformInfo()
		{
			return new WaveformDiscovery( this ).GetWaveformInfoByRemoteCommandUsingSession( WaveformDirectory, WaveformFileFilter );
		}

		/// <summary>
		/// The version followed by "!comment!note" from the waveform's description file, or the
		/// version alone when the file cannot be read over FTP.
		/// </summary>
		public string GetWaveformVersion( string waveformFile, string version )
		{
			return new WaveformDiscovery( this ).FindFile( WaveformDirectory, WaveformFileFilter, waveformFile, version );
		}

		public void EnableOpcChecking()
		{
			SetOpcChecking( true );
		}

		public void DisableOpcChecking()
		{
			SetOpcChecking( false );
		}

		/// <summary>
		/// True when the instrument answers *IDN? on the session.
		/// </summary>
		public bool CanCommunicate()
		{
			try
			{
				return !string.IsNullOrEmpty( diagnosticsCommands.QueryNoEsr( "*IDN?" ) );
			}
			catch( global::System.Exception )
			{
				return false;
			}
		}

		/// <summary>
		/// The measurement status bits: 1 = measurement completed, 2 = waiting for a trigger.
		/// </summary>
		public int MeasurementStatus()
		{
			return int.Parse( status.Query( ":SRW:MEAS?" ), global::System.Globalization.CultureInfo.InvariantCulture );
		}

		public void Dispose()
		{
			RemoteCommandRoot.RemoveSessionLock( session );
			session.Dispose();
			if( lastCreated == this )
				lastCreated = previousCreated;
		}

		/// <summary>
		/// Adds a root of a derived driver, so that OPC checking is switched on it as well.
		/// </summary>
		protected TRoot AddRoot<TRoot>( TRoot root ) where TRoot : RemoteCommandRoot
		{
			roots.Add( root );
			return root;
		}

		protected Mt8870x( visa32cs.visa32 session )
		{
			this.session = session;

			systemCommands = AddRoot( new SystemCommandGroup( session ) );
			massMemoryCommands = AddRoot( new MassMemoryCommandGroup( session ) );
			routingCommands = AddRoot( new RoutingCommandGroup( session ) );
			pathLossCommands = AddRoot( new PathLossCommandGroup( session ) );
			calibrationCommands = AddRoot( new CalibrationCommandGroup( session ) );
			diagnosticsCommands = AddRoot( new DiagnosticsCommandGroup( session ) );
			status = AddRoot( new Status( session ) );
			abort = AddRoot( new Abort( session ) );
			initiate = AddRoot( new Initiate( session ) );
			instrumentCommands = AddRoot( new InstrumentCommandGroup( session ) );

			previousCreated = lastCreated;
			lastCreated = this;
		}

		private void SetOpcChecking( bool enabled )
		{
			foreach( RemoteCommandRoot root in roots )
			{
				root.OpcCheckEnabled = enabled;
			}
		}

		private void ServiceRequestHandler( object sender, visa32cs.Visa32EventArgs e )
		{
			global::System.EventHandler handler = measurementsComplete;
			if( handler != null )
			{
				handler( this, global::System.EventArgs.Empty );
			}
		}

		private const string WaveformDirectory = "waveform";
		private const string WaveformFileFilter = "xml";

		private static Mt8870x lastCreated;
		private Mt8870x previousCreated;

		private visa32cs.visa32 session;
		private List<RemoteCommandRoot> roots = new List<RemoteCommandRoot>();
		private global::System.EventHandler measurementsComplete;
		private SystemCommandGroup systemCommands;
		private MassMemoryCommandGroup massMemoryCommands;
		private RoutingCommandGroup routingCommands;
		private PathLossCommandGroup pathLossCommands;
		private CalibrationCommandGroup calibrationCommands;
		private DiagnosticsCommandGroup diagnosticsCommands;
		private Status status;
		private Abort abort;
		private Initiate initiate;
		private InstrumentCommandGroup instrumentCommands;
	}
}
