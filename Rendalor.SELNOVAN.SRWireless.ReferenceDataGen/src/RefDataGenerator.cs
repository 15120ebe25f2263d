#region Using directives

using System;
using System.Reflection;
using MathWorks.MATLAB.NET.Arrays;
using MathWorks.MATLAB.NET.Utility;

#endregion

namespace Rendalor.SELNOVAN.SRWireless.ReferenceDataGen
{
    /// <summary>
    /// RefDataGenerator is a wrapper class for the Reference Data Generator
    /// </summary>
    public class RefDataGenerator : IDisposable
    {
        #region Constructors

        /// <summary internal= "true">
        /// The static constructor instantiates and initializes the MATLAB Compiler Runtime instance.
        /// </summary>
        static RefDataGenerator()
        {
            // This static constructor runs once per application domain, before the first instance
            // is created. Any failure is stored in ex_ rather than thrown, so a type
            // initialization error does not escape here; the instance constructor reports it
            // instead.
            if (MWMCR.MCRAppInitialized)
            {
                try
                {
                    // The runtime looks for the component's files in the folder that holds this
                    // assembly, so that folder is found from the assembly's own location.
                    Assembly assembly = Assembly.GetExecutingAssembly();

                    string ctfFilePath = assembly.Location;

                    // The platform's directory separator ends the folder part of the path.
                    int lastDelimiter = ctfFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

                    // This drops the last separator and the file name after it, leaving only the
                    // folder. For example, "C:\Tools\RefDataGen.dll" becomes "C:\Tools".
                    ctfFilePath = ctfFilePath.Remove(lastDelimiter, (ctfFilePath.Length - lastDelimiter));

                    // If this throws, mcr stays null and every later call on mcr would fail. The
                    // instance constructor stops that by rethrowing ex_ first.
                    mcr = new MWMCR("ReferenceDataGen",
                                    ctfFilePath, true);
                }
                catch (Exception ex)
                {
                    // The original exception is kept as the inner exception so the runtime's own
                    // reason stays visible to callers.
                    ex_ = new Exception("MWArray assembly failed to be initialized", ex);
                }
            }
            else
            {
                // No runtime instance is created on this path, so mcr remains null.
                ex_ = new ApplicationException("MWArray assembly could not be initialized");
            }
        }

        /// <summary>
        /// Class constructor for Class RefDataGenerator.
        /// </summary>
        public RefDataGenerator()
        {
            // Every construction after a failed static initialization throws the same stored
            // exception object. No usable instance can exist while mcr is null.
            if (ex_ != null)
            {
                throw ex_;
            }
        }

        #endregion

        /// <summary>
        /// The finalizer passes false because it only runs when Dispose was never called.
        /// </summary>
        ~RefDataGenerator()
        {
            // Dispose(false) only sets the flag. The static runtime shared by all instances is
            // never released here.
            Dispose(false);
        }

        #region Class Methods

        /// <summary>
        /// Provides the standard Dispose method
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The object is already disposed, so its finalizer is not needed. This keeps it from
            // running a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to dispose object
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            // The flag makes repeated Dispose calls harmless. Nothing in this class reads it, so
            // methods still work after disposal.
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        /// <summary>
        /// Provides a single output, 0-input MWArrayinterface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray CompMimoRefDataGen()
        {
            // An empty input array is how a zero-argument call is passed. This overload returns
            // only the first output argument.
            return mcr.EvaluateFunction("CompMimoRefDataGen", new MWArray[]{ });
        }


        /// <summary>
        /// Provides a single output, 1-input MWArrayinterface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="header">Input argument #1</param>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray CompMimoRefDataGen(MWArray header)
        {
            // The single-output overloads pass inputs in declared order. Their position, not their
            // name, decides which parameter of the function each one fills.
            return mcr.EvaluateFunction("CompMimoRefDataGen", header);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArrayinterface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray CompMimoRefDataGen(MWArray header, MWArray settings)
        {
            return mcr.EvaluateFunction("CompMimoRefDataGen", header, settings);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArrayinterface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray CompMimoRefDataGen(MWArray header, MWArray settings, MWArray constellationData)
        {
            return mcr.EvaluateFunction("CompMimoRefDataGen", header, settings, constellationData);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArrayinterface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        /// <param name="numbOfStreams">Input argument #4</param>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray CompMimoRefDataGen(MWArray header, MWArray settings, MWArray constellationData, 
                                          MWArray numbOfStreams)
        {
            return mcr.EvaluateFunction("CompMimoRefDataGen", header, settings, constellationData, numbOfStreams);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArrayinterface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        /// <param name="numbOfStreams">Input argument #4</param>
        /// <param name="scrambleSeedOption">Input argument #5</param>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray CompMimoRefDataGen(MWArray header, MWArray settings, MWArray constellationData, 
                                          MWArray numbOfStreams, MWArray scrambleSeedOption)
        {
            return mcr.EvaluateFunction("CompMimoRefDataGen", header, settings, constellationData, numbOfStreams, 
                                        scrambleSeedOption);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArrayinterface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        /// <param name="numbOfStreams">Input argument #4</param>
        /// <param name="scrambleSeedOption">Input argument #5</param>
        /// <param name="progressUpdater">Input argument #6</param>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray CompMimoRefDataGen(MWArray header, MWArray settings, MWArray constellationData, 
                                          MWArray numbOfStreams, MWArray scrambleSeedOption, MWArray progressUpdater)
        {
            return mcr.EvaluateFunction("CompMimoRefDataGen", header, settings, constellationData, numbOfStreams, 
                                        scrambleSeedOption, progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MWArray interface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] CompMimoRefDataGen(int numArgsOut)
        {
            // Exactly numArgsOut outputs are requested, and the returned array has that length.
            // Asking for more outputs than the function produces is reported by the runtime, not
            // by this wrapper.
            return mcr.EvaluateFunction(numArgsOut, "CompMimoRefDataGen", new MWArray[]{ });
        }


        /// <summary>
        /// Provides the standard 1-input MWArray interface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        /// <param name="header">Input argument #1</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] CompMimoRefDataGen(int numArgsOut, MWArray header)
        {
            // The numArgsOut overloads mirror the single-output ones. They differ only in how many
            // outputs are collected.
            return mcr.EvaluateFunction(numArgsOut, "CompMimoRefDataGen", header);
        }


        /// <summary>
        /// Provides the standard 2-input MWArray interface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] CompMimoRefDataGen(int numArgsOut, MWArray header, MWArray settings)
        {
            return mcr.EvaluateFunction(numArgsOut, "CompMimoRefDataGen", header, settings);
        }


        /// <summary>
        /// Provides the standard 3-input MWArray interface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] CompMimoRefDataGen(int numArgsOut, MWArray header, MWArray settings, 
                                            MWArray constellationData)
        {
            return mcr.EvaluateFunction(numArgsOut, "CompMimoRefDataGen", header, settings, constellationData);
        }


        /// <summary>
        /// Provides the standard 4-input MWArray interface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        /// <param name="numbOfStreams">Input argument #4</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] CompMimoRefDataGen(int numArgsOut, MWArray header, MWArray settings, 
                                            MWArray constellationData, MWArray numbOfStreams)
        {
            return mcr.EvaluateFunction(numArgsOut, "CompMimoRefDataGen", header, settings, constellationData, 
                                        numbOfStreams);
        }


        /// <summary>
        /// Provides the standard 5-input MWArray interface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        /// <param name="numbOfStreams">Input argument #4</param>
        /// <param name="scrambleSeedOption">Input argument #5</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] CompMimoRefDataGen(int numArgsOut, MWArray header, MWArray settings, 
                                            MWArray constellationData, MWArray numbOfStreams, MWArray scrambleSeedOption)
        {
            return mcr.EvaluateFunction(numArgsOut, "CompMimoRefDataGen", header, settings, constellationData, 
                                        numbOfStreams, scrambleSeedOption);
        }


        /// <summary>
        /// Provides the standard 6-input MWArray interface to the CompMimoRefDataGen MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        /// <param name="header">Input argument #1</param>
        /// <param name="settings">Input argument #2</param>
        /// <param name="constellationData">Input argument #3</param>
        /// <param name="numbOfStreams">Input argument #4</param>
        /// <param name="scrambleSeedOption">Input argument #5</param>
        /// <param name="progressUpdater">Input argument #6</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] CompMimoRefDataGen(int numArgsOut, MWArray header, MWArray settings, 
                                            MWArray constellationData, MWArray numbOfStreams, MWArray scrambleSeedOption, 
                                            MWArray progressUpdater)
        {
            return mcr.EvaluateFunction(numArgsOut, "CompMimoRefDataGen", header, settings, constellationData, 
                                        numbOfStreams, scrambleSeedOption, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the CompMimoRefDataGen function in which the input and output
        /// arguments are specified as an array of MWArrays.
        /// </summary>
        ///
        /// <remarks>
        /// This method will allocate and return by reference the output argument
        /// array.
        /// </remarks>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="argsOut">Array of MWArray output arguments.</param>
        /// <param name="argsIn">Array of MWArray input arguments.</param>
        ///
        public void CompMimoRefDataGen(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The name comes before numArgsOut here, unlike the array-returning overloads. argsOut
            // is allocated and filled by the call, so its value on entry is replaced.
            mcr.EvaluateFunction("CompMimoRefDataGen", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArrayinterface to the RefDataGenVersionNumber MATLAB function.
        /// </summary>
        ///
        /// <returns>An MWArray containing first output argument.</returns>
        ///
        public MWArray RefDataGenVersionNumber()
        {
            // The version is returned as an MWArray. Converting it to a .NET value is up to the
            // caller.
            return mcr.EvaluateFunction("RefDataGenVersionNumber", new MWArray[]{ });
        }


        /// <summary>
        /// Provides the standard 0-input MWArray interface to the RefDataGenVersionNumber MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] RefDataGenVersionNumber(int numArgsOut)
        {
            return mcr.EvaluateFunction(numArgsOut, "RefDataGenVersionNumber", new MWArray[]{ });
        }


        /// <summary>
        /// Provides an interface for the RefDataGenVersionNumber function in which the input and output
        /// arguments are specified as an array of MWArrays.
        /// </summary>
        ///
        /// <remarks>
        /// This method will allocate and return by reference the output argument
        /// array.
        /// </remarks>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="argsOut">Array of MWArray output arguments.</param>
        /// <param name="argsIn">Array of MWArray input arguments.</param>
        ///
        public void RefDataGenVersionNumber(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // argsIn should be empty or hold only arguments the function accepts. Extra inputs are
            // passed through unchecked.
            mcr.EvaluateFunction("RefDataGenVersionNumber", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides the standard 0-input, 0-output MWArray interface to the RFGClearCache MATLAB function.
        /// </summary>
        public void RFGClearCache()
        {
            // Zero outputs are requested, so any value the function produces is discarded.
            mcr.EvaluateFunction(0, "RFGClearCache", new MWArray[]{ });
        }


        /// <summary>
        /// Provides the standard 0-input MWArray interface to the RFGClearCache MATLAB function.
        /// </summary>
        ///
        /// <param name="numArgsOut">The number of requested output arguments.</param>
        ///
        /// <returns>An Array of length "numArgsOut" containing all output arguments.</returns>
        ///
        public MWArray[] RFGClearCache(int numArgsOut)
        {
            // With numArgsOut of zero this behaves like the void overload and returns an empty
            // array.
            return mcr.EvaluateFunction(numArgsOut, "RFGClearCache", new MWArray[]{ });
        }


        /// <summary>
        /// Waits for all figures to die.
        /// </summary>
        public void WaitForFiguresToDie()
        {
            // This blocks the calling thread until every figure window opened by the runtime has
            // been closed.
            mcr.WaitForFiguresToDie();
        }

        #endregion Methods

        #region Class Members

        /// <summary>
        /// This is static, so one runtime instance is shared by all RefDataGenerator objects. The
        /// static constructor sets it, and it stays null if initialization failed.
        /// </summary>
        private static MWMCR mcr = null;

        /// <summary>
        /// This holds the initialization failure, if any. It is rethrown by every instance
        /// constructor.
        /// </summary>
        private static Exception ex_ = null;

        /// <summary>
        /// This only records that Dispose ran. No method checks it before calling into the runtime.
        /// </summary>
        private bool disposed = false;

        #endregion Class Members
    }
}
