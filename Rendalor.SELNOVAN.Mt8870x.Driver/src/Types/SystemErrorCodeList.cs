using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;



namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Represents a list of system error codes.
    /// </summary>  
    [Serializable, TypeConverter(typeof(SystemErrorCodeListTypeConverter))]
    public sealed class SystemErrorCodeList
    {
        /// <summary>
        /// Codes are kept in the order they were added. Duplicates and 0 are stored without any
        /// check.
        /// </summary>
        List<int> errorCodes;

        /// <summary>
        /// Contructs a new <see cref="SystemErrorCodeList"/>.
        /// </summary>
        public SystemErrorCodeList()
        {
            // A new list always starts empty, never null, so ErrorCodes is safe to enumerate even
            // when nothing was added.
            this.errorCodes = new List<int>();
        }

        /// <summary>
        /// Specify the error codes.
        /// </summary>        
        public ReadOnlyCollection<int> ErrorCodes
        {
            // Each call makes a new read-only wrapper over the same live list, not a copy. Codes
            // added later through AddErrorCode also show up in wrappers that were handed out
            // earlier.
            get { return new ReadOnlyCollection<int>(this.errorCodes); }
        }

        /// <summary>
        /// This is internal, so only the driver assembly can add codes. Outside callers can only
        /// read them.
        /// </summary>
        internal void AddErrorCode(int errorCode)
        {
            this.errorCodes.Add(errorCode);
        }
    }
}
