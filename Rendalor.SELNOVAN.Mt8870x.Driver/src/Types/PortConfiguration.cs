/*
 * Holds a module's routing and converts it to and from the instrument's text tokens. The output
 * side keeps two fields in step: the full comma-separated text and the port of its first token.
 * PortConfigurationTypeConverter parses a routing reply into this type, and ToString rebuilds the
 * parameter text from it.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// The input and output test ports of the module. The output may be several ports, held as
    /// the instrument's text in OutputPort_str ("PORT1,PORT3"); setting OutputPort replaces it
    /// with that single port.
    /// </summary>
    [TypeConverter(typeof(PortConfigurationTypeConverter))]
    public class PortConfiguration
    {
        /// <summary>
        /// After either setter has run, outputPort is the port of the first token in
        /// outputPortText.
        /// </summary>
        TestPort outputPort;
        string outputPortText;

        public PortConfiguration(TestPort inputPort, string outputPorts)
        {
            InputPort = inputPort;
            // Assigning through OutputPort_str fills both output fields; a null outputPorts throws
            // NullReferenceException from Split.
            OutputPort_str = outputPorts;
        }

        public TestPort InputPort { get; set; }

        public TestPort OutputPort
        {
            get { return outputPort; }
            set
            {
                outputPort = value;
                outputPortText = ToToken(value);
            }
        }

        public string OutputPort_str
        {
            get { return outputPortText; }
            set
            {
                outputPortText = value;
                // Only the first comma-separated token sets outputPort: "PORT2,PORT4" keeps that
                // full text and sets outputPort to the value 1. An empty string gives the token
                // "", which maps to Off.
                outputPort = FromToken(value.Split(',')[0]);
            }
        }

        /// <summary>
        /// The parameters of the routing command, input port first.
        /// </summary>
        public override string ToString()
        {
            // InputPort is turned into a token but the outputs are sent as stored: an input of
            // value 0 with the text "PORT2,PORT3" gives "PORT1,PORT2,PORT3".
            return ToToken(InputPort) + "," + outputPortText;
        }

        internal static string ToToken(TestPort port)
        {
            switch (port)
            {
                case TestPort.Off:
                    return "OFF";
                case TestPort.System:
                    return "SYSTEM";
                default:
                    // Enum values count from zero while port tokens count from one, so the value 2
                    // becomes "PORT3".
                    return "PORT" + ((int)port + 1);
            }
        }

        internal static TestPort FromToken(string token)
        {
            // Trimming and upper-casing let " port3" match as "PORT3".
            token = token.Trim().ToUpperInvariant();
            if (token.StartsWith("PORT"))
            {
                // Subtracts one to undo ToToken's offset, so "PORT3" gives 3 - 1 = 2; a token with
                // no number after PORT makes int.Parse throw FormatException.
                return (TestPort)(int.Parse(token.Substring(4), System.Globalization.CultureInfo.InvariantCulture) - 1);
            }

            // Every token that is neither a PORT token nor "SYSTEM" maps to Off, "OFF" included.
            return token == "SYSTEM" ? TestPort.System : TestPort.Off;
        }
    }

    /// <summary>
    /// Parses the routing reply "input,output[,output...]" into a PortConfiguration.
    /// </summary>
    internal class PortConfigurationTypeConverter : TypeConverter
    {
        /// <summary>
        /// Strings are accepted here; for other source types the base converter decides.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Only line endings are trimmed, so "PORT1, PORT2,PORT3\r\n" becomes "PORT1,
                // PORT2,PORT3".
                string response = ((string)value).Trim('\r', '\n');
                // The first comma splits input from outputs, so any later commas stay in the
                // output text.
                int separator = response.IndexOf(',');
                if (separator < 0)
                {
                    throw new InvalidOperationException(string.Format("Unknown response: {0}", response));
                }

                // Continuing the example, the input token "PORT1" gives the value 0, and the
                // output text loses its spaces to become "PORT2,PORT3", whose first token sets
                // OutputPort to the value 1.
                return new PortConfiguration(PortConfiguration.FromToken(response.Substring(0, separator)), response.Substring(separator + 1).Replace(" ", string.Empty));
            }

            // Non-string values go to the base TypeConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
