using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MathWorks.MATLAB.NET.Arrays;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Represents an error that was raised by MATLAB during execution of a MATLAB function
    /// </summary>
    public class MatlabError
    {
        /// <summary>
        /// Value that is used to indicate that an error originated form within a MATLAB function
        /// </summary>
        private const int MatlabExceptionCode = 999;

        /// <summary>
        /// Numeric top-level error code
        /// </summary>
        private int code;

        /// <summary>
        /// Top-level error identifier
        /// </summary>
        private string identifier;

        /// <summary>
        /// Top-level error message
        /// </summary>
        private string message;

        /// <summary>
        /// Contains call stack information if the error originated from within a MATLAB function or null
        /// </summary>
        private ReadOnlyCollection<MatlabCallStackInfo> callStack;

        /// <summary>
        /// Contains list of stack information on which callStack is based
        /// </summary>
        private List<MatlabCallStackInfo> callStackInfo;

        /// <summary>
        /// Initializes a new instance of the MatlabError class
        /// </summary>
        public MatlabError()
        {
            // Defaults give an error with code 0, empty texts and an empty stack, so no property
            // ever returns null.
            this.code = 0;
            this.identifier = string.Empty;
            this.message = string.Empty;
            this.callStackInfo = new List<MatlabCallStackInfo>();
            // The read-only view wraps callStackInfo rather than copying it, so items added later
            // by the struct constructor show through CallStack without rebuilding this wrapper.
            this.callStack = new ReadOnlyCollection<MatlabCallStackInfo>(this.callStackInfo);
        }

        /// <summary>
        /// Initializes a new instance of the MatlabError class
        /// </summary>
        /// <param name="errorStruct">Error object returned from a MATLAB method</param>
        public MatlabError(MWStructArray errorStruct) : this()
        {
            // The struct must hold code, identifier and message fields; a missing field or a field
            // of another array type makes these casts throw before the struct is disposed.
            this.code = ((MWNumericArray)errorStruct["code", 1]).ToScalarInteger();
            this.identifier = ((MWCharArray)errorStruct["identifier", 1]).ToString();
            this.message = ((MWCharArray)errorStruct["message", 1]).ToString();

            // populate call stack only for exception generated from MATLAB function
            if (this.code == MatlabError.MatlabExceptionCode)
            {
                // Only errors with code 999 are expected to carry a callStack field; for any other
                // code the stack stays empty rather than null.
                MWStructArray stack = (MWStructArray)errorStruct["callStack", 1];
                int length = stack.NumberOfElements;
                // MATLAB struct arrays are indexed from 1, so the loop runs from 1 to length
                // inclusive; starting at 0 would throw. An empty stack adds nothing and leaves
                // CallStack empty.
                for (int i = 1; i <= length; i++)
                {
                    // Only the file name is kept, so a full path like a\b\f.m is stored as f.m.
                    string fileName = Path.GetFileName(((MWCharArray)stack["file", i]).ToString());
                    string functionName = ((MWCharArray)stack["name", i]).ToString();
                    int line = ((MWNumericArray)stack["line", i]).ToScalarInteger();

                    MatlabCallStackInfo callStackInfoItem = new MatlabCallStackInfo(fileName, functionName, line);
                    this.callStackInfo.Add(callStackInfoItem);
                }
            }

            // free unmanaged resources (see errorhandling_in_dotnet.html in C:\Program Files\MATLAB\R2009b\help\pdf_doc\compiler_sdk\)
            ((MWArray)errorStruct).Dispose();
        }

        /// <summary>
        /// Gets the numeric error code of the MatlabError
        /// </summary>
        public int Code
        {
            get { return this.code; }
        }

        /// <summary>
        /// Gets the error identifier of the MatlabError
        /// </summary>
        public string Identifier
        {
            get { return this.identifier; }
        }

        /// <summary>
        /// Gets the message of the MatlabError
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// Gets a collection of MatlabCallStackInfo objects that identify where the MATLAB error originated in the function stack or an empty object if the error did not arise from within a MATLAB function
        /// </summary>
        public ReadOnlyCollection<MatlabCallStackInfo> CallStack
        {
            get { return this.callStack; }
        }
    }
}
