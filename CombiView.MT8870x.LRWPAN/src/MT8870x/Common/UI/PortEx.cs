/*
 * Converts a port name string into a PortSelector, ignoring case.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class PortEx
    {
        /// <summary>
        /// Called as an extension method, for example "Port2".ToPort() gives PORT2.
        /// </summary>
        public static PortSelector ToPort(this string port)
        {
            // Only the exact names PORT1 to PORT12 match. For example, "port3" gives PORT3, while
            // "PORT13" or "Port 1" fall through to OFF. A null string throws on ToUpper.
            switch (port.ToUpper())
            {
                case "PORT1":
                    return PortSelector.PORT1;
                case "PORT2":
                    return PortSelector.PORT2;
                case "PORT3":
                    return PortSelector.PORT3;
                case "PORT4":
                    return PortSelector.PORT4;
                case "PORT5":
                    return PortSelector.PORT5;
                case "PORT6":
                    return PortSelector.PORT6;
                case "PORT7":
                    return PortSelector.PORT7;
                case "PORT8":
                    return PortSelector.PORT8;
                case "PORT9":
                    return PortSelector.PORT9;
                case "PORT10":
                    return PortSelector.PORT10;
                case "PORT11":
                    return PortSelector.PORT11;
                case "PORT12":
                    return PortSelector.PORT12;
                default:
                    return PortSelector.OFF;
            }
        }
    }
}
