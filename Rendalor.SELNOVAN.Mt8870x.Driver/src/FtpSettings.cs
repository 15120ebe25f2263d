using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// FTP settings of the instrument, read from FtpSettings.xml in the working folder. A missing
	/// or unreadable file gives the defaults.
	/// </summary>
	public class FtpSettings
	{
		public string User = "MT8870A";

		private FtpSettings()
		{
		}

		public static FtpSettings GetSettings()
		{
			try
			{
				using( var stream = new FileStream( "FtpSettings.xml", FileMode.Open ) )
				using( XmlReader reader = XmlReader.Create( stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null } ) )
				{
					return ( FtpSettings )new XmlSerializer( typeof( FtpSettings ) ).Deserialize( reader );
				}
			}
			catch( System.Exception )
			{
			}

			return new FtpSettings();
		}
	}
}
