// Stand-in for the MATLAB Compiler Runtime class MWMCR (namespace MathWorks.MATLAB.NET.Utility of the MATLAB
// runtime's MWArray assembly), which no package registry serves. The runtime itself, which executes compiled MATLAB
// functions, is not rebuilt: this stand-in reports it initialised and answers each function call with empty outputs
// of the count asked for, each of the kind the function's callers read, so the generators' own code runs to its end:
// PacketGenVersionNumber an empty char array; RefDataGenVersionNumber a struct of empty release and subVersion; every
// other function first the error struct of code 0 with no identifier or message, then numeric 0 -- except
// CompMimoRefDataGen's reference data header (an empty char array) and reference data (an empty vector). It records
// the last call it was given.
using System.Collections.Generic;
using MathWorks.MATLAB.NET.Arrays;

namespace MathWorks.MATLAB.NET.Utility
{
    /// <summary>One instance of the runtime for a compiled MATLAB component.</summary>
    public class MWMCR
    {
        /// <summary>Whether the runtime started for this application. The stand-in reports true; only a test sets it.</summary>
        public static bool MCRAppInitialized { get; set; } = true;

        /// <summary>The name of the last function called on any instance.</summary>
        public static string LastFunctionName { get; private set; }

        /// <summary>The input arguments of the last function called on any instance.</summary>
        public static MWArray[] LastArguments { get; private set; }

        /// <param name="componentName">The compiled component whose functions are called.</param>
        /// <param name="componentPath">The folder that holds the component's files.</param>
        /// <param name="flag">Passed on by the generated wrappers; the stand-in has no use for it.</param>
        public MWMCR(string componentName, string componentPath, bool flag)
        {
        }

        /// <summary>Calls a function for its first output.</summary>
        public MWArray EvaluateFunction(string functionName, params MWArray[] argsIn)
        {
            return EvaluateFunction(1, functionName, argsIn)[0];
        }

        /// <summary>Calls a function for numArgsOut outputs.</summary>
        public MWArray[] EvaluateFunction(int numArgsOut, string functionName, params MWArray[] argsIn)
        {
            LastFunctionName = functionName;
            LastArguments = argsIn;
            MWArray[] argsOut = new MWArray[numArgsOut];
            string kinds;
            if (!OutputKinds.TryGetValue(functionName, out kinds))
            {
                kinds = "e";
            }
            for (int i = 0; i < numArgsOut; i++)
            {
                argsOut[i] = EmptyOutput(i < kinds.Length ? kinds[i] : 'n');
            }
            return argsOut;
        }

        /// <summary>
        /// The kinds of a function's outputs, in order, where they are not the error struct followed by numbers: c char
        /// array, n numeric 0, v empty numeric vector, e error struct, r version struct.
        /// </summary>
        private static readonly Dictionary<string, string> OutputKinds = new Dictionary<string, string>
        {
            { "PacketGenVersionNumber", "c" },
            { "RefDataGenVersionNumber", "r" },
            { "CompMimoRefDataGen", "ennncv" },
        };

        private static MWArray EmptyOutput(char kind)
        {
            switch (kind)
            {
                case 'c':
                    return new MWCharArray(string.Empty);
                case 'v':
                    return new MWNumericArray();
                case 'e':
                    MWStructArray error = new MWStructArray(1, 1, new[] { "code", "identifier", "message" });
                    error["code", 1] = 0;
                    error["identifier", 1] = string.Empty;
                    error["message", 1] = string.Empty;
                    return error;
                case 'r':
                    MWStructArray version = new MWStructArray(1, 1, new[] { "release", "subVersion" });
                    version["release", 1] = string.Empty;
                    version["subVersion", 1] = string.Empty;
                    return version;
                default:
                    return new MWNumericArray(0);
            }
        }

        /// <summary>Calls a function for numArgsOut outputs, returned through argsOut.</summary>
        public void EvaluateFunction(string functionName, int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            argsOut = EvaluateFunction(numArgsOut, functionName, argsIn);
        }

        /// <summary>Returns at once: the stand-in opens no figure windows.</summary>
        public void WaitForFiguresToDie()
        {
        }
    }
}
