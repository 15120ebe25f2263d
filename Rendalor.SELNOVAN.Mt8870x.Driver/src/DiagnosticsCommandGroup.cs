namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// A root with no prefix, for commands sent exactly as given, and the instrument's debug log.
	/// </summary>
	public class DiagnosticsCommandGroup : RemoteCommandRoot
	{
		/// <summary>
		/// The instrument's debug log; its entries are separated by tabs.
		/// </summary>
		public string DebugLog
		{
			get { return Query( "MMEM:LOAD:LOG?" ); }
		}

		public void ClearDebugLog()
		{
			Write( "MMEM:LOAD:LOG:CLE" );
		}

		internal DiagnosticsCommandGroup( visa32cs.visa32 session )
			: base( session )
		{
		}
	}
}
