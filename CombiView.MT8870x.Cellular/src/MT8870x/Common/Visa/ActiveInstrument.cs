/*
 * An instrument identity (company, model, serial, version) extended with its VISA resource name,
 * software and option strings, and an active flag that defaults to true.
 */
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
	public class ActiveInstrument : Identity
	{
		public string VisaSrcName { get; set; }
		public string Soft { get; set; }
		public string Option { get; set; }
		public bool IsActive { get; set; }

		public ActiveInstrument(string company, string model, string serial, string version, string connectInfo, string soft, string option,bool isActive = true)
			:base(company, model, serial, version)
		{
			// The connectInfo argument is stored as the VISA resource name.
			VisaSrcName = connectInfo;
			Soft = soft;
			Option = option;
			IsActive = isActive;
		}
	}
}
