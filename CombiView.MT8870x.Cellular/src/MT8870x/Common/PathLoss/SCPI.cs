using System;
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
	/// <summary>
	/// Stores the language setting at the time of constructing this object and switches to SCPI.
	/// When a test stage is done with it, it must call Dispose() or use it in a using() statement to ensure the previous
	/// language is restored.
	/// </summary>
	public class SCPI : IDisposable
	{
		#region Variable Declaration
		private bool _disposed;
		private Visa.VisaMain.eLanguage oldLang;
		#endregion
	  
		#region Constructor
		public SCPI()
		{
			oldLang = Visa.VisaMain.SystemLanguage;
			if ( oldLang != Visa.VisaMain.eLanguage.SCPI )
			{
				Visa.VisaMain.SystemLanguage = Visa.VisaMain.eLanguage.SCPI;
			}
			_disposed = false;
		}
		#endregion

		#region Dispose etc.
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		protected virtual void Dispose( bool disposing )
		{
			if ( !_disposed )
			{
				if ( disposing )
				{
					// Restore only when this object switched the language, so a nested SCPI inside
					// another scope leaves SCPI active for the outer one.
					if ( oldLang != Visa.VisaMain.eLanguage.SCPI )
					{
						Visa.VisaMain.SystemLanguage = oldLang;
					}
				}
			}
			// Set whatever disposing is, so any later call changes nothing.
			_disposed = true;
		}
		#endregion
	}
}
