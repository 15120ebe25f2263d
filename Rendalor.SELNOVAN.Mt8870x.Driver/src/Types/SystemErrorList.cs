using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Represents a list of <see cref="SystemError"/>.
    /// </summary>
    [Serializable, TypeConverter(typeof(SystemErrorListTypeConverter))]
    public sealed class SystemErrorList
    {
        /// <summary>
        /// Errors keep the order in which they were added. Duplicates and null references are not
        /// rejected.
        /// </summary>
        List<SystemError> errors;

        /// <summary>
        /// Contructs a new <see cref="SystemErrorList"/>.
        /// </summary>
        public SystemErrorList()
        {
            // The list always starts empty, never null, so Errors is safe to enumerate even when
            // nothing was added.
            this.errors = new List<SystemError>();
        }

        /// <summary>
        /// Specify a reaonly collection of system errors.
        /// </summary>        
        public ReadOnlyCollection<SystemError> Errors
        {
            // This wraps the live list rather than copying it. A collection returned earlier will
            // also show errors added afterwards, and the SystemError objects inside are shared,
            // not cloned.
            get { return new ReadOnlyCollection<SystemError>(this.errors); }
        }

        /// <summary>
        /// This is internal, so only the driver assembly fills the list. A null argument is stored
        /// as given.
        /// </summary>
        internal void AddError(SystemError error)
        {
            this.errors.Add(error);
        }
    }
}
