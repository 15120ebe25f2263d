using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    /// <summary>
    /// Status for List Mode table save and load operations.
    /// </summary>
    public class ListModeTableSaveLoadStatus
    {
        /// <summary>
        /// Both values are set once here and cannot change afterwards. The message is stored as
        /// given, null included.
        /// </summary>
        public ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode code, string message)
        {
            Code = code;
            Message = message;
        }

        /// <summary>
        /// Gets the status code of the save or load operation.
        /// </summary>
        public ListModeTableSaveLoadStatusCode Code { get; private set; }
        
        /// <summary>
        /// Gets a message describing the status of the save or load operation.
        /// </summary>
        public string Message { get; private set; }
    }
}
