/*
 * Converts a port name string into a PortSelector value. The input is upper-cased and must then
 * match exactly, so "port3" gives PORT3, while "Port 3" with a space, or any name beyond PORT12,
 * gives OFF.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
	public static class PortEx
	{
		public static PortSelector ToPort(this string port)
		{
			if (port.ToUpper().Equals("PORT1"))
				return PortSelector.PORT1;

			if (port.ToUpper().Equals("PORT2"))
				return PortSelector.PORT2;

			if (port.ToUpper().Equals("PORT3"))
				return PortSelector.PORT3;

			if (port.ToUpper().Equals("PORT4"))
				return PortSelector.PORT4;

			if (port.ToUpper().Equals("PORT5"))
				return PortSelector.PORT5;

			if (port.ToUpper().Equals("PORT6"))
				return PortSelector.PORT6;

			if (port.ToUpper().Equals("PORT7"))
				return PortSelector.PORT7;

			if (port.ToUpper().Equals("PORT8"))
				return PortSelector.PORT8;

			if (port.ToUpper().Equals("PORT9"))
				return PortSelector.PORT9;

			if (port.ToUpper().Equals("PORT10"))
				return PortSelector.PORT10;

			if (port.ToUpper().Equals("PORT11"))
				return PortSelector.PORT11;

			if (port.ToUpper().Equals("PORT12"))
				return PortSelector.PORT12;

			// Every unmatched string falls through to OFF.
			return PortSelector.OFF;
		}
	}
}
