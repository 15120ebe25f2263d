namespace Rendalor.SELNOVAN.SRWireless.PacketGen
{
    using MathWorks.MATLAB.NET.Arrays;
    using MathWorks.MATLAB.NET.Utility;
    using System;
    using System.Reflection;

    #region Class PacketGenerator

    /// <summary>
    /// The PacketGenerator class provides a CLS compliant, MWArray interface to the M-functions
    /// contained in the files:
    /// <newpara></newpara>
    /// PacketGen.m
    /// </summary>
    /// <remarks>
    /// @Version 3.1.8
    /// </remarks>
    public class PacketGenerator : IDisposable
    {
        #region Constructors

        /// <summary>
        /// The static constructor instantiates and initializes the MATLAB Compiler Runtime
        /// instance.
        /// </summary>
        static PacketGenerator()
        {
            // Runs once per app domain, before the first use of the type. Whatever it leaves in
            // mcr and ex_ holds for the rest of the process, so a failed start is never retried.
            if (MWMCR.MCRAppInitialized)
            {
                // A throw from a static constructor would surface as TypeInitializationException
                // and leave the type unusable. Catching here lets the instance constructor rethrow
                // the recorded cause instead.
                try
                {
                    // This is the wrapper's own assembly, not the caller's, so the runtime looks
                    // for its files beside this DLL, not beside the host executable.
                    Assembly assembly= Assembly.GetExecutingAssembly();
					
                    // Location is the full path of the DLL file, including its name. Only the
                    // directory part is wanted here.
                    string ctfFilePath= assembly.Location;
					
                    // The platform's directory separator ends the folder part of the path.
                    int lastDelimiter= ctfFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
					
                    // Cuts from the last separator to the end, separator included. For example,
                    // "C:\tools\bin\PacketGen.dll" gives index 12 and leaves "C:\tools\bin", with
                    // no trailing separator.
                    ctfFilePath= ctfFilePath.Remove(lastDelimiter, (ctfFilePath.Length - lastDelimiter));
					
                    // The component name passed here is the one EvaluateFunction resolves function
                    // names against. Every instance of this class shares the one runtime created
                    // here.
                    mcr= new MWMCR("PacketGen", ctfFilePath, true);
                }
                catch (Exception ex)
                {
                    // The runtime's own exception is kept as InnerException, so callers see the
                    // root cause behind the fixed message.
                    ex_= new Exception("MWArray assembly failed to be initialized", ex);
                }
            }
            else
            {
                // When the application-level runtime reports it is not initialized, no runtime
                // instance is created. This exception is recorded so every construction fails the
                // same way.
                ex_= new ApplicationException("MWArray assembly could not be initialized");
            }
        }


        /// <summary>
        /// Constructs a new instance of the PacketGenerator class.
        /// </summary>
        public PacketGenerator()
        {
            // A non-null ex_ means start-up failed and mcr was never assigned. Refusing to
            // construct guarantees that every instance method below runs with a non-null mcr.
            if(ex_ != null)
            {
                // The same exception object is thrown on every construction attempt. Each throw
                // overwrites its stack trace, while the InnerException, where set, is kept.
                throw ex_;
            }
        }
        #endregion Constructors

        #region Destructors

        /// <summary>
        /// Frees the native resources associated with this object
        /// </summary>
        ~PacketGenerator()
        {
            // Runs on the finalizer thread. false tells Dispose(bool) not to touch other managed
            // objects, which may already have been finalized.
            Dispose(false);
        }


        /// <summary>
        /// Frees the native resources associated with this object
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs first, so the finalizer stays registered if it throws and the
            // cleanup gets a second chance.
            Dispose(true);

            // After an explicit Dispose the finalizer would only repeat the same work. Suppressing
            // it also spares the object a trip through the finalization queue.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Marks this object as disposed.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls, and a finalizer run after Dispose, harmless.
            if (!disposed)
            {
                // Only this instance's flag changes. The static runtime in mcr is shared by all
                // instances and outlives any one of them.
                disposed= true;
            }
        }
        #endregion Destructors

        #region Methods

        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray CalculateInterGapSlots()
        {
            // The empty array sends no inputs, so the M-function runs with nargin 0 and uses
            // whatever it does when packetFormat is absent. Only the first output comes back and
            // any others are dropped. This class keeps no reference to the returned MWArray, so
            // releasing it is up to the caller.
            return mcr.EvaluateFunction("CalculateInterGapSlots", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray CalculateInterGapSlots(MWArray packetFormat)
        {
            // packetFormat is the only input this function takes in this class. It is passed
            // unchanged, and the caller keeps ownership of it, since nothing here disposes inputs.
            return mcr.EvaluateFunction("CalculateInterGapSlots", packetFormat);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] CalculateInterGapSlots(int numArgsOut)
        {
            // The result holds exactly numArgsOut entries, with index 0 as the first output.
            // Asking for more outputs than the M-function declares raises an error from the
            // runtime rather than padding the array. A value of 0 returns an empty array.
            return mcr.EvaluateFunction(numArgsOut, "CalculateInterGapSlots", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] CalculateInterGapSlots(int numArgsOut, MWArray packetFormat)
        {
          // Same arity rules as the zero-input form above, with packetFormat added as input 1. The
          // runtime rejects any output count beyond what the M-function declares.
          return mcr.EvaluateFunction(numArgsOut, "CalculateInterGapSlots", packetFormat);
        }


        /// <summary>
        /// Provides an interface for the CalculateInterGapSlots function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void CalculateInterGapSlots(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // nargin equals argsIn.Length, and the order of argsIn is the order the M-function
            // receives. argsOut is passed by ref so the call can assign the result array, so read
            // results from the caller's variable afterwards.
            mcr.EvaluateFunction("CalculateInterGapSlots", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate2lePacketFile()
        {
            // With no inputs, Generate2lePacketFile decides for itself where and under what name
            // to write, if it writes at all. Only the first output is returned.
            return mcr.EvaluateFunction("Generate2lePacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate2lePacketFile(MWArray dir_str)
        {
            // Only dir_str is sent, so the M-function sees nargin 1. Whether the later inputs may
            // be omitted is decided there, not here.
            return mcr.EvaluateFunction("Generate2lePacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate2lePacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Inputs are positional: dir_str must stay first and filename_str second. Swapping the
            // C# parameters without swapping this call would silently exchange the directory and
            // the file name.
            return mcr.EvaluateFunction("Generate2lePacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate2lePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat is input 3 for every Generate*PacketFile function in this class.
            // Passing it requires the two path inputs ahead of it.
            return mcr.EvaluateFunction("Generate2lePacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate2lePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress)
        {
            // The address goes in as input 4. Its parameter name differs between functions in this
            // class (Btaddress, address, btAddress), but only the position reaches the M-function.
            return mcr.EvaluateFunction("Generate2lePacketFile", dir_str, filename_str, packetFormat, Btaddress);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate2lePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress, MWArray version)
        {
            // version is input 5. There is no overload that sends version without all four inputs
            // before it, because positions cannot be skipped.
            return mcr.EvaluateFunction("Generate2lePacketFile", dir_str, filename_str, packetFormat, Btaddress, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate2lePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress, MWArray version, MWArray progressUpdater)
        {
            // progressUpdater is input 6 and travels as an MWArray like the rest. What it must
            // hold to be usable as a callback is decided by the M-function, not checked here.
            return mcr.EvaluateFunction("Generate2lePacketFile", dir_str, filename_str, packetFormat, Btaddress, version, 
                                        progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate2lePacketFile(int numArgsOut)
        {
            // Zero inputs and numArgsOut outputs. A count above the function's declared outputs
            // fails at call time, not at compile time.
            return mcr.EvaluateFunction(numArgsOut, "Generate2lePacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate2lePacketFile(int numArgsOut, MWArray dir_str)
        {
          // Returns numArgsOut outputs for a call with dir_str alone, with index 0 matching what
          // the single-output overload returns.
          return mcr.EvaluateFunction(numArgsOut, "Generate2lePacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate2lePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // The argument order dir_str then filename_str must match the M-function's signature.
          // The output count works as in the overloads above.
          return mcr.EvaluateFunction(numArgsOut, "Generate2lePacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate2lePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat)
        {
          // Three positional inputs, with packetFormat third. The returned array belongs to the
          // caller, as this class stores none of it.
          return mcr.EvaluateFunction(numArgsOut, "Generate2lePacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate2lePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress)
        {
          // Four inputs, ending in Btaddress. Returned entries are in the M-function's declared
          // output order.
          return mcr.EvaluateFunction(numArgsOut, "Generate2lePacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate2lePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress, MWArray version)
        {
          // Five inputs, ending in version. The runtime checks numArgsOut against the function's
          // declared output count.
          return mcr.EvaluateFunction(numArgsOut, "Generate2lePacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate2lePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress, MWArray version, MWArray 
                                               progressUpdater)
        {
          // The full six-input form. This overload and the single-output six-input one differ only
          // in how many outputs are requested.
          return mcr.EvaluateFunction(numArgsOut, "Generate2lePacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the Generate2lePacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void Generate2lePacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The caller builds argsIn, so any input count the M-function accepts can be sent,
            // including counts no typed overload covers. argsOut may be reassigned through the
            // ref.
            mcr.EvaluateFunction("Generate2lePacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate80p80MimoPacketFile()
        {
            // Generate80p80MimoPacketFile runs with nargin 0. Any file location and settings then
            // come from the M-function alone.
            return mcr.EvaluateFunction("Generate80p80MimoPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate80p80MimoPacketFile(MWArray dir_str)
        {
            // dir_str is input 1. Everything after it is left to the M-function's handling of
            // fewer inputs.
            return mcr.EvaluateFunction("Generate80p80MimoPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate80p80MimoPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // The string passed as the function name must match the exported M-function name
            // exactly. MATLAB name lookup is case-sensitive, so a rename on either side breaks
            // only at run time.
            return mcr.EvaluateFunction("Generate80p80MimoPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate80p80MimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat is input 3, after the directory and file name.
            return mcr.EvaluateFunction("Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate80p80MimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                   address)
        {
            // This function's fourth parameter is named address rather than Btaddress. Position 4
            // is all the M-function sees.
            return mcr.EvaluateFunction("Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate80p80MimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                   address, MWArray version)
        {
            // Five positional inputs. version cannot be sent without the address ahead of it.
            return mcr.EvaluateFunction("Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray Generate80p80MimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                   address, MWArray version, MWArray progressUpdater)
        {
            // All six inputs, with progressUpdater last. Only the first output is returned.
            return mcr.EvaluateFunction("Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version, progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate80p80MimoPacketFile(int numArgsOut)
        {
            // numArgsOut outputs from a zero-input call. 0 yields an empty array, and a value
            // above the declared output count makes the runtime raise an error.
            return mcr.EvaluateFunction(numArgsOut, "Generate80p80MimoPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate80p80MimoPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input and numArgsOut outputs. Index 0 is the same value the one-input
          // single-output overload returns.
          return mcr.EvaluateFunction(numArgsOut, "Generate80p80MimoPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate80p80MimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs in signature order. The output array length equals numArgsOut when the call
          // succeeds.
          return mcr.EvaluateFunction(numArgsOut, "Generate80p80MimoPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate80p80MimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                     packetFormat)
        {
          // Three inputs, with packetFormat third. None of the returned MWArrays are kept or
          // released by this class.
          return mcr.EvaluateFunction(numArgsOut, "Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate80p80MimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                     packetFormat, MWArray address)
        {
          // Four inputs ending in address, with outputs in declared order.
          return mcr.EvaluateFunction(numArgsOut, "Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat, 
                                      address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate80p80MimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                     packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version. An output count above the declared number is rejected
          // by the runtime.
          return mcr.EvaluateFunction(numArgsOut, "Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] Generate80p80MimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                     packetFormat, MWArray address, MWArray version, MWArray 
                                                     progressUpdater)
        {
          // Six inputs and numArgsOut outputs. This is the widest typed form for this function.
          return mcr.EvaluateFunction(numArgsOut, "Generate80p80MimoPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the Generate80p80MimoPacketFile function in which the input
        /// and output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void Generate80p80MimoPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // argsIn order is the M-function's input order, and its length sets nargin. Results
            // arrive through the ref argsOut.
            mcr.EvaluateFunction("Generate80p80MimoPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlePacketFile()
        {
            // GenerateBlePacketFile with no inputs. Only the first output is kept, and the caller
            // owns the returned MWArray.
            return mcr.EvaluateFunction("GenerateBlePacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlePacketFile(MWArray dir_str)
        {
            // Sends dir_str alone, so the M-function sees nargin 1.
            return mcr.EvaluateFunction("GenerateBlePacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlePacketFile(MWArray dir_str, MWArray filename_str)
        {
            // dir_str first, then filename_str. The positions are fixed by the M-function's
            // signature, not by the C# parameter names.
            return mcr.EvaluateFunction("GenerateBlePacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat is passed third and unchanged. Nothing here checks that it is a valid
            // format value, so any check happens in the M-function.
            return mcr.EvaluateFunction("GenerateBlePacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress)
        {
            // Btaddress is input 4. No format check happens on the C# side.
            return mcr.EvaluateFunction("GenerateBlePacketFile", dir_str, filename_str, packetFormat, Btaddress);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress, MWArray version)
        {
            // version is input 5, after the address.
            return mcr.EvaluateFunction("GenerateBlePacketFile", dir_str, filename_str, packetFormat, Btaddress, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlePacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress, MWArray version, MWArray progressUpdater)
        {
            // Six inputs, ending in progressUpdater. The first output is returned and the rest are
            // dropped.
            return mcr.EvaluateFunction("GenerateBlePacketFile", dir_str, filename_str, packetFormat, Btaddress, version, 
                                        progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlePacketFile(int numArgsOut)
        {
            // Zero inputs and numArgsOut outputs. The runtime enforces the declared output count.
            return mcr.EvaluateFunction(numArgsOut, "GenerateBlePacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlePacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input, with the output array sized by numArgsOut.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlePacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs in signature order. Index 0 holds the first declared output.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlePacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat)
        {
          // Three inputs, packetFormat third. The returned arrays are the caller's to release.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlePacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress)
        {
          // Four inputs, with Btaddress last.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlePacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress, MWArray version)
        {
          // Five inputs, ending in version. numArgsOut above the declared output count fails at
          // run time.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlePacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlePacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress, MWArray version, MWArray 
                                               progressUpdater)
        {
          // All six inputs with a caller-chosen output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlePacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateBlePacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateBlePacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // argsIn is sent as-is, so its length is nargin and its order is the input order.
            // argsOut is assigned through the ref.
            mcr.EvaluateFunction("GenerateBlePacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlrPacketFile()
        {
            // GenerateBlrPacketFile with nargin 0. Only the first output is returned.
            return mcr.EvaluateFunction("GenerateBlrPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlrPacketFile(MWArray dir_str)
        {
            // Only dir_str is passed. Later inputs are absent rather than set to some value.
            return mcr.EvaluateFunction("GenerateBlrPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlrPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Directory first, file name second, as positional inputs 1 and 2.
            return mcr.EvaluateFunction("GenerateBlrPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlrPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat is input 3. Its allowed values are decided by the M-function.
            return mcr.EvaluateFunction("GenerateBlrPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlrPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress)
        {
            // Btaddress goes in position 4. The name is only a C# label.
            return mcr.EvaluateFunction("GenerateBlrPacketFile", dir_str, filename_str, packetFormat, Btaddress);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlrPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress, MWArray version)
        {
            // version is input 5, and position 4 must be filled to send it.
            return mcr.EvaluateFunction("GenerateBlrPacketFile", dir_str, filename_str, packetFormat, Btaddress, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBlrPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             Btaddress, MWArray version, MWArray progressUpdater)
        {
            // The six-input form ending in progressUpdater. The single output is not kept by this
            // class.
            return mcr.EvaluateFunction("GenerateBlrPacketFile", dir_str, filename_str, packetFormat, Btaddress, version, 
                                        progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlrPacketFile(int numArgsOut)
        {
            // numArgsOut outputs with no inputs. 0 returns an empty array.
            return mcr.EvaluateFunction(numArgsOut, "GenerateBlrPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlrPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input, with the result length set by numArgsOut.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlrPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlrPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two positional inputs. Output order follows the M-function's declaration.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlrPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlrPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlrPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlrPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress)
        {
          // Four inputs ending in Btaddress. The runtime raises an error for an output count above
          // the declared one.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlrPacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlrPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress, MWArray version)
        {
          // Five inputs ending in version.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlrPacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBlrPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray Btaddress, MWArray version, MWArray 
                                               progressUpdater)
        {
          // Six inputs and numArgsOut outputs, the fullest typed call for this function.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBlrPacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateBlrPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateBlrPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The caller controls both input count and order through argsIn. argsOut is passed by
            // ref so it can be assigned.
            mcr.EvaluateFunction("GenerateBlrPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBPacketFile()
        {
            // GenerateBPacketFile with no inputs. Only the first output is returned.
            return mcr.EvaluateFunction("GenerateBPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBPacketFile(MWArray dir_str)
        {
            // dir_str alone, nargin 1.
            return mcr.EvaluateFunction("GenerateBPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // The function name is looked up by exact, case-sensitive match in the component
            // loaded at start-up. "GenerateBPacketFile" and "GenerateBTPacketFile" are separate
            // functions despite the similar names.
            return mcr.EvaluateFunction("GenerateBPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat in position 3.
            return mcr.EvaluateFunction("GenerateBPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                           address)
        {
            // This function's fourth input is named address, but only its position matters.
            return mcr.EvaluateFunction("GenerateBPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                           address, MWArray version)
        {
            // Five inputs. version follows the address.
            return mcr.EvaluateFunction("GenerateBPacketFile", dir_str, filename_str, packetFormat, address, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                           address, MWArray version, MWArray progressUpdater)
        {
            // Six inputs with progressUpdater last. Only the first output returns.
            return mcr.EvaluateFunction("GenerateBPacketFile", dir_str, filename_str, packetFormat, address, version, 
                                        progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBPacketFile(int numArgsOut)
        {
            // No inputs, numArgsOut outputs. An output count above the declared one is rejected.
            return mcr.EvaluateFunction(numArgsOut, "GenerateBPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input. Index 0 of the result is the first declared output.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs in signature order.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                             packetFormat)
        {
          // Three inputs ending in packetFormat. The returned MWArrays are left to the caller.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                             packetFormat, MWArray address)
        {
          // Four inputs, with the address fourth.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                             packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBPacketFile", dir_str, filename_str, packetFormat, address, 
                                      version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                             packetFormat, MWArray address, MWArray version, MWArray 
                                             progressUpdater)
        {
          // All six inputs with a chosen output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBPacketFile", dir_str, filename_str, packetFormat, address, 
                                      version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateBPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateBPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // argsIn gives nargin and input order directly. Results come back through the ref
            // argsOut.
            mcr.EvaluateFunction("GenerateBPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBTPacketFile()
        {
            // GenerateBTPacketFile at nargin 0. Only the first output is kept.
            return mcr.EvaluateFunction("GenerateBTPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBTPacketFile(MWArray dir_str)
        {
            // dir_str alone, with later inputs absent.
            return mcr.EvaluateFunction("GenerateBTPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBTPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Inputs 1 and 2 are the directory and the file name, in that order.
            return mcr.EvaluateFunction("GenerateBTPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBTPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat goes third, unchanged.
            return mcr.EvaluateFunction("GenerateBTPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBTPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                            Btaddress)
        {
            // Btaddress is in position 4.
            return mcr.EvaluateFunction("GenerateBTPacketFile", dir_str, filename_str, packetFormat, Btaddress);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBTPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                            Btaddress, MWArray version)
        {
            // version is in position 5, so the address must be supplied too.
            return mcr.EvaluateFunction("GenerateBTPacketFile", dir_str, filename_str, packetFormat, Btaddress, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateBTPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                            Btaddress, MWArray version, MWArray progressUpdater)
        {
            // The full six-input single-output form.
            return mcr.EvaluateFunction("GenerateBTPacketFile", dir_str, filename_str, packetFormat, Btaddress, version, 
                                        progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBTPacketFile(int numArgsOut)
        {
            // No inputs and numArgsOut outputs. 0 gives an empty array.
            return mcr.EvaluateFunction(numArgsOut, "GenerateBTPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBTPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input, with the result length equal to numArgsOut.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBTPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBTPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs, with outputs in declared order.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBTPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBTPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                              packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBTPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBTPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                              packetFormat, MWArray Btaddress)
        {
          // Four inputs ending in Btaddress. Too many requested outputs make the runtime raise an
          // error.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBTPacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBTPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                              packetFormat, MWArray Btaddress, MWArray version)
        {
          // Five inputs ending in version.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBTPacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="Btaddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateBTPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                              packetFormat, MWArray Btaddress, MWArray version, MWArray 
                                              progressUpdater)
        {
          // Six inputs with a caller-chosen output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateBTPacketFile", dir_str, filename_str, packetFormat, 
                                      Btaddress, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateBTPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateBTPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The raw form. argsIn order and length are passed through, and argsOut is assigned
            // via ref.
            mcr.EvaluateFunction("GenerateBTPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateEDRPacketFile()
        {
            // GenerateEDRPacketFile with no inputs. The first output only.
            return mcr.EvaluateFunction("GenerateEDRPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateEDRPacketFile(MWArray dir_str)
        {
            // Only dir_str is sent to the M-function.
            return mcr.EvaluateFunction("GenerateEDRPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateEDRPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Directory and file name as positions 1 and 2.
            return mcr.EvaluateFunction("GenerateEDRPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateEDRPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat as input 3.
            return mcr.EvaluateFunction("GenerateEDRPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="btAddress">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateEDRPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             btAddress)
        {
            // This function's fourth parameter is btAddress, spelled differently from Btaddress
            // elsewhere. The call is positional, so the spelling has no effect.
            return mcr.EvaluateFunction("GenerateEDRPacketFile", dir_str, filename_str, packetFormat, btAddress);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="btAddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateEDRPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             btAddress, MWArray version)
        {
            // Five inputs, with version fifth.
            return mcr.EvaluateFunction("GenerateEDRPacketFile", dir_str, filename_str, packetFormat, btAddress, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="btAddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateEDRPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                             btAddress, MWArray version, MWArray progressUpdater)
        {
            // Six inputs ending in progressUpdater. The single returned output is owned by the
            // caller.
            return mcr.EvaluateFunction("GenerateEDRPacketFile", dir_str, filename_str, packetFormat, btAddress, version, 
                                        progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateEDRPacketFile(int numArgsOut)
        {
            // numArgsOut outputs and no inputs. The runtime enforces the declared output count.
            return mcr.EvaluateFunction(numArgsOut, "GenerateEDRPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateEDRPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input with numArgsOut outputs.
          return mcr.EvaluateFunction(numArgsOut, "GenerateEDRPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateEDRPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs, positional.
          return mcr.EvaluateFunction(numArgsOut, "GenerateEDRPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateEDRPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateEDRPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="btAddress">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateEDRPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray btAddress)
        {
          // Four inputs ending in btAddress.
          return mcr.EvaluateFunction(numArgsOut, "GenerateEDRPacketFile", dir_str, filename_str, packetFormat, 
                                      btAddress);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="btAddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateEDRPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray btAddress, MWArray version)
        {
          // Five inputs ending in version. Index 0 of the result is the first declared output.
          return mcr.EvaluateFunction(numArgsOut, "GenerateEDRPacketFile", dir_str, filename_str, packetFormat, 
                                      btAddress, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="btAddress">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateEDRPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                               packetFormat, MWArray btAddress, MWArray version, MWArray 
                                               progressUpdater)
        {
          // All six inputs with a chosen output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateEDRPacketFile", dir_str, filename_str, packetFormat, 
                                      btAddress, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateEDRPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateEDRPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // argsIn is sent unchanged. argsOut is passed by ref so the result array can be
            // assigned.
            mcr.EvaluateFunction("GenerateEDRPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateMimoPacketFile()
        {
            // GenerateMimoPacketFile with nargin 0. Only the first output.
            return mcr.EvaluateFunction("GenerateMimoPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateMimoPacketFile(MWArray dir_str)
        {
            // dir_str alone.
            return mcr.EvaluateFunction("GenerateMimoPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateMimoPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // The name must differ from "Generate80p80MimoPacketFile", and it does: the two are
            // separate functions with the same input layout.
            return mcr.EvaluateFunction("GenerateMimoPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateMimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat in position 3.
            return mcr.EvaluateFunction("GenerateMimoPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateMimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                              address)
        {
            // The address is in position 4 under the name address.
            return mcr.EvaluateFunction("GenerateMimoPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateMimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                              address, MWArray version)
        {
            // Five inputs. version is fifth.
            return mcr.EvaluateFunction("GenerateMimoPacketFile", dir_str, filename_str, packetFormat, address, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateMimoPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                              address, MWArray version, MWArray progressUpdater)
        {
            // Six inputs with progressUpdater last. The first output is returned.
            return mcr.EvaluateFunction("GenerateMimoPacketFile", dir_str, filename_str, packetFormat, address, version, 
                                        progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateMimoPacketFile(int numArgsOut)
        {
            // No inputs, numArgsOut outputs. 0 yields an empty array.
            return mcr.EvaluateFunction(numArgsOut, "GenerateMimoPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateMimoPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input, with the result sized by numArgsOut.
          return mcr.EvaluateFunction(numArgsOut, "GenerateMimoPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateMimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs in signature order.
          return mcr.EvaluateFunction(numArgsOut, "GenerateMimoPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateMimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateMimoPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateMimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                packetFormat, MWArray address)
        {
          // Four inputs ending in address. An output count above the declared one is an error from
          // the runtime.
          return mcr.EvaluateFunction(numArgsOut, "GenerateMimoPacketFile", dir_str, filename_str, packetFormat, 
                                      address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateMimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version.
          return mcr.EvaluateFunction(numArgsOut, "GenerateMimoPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateMimoPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                packetFormat, MWArray address, MWArray version, MWArray 
                                                progressUpdater)
        {
          // All six inputs, numArgsOut outputs.
          return mcr.EvaluateFunction(numArgsOut, "GenerateMimoPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateMimoPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateMimoPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The raw form, with nargin taken from argsIn.Length and results delivered through the
            // ref argsOut.
            mcr.EvaluateFunction("GenerateMimoPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAcPacketFile()
        {
            // GenerateSisoAcPacketFile with no inputs. Only the first output is returned.
            return mcr.EvaluateFunction("GenerateSisoAcPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAcPacketFile(MWArray dir_str)
        {
            // Only dir_str reaches the M-function.
            return mcr.EvaluateFunction("GenerateSisoAcPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAcPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Directory first, file name second.
            return mcr.EvaluateFunction("GenerateSisoAcPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAcPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat goes third.
            return mcr.EvaluateFunction("GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAcPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                address)
        {
            // The address goes fourth.
            return mcr.EvaluateFunction("GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAcPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                address, MWArray version)
        {
            // Five inputs, with version in position 5.
            return mcr.EvaluateFunction("GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAcPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                address, MWArray version, MWArray progressUpdater)
        {
            // Six inputs ending in progressUpdater. This class does not keep the returned MWArray.
            return mcr.EvaluateFunction("GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version, progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAcPacketFile(int numArgsOut)
        {
            // numArgsOut outputs from a zero-input call.
            return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAcPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAcPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input. Index 0 matches the single-output one-input result.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAcPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAcPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs, in order.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAcPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAcPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAcPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat, MWArray address)
        {
          // Four inputs ending in address.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat, 
                                      address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAcPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version. The declared output count caps numArgsOut.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAcPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat, MWArray address, MWArray version, MWArray 
                                                  progressUpdater)
        {
          // Six inputs, with a chosen output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAcPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateSisoAcPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateSisoAcPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // argsIn length and order go straight through. argsOut is assigned by ref.
            mcr.EvaluateFunction("GenerateSisoAcPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAgnPacketFile()
        {
            // GenerateSisoAgnPacketFile at nargin 0. The first output only.
            return mcr.EvaluateFunction("GenerateSisoAgnPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAgnPacketFile(MWArray dir_str)
        {
            // dir_str alone.
            return mcr.EvaluateFunction("GenerateSisoAgnPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAgnPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Inputs 1 and 2 are the directory and the file name.
            return mcr.EvaluateFunction("GenerateSisoAgnPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAgnPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat is input 3.
            return mcr.EvaluateFunction("GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAgnPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                 address)
        {
            // The address is input 4.
            return mcr.EvaluateFunction("GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAgnPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                 address, MWArray version)
        {
            // Five inputs, version last.
            return mcr.EvaluateFunction("GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAgnPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                 address, MWArray version, MWArray progressUpdater)
        {
            // Six inputs, with progressUpdater last. Only the first output is returned.
            return mcr.EvaluateFunction("GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version, progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAgnPacketFile(int numArgsOut)
        {
            // No inputs and numArgsOut outputs.
            return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAgnPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAgnPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input with numArgsOut outputs.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAgnPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAgnPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs, positional.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAgnPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAgnPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                   packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAgnPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                   packetFormat, MWArray address)
        {
          // Four inputs ending in address.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat, 
                                      address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAgnPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                   packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version. Too large a numArgsOut raises an error from the
          // runtime.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAgnPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                   packetFormat, MWArray address, MWArray version, MWArray 
                                                   progressUpdater)
        {
          // All six inputs with a caller-chosen output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAgnPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateSisoAgnPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateSisoAgnPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The raw form: argsIn as sent, argsOut assigned through the ref.
            mcr.EvaluateFunction("GenerateSisoAgnPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAx_Qam1024_PacketFile()
        {
            // "GenerateSisoAx_Qam1024_PacketFile" includes the underscores and must match the
            // exported name character for character. With no inputs, only the first output is
            // returned.
            return mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAx_Qam1024_PacketFile(MWArray dir_str)
        {
            // dir_str only.
            return mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAx_Qam1024_PacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Directory and file name in positions 1 and 2.
            return mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAx_Qam1024_PacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat third.
            return mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAx_Qam1024_PacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, 
                                                         MWArray address)
        {
            // The address is fourth.
            return mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, packetFormat, 
                                        address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAx_Qam1024_PacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, 
                                                         MWArray address, MWArray version)
        {
            // Five inputs, version fifth.
            return mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, packetFormat, 
                                        address, version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAx_Qam1024_PacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, 
                                                         MWArray address, MWArray version, MWArray progressUpdater)
        {
            // Six inputs ending in progressUpdater. The first output is returned.
            return mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, packetFormat, 
                                        address, version, progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAx_Qam1024_PacketFile(int numArgsOut)
        {
            // numArgsOut outputs, no inputs. 0 gives an empty array.
            return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAx_Qam1024_PacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAx_Qam1024_PacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input, with the result length equal to numArgsOut.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAx_Qam1024_PacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAx_Qam1024_PacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs in signature order.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAx_Qam1024_PacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, 
                                                           MWArray packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, 
                                      packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAx_Qam1024_PacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, 
                                                           MWArray packetFormat, MWArray address)
        {
          // Four inputs ending in address.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, 
                                      packetFormat, address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAx_Qam1024_PacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, 
                                                           MWArray packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version. The runtime enforces the declared output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, 
                                      packetFormat, address, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAx_Qam1024_PacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, 
                                                           MWArray packetFormat, MWArray address, MWArray version, 
                                                           MWArray progressUpdater)
        {
          // Six inputs with a chosen output count.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAx_Qam1024_PacketFile", dir_str, filename_str, 
                                      packetFormat, address, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateSisoAx_Qam1024_PacketFile function in which the
        /// input and output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateSisoAx_Qam1024_PacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The raw form for the same exported name. argsIn order sets the input order.
            mcr.EvaluateFunction("GenerateSisoAx_Qam1024_PacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAxPacketFile()
        {
            // GenerateSisoAxPacketFile is a separate function from the _Qam1024_ one above,
            // selected only by this name string. With no inputs, the first output is returned.
            return mcr.EvaluateFunction("GenerateSisoAxPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAxPacketFile(MWArray dir_str)
        {
            // dir_str alone.
            return mcr.EvaluateFunction("GenerateSisoAxPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAxPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Directory first, then file name.
            return mcr.EvaluateFunction("GenerateSisoAxPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAxPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat in position 3.
            return mcr.EvaluateFunction("GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAxPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                address)
        {
            // The address in position 4.
            return mcr.EvaluateFunction("GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAxPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                address, MWArray version)
        {
            // Five inputs, with version fifth.
            return mcr.EvaluateFunction("GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoAxPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                                address, MWArray version, MWArray progressUpdater)
        {
            // Six inputs with progressUpdater last.
            return mcr.EvaluateFunction("GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version, progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAxPacketFile(int numArgsOut)
        {
            // No inputs, numArgsOut outputs.
            return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAxPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAxPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input. Index 0 is the first declared output.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAxPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAxPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs, positional.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAxPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAxPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAxPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat, MWArray address)
        {
          // Four inputs ending in address.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat, 
                                      address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAxPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoAxPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                  packetFormat, MWArray address, MWArray version, MWArray 
                                                  progressUpdater)
        {
          // All six inputs with a chosen output count. Outputs beyond the declared count are
          // rejected.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoAxPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateSisoAxPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateSisoAxPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The raw form: nargin comes from argsIn.Length and results arrive via the ref
            // argsOut.
            mcr.EvaluateFunction("GenerateSisoAxPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoPPacketFile()
        {
            // GenerateSisoPPacketFile with nargin 0. Only the first output.
            return mcr.EvaluateFunction("GenerateSisoPPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides a single output, 1-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoPPacketFile(MWArray dir_str)
        {
            // Only dir_str is passed.
            return mcr.EvaluateFunction("GenerateSisoPPacketFile", dir_str);
        }


        /// <summary>
        /// Provides a single output, 2-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoPPacketFile(MWArray dir_str, MWArray filename_str)
        {
            // Directory and file name as inputs 1 and 2.
            return mcr.EvaluateFunction("GenerateSisoPPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides a single output, 3-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoPPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat)
        {
            // packetFormat is input 3.
            return mcr.EvaluateFunction("GenerateSisoPPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides a single output, 4-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoPPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                               address)
        {
            // The address is input 4.
            return mcr.EvaluateFunction("GenerateSisoPPacketFile", dir_str, filename_str, packetFormat, address);
        }


        /// <summary>
        /// Provides a single output, 5-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoPPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                               address, MWArray version)
        {
            // Five inputs, with version in position 5.
            return mcr.EvaluateFunction("GenerateSisoPPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version);
        }


        /// <summary>
        /// Provides a single output, 6-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray GenerateSisoPPacketFile(MWArray dir_str, MWArray filename_str, MWArray packetFormat, MWArray 
                                               address, MWArray version, MWArray progressUpdater)
        {
            // Six inputs with progressUpdater last. The returned MWArray is the caller's to
            // release.
            return mcr.EvaluateFunction("GenerateSisoPPacketFile", dir_str, filename_str, packetFormat, address, 
                                        version, progressUpdater);
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoPPacketFile(int numArgsOut)
        {
            // numArgsOut outputs from a zero-input call.
            return mcr.EvaluateFunction(numArgsOut, "GenerateSisoPPacketFile", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 1-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoPPacketFile(int numArgsOut, MWArray dir_str)
        {
          // One input with numArgsOut outputs.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoPPacketFile", dir_str);
        }


        /// <summary>
        /// Provides the standard 2-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoPPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str)
        {
          // Two inputs in order.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoPPacketFile", dir_str, filename_str);
        }


        /// <summary>
        /// Provides the standard 3-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoPPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                 packetFormat)
        {
          // Three inputs ending in packetFormat.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoPPacketFile", dir_str, filename_str, packetFormat);
        }


        /// <summary>
        /// Provides the standard 4-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoPPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                 packetFormat, MWArray address)
        {
          // Four inputs ending in address.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoPPacketFile", dir_str, filename_str, packetFormat, 
                                      address);
        }


        /// <summary>
        /// Provides the standard 5-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoPPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                 packetFormat, MWArray address, MWArray version)
        {
          // Five inputs ending in version.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoPPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version);
        }


        /// <summary>
        /// Provides the standard 6-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name="dir_str">An input argument.</param>
        /// <param name="filename_str">An input argument.</param>
        /// <param name="packetFormat">An input argument.</param>
        /// <param name="address">An input argument.</param>
        /// <param name="version">An input argument.</param>
        /// <param name="progressUpdater">An input argument.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] GenerateSisoPPacketFile(int numArgsOut, MWArray dir_str, MWArray filename_str, MWArray 
                                                 packetFormat, MWArray address, MWArray version, MWArray 
                                                 progressUpdater)
        {
          // Six inputs, numArgsOut outputs.
          return mcr.EvaluateFunction(numArgsOut, "GenerateSisoPPacketFile", dir_str, filename_str, packetFormat, 
                                      address, version, progressUpdater);
        }


        /// <summary>
        /// Provides an interface for the GenerateSisoPPacketFile function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void GenerateSisoPPacketFile(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // The raw form, with argsIn passed through and argsOut assigned by ref.
            mcr.EvaluateFunction("GenerateSisoPPacketFile", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a single output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        /// <returns>An MWArray containing the first output argument.</returns>
        ///
        public MWArray PacketGenVersionNumber()
        {
            // Takes no inputs in any typed overload here. The first output is returned as an
            // MWArray, and its MATLAB type is whatever the M-function produces.
            return mcr.EvaluateFunction("PacketGenVersionNumber", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] PacketGenVersionNumber(int numArgsOut)
        {
            // Same call with a chosen output count. Requesting more outputs than the function
            // declares is an error.
            return mcr.EvaluateFunction(numArgsOut, "PacketGenVersionNumber", new MWArray[]{});
        }


        /// <summary>
        /// Provides an interface for the PacketGenVersionNumber function in which the input and
        /// output arguments are specified as an array of MWArrays.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <param name= "argsOut">Array of MWArray output arguments.</param>
        /// <param name= "argsIn">Array of MWArray input arguments.</param>
        ///
        public void PacketGenVersionNumber(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            // Any argsIn is passed on even though the typed overloads send none. Whether extra
            // inputs are accepted is decided by the M-function.
            mcr.EvaluateFunction("PacketGenVersionNumber", numArgsOut, ref argsOut, argsIn);
        }


        /// <summary>
        /// Provides a void output, 0-input MWArray interface to the PacketGen M-function.
        /// </summary>
        ///
        public void PGClearCache()
        {
            // Requests zero outputs, so nothing is returned and the call runs only for its effect
            // inside the shared runtime. That effect reaches every PacketGenerator, since they all
            // use the one mcr.
            mcr.EvaluateFunction(0, "PGClearCache", new MWArray[]{});
        }


        /// <summary>
        /// Provides the standard 0-input MATLAB function-call interface to the PacketGen M-function.
        /// </summary>
        /// <param name="numArgsOut">The number of output arguments to return.</param>
        /// <returns>An Array of length "numArgsOut" containing the output arguments.</returns>
        ///
        public MWArray[] PGClearCache(int numArgsOut)
        {
            // Same call with numArgsOut outputs. 0 matches the void overload and returns an empty
            // array.
            return mcr.EvaluateFunction(numArgsOut, "PGClearCache", new MWArray[]{});
        }


        /// <summary>
        /// This method will cause a MATLAB figure window to behave as a modal dialog box.
        /// The method will not return until all the figure windows associated with this
        /// component have been closed.
        /// </summary>
        ///
        public void WaitForFiguresToDie()
        {
            // Blocks the calling thread until every figure window opened by this component is
            // closed. If none are open, it is expected to return at once.
            mcr.WaitForFiguresToDie();
        }

        #endregion Methods

        #region Class Members

        /// <summary>
        /// Static, so every PacketGenerator uses this one runtime. It stays null only when start-up
        /// failed, and that case is rejected by the instance constructor. This class adds no
        /// locking around calls to it.
        /// </summary>
        private static MWMCR mcr= null;

        /// <summary>
        /// Set once by the static constructor on failure and rethrown by every later construction
        /// attempt.
        /// </summary>
        private static Exception ex_= null;

        /// <summary>
        /// Per instance. Only Dispose(bool) reads or writes it.
        /// </summary>
        private bool disposed= false;
        #endregion Class Members
    }
    #endregion Classes
}
