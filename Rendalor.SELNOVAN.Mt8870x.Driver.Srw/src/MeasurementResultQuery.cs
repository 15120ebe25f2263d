using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Measurement Result query class. Adds check for binary empty frame on response.
    /// This indicates that no measurement result is available.
    /// </summary>
    /// <typeparam name="TValue">Type of the parsed response.</typeparam>
    internal class MeasurementResultQuery<TValue> : RemoteQueryCommand<TValue>
    {
        #region Private Variables

         /// <summary>
        /// Found in the exception thrown for no measurement result.
        /// </summary>
        private string measurementName;

      #endregion

        #region Construction/Destruction
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="remoteParentBranch">remote query branch</param>
        /// <param name="commandName">measurement query name</param>
        /// <param name="measurementName">measurement display name</param>
        internal MeasurementResultQuery(IRemoteCommandBranch remoteParentBranch, string commandName, string measurementName)
            : base(remoteParentBranch, commandName)
        {
            // Carried into NoResultsException so the caller can see which measurement had no
            // result.
            this.measurementName = measurementName;
        }

        #endregion
        
        #region Protected Methods

        /// <summary>
        /// Throws exception if command response satus is not valid.
        /// </summary>
        /// <param name="response">Command response received.</param>
        protected override void ThrowIfBinaryResponseNotValid(byte[] response)
        {
            // The no-result check runs before the base validation, so an empty frame raises
            // NoResultsException rather than a generic error.
            if (BinaryNoResult(response))
            {
                throw new NoResultsException(measurementName);
            }

            base.ThrowIfBinaryResponseNotValid(response);
        }

       #endregion

        #region Private Methods

        /// <summary>
        /// Parses the response to see if BINARY response indicates no measurement result.
        /// </summary>
        /// <param name="response">raw response payload</param>
        /// <returns>true if no measurement results; otherwise false</returns>
        private bool BinaryNoResult(byte[] response)
        {
            // Only an empty payload counts as no result. Any non-empty response, even a single
            // byte, goes on to base validation.
            if (response.Length > 0)
            {
                return false;
            }

            return true;
        }

        #endregion
    }

  
}
