using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    public class ListModeTableEntryValidationRequestArgs : EventArgs
    {
        public ListModeTableEntryValidationRequestArgs(ListModeTableEntry entry)
        {
            Entry = entry;
            // A handler must set this to false to reject the entry; with no handler, every entry
            // passes.
            IsValid = true; // All entries are valid by default
            // Empty means nothing is shown, so a handler that rejects an entry should also set a
            // message.
            Message = string.Empty;
        }

        /// <summary>
        /// List Mode Table Entry.
        /// </summary>
        public ListModeTableEntry Entry { get; private set; }

        /// <summary>
        /// True if entry is valid, otherwise false.
        /// </summary>
        public bool IsValid
        {
            get;
            set;
        }

        /// <summary>
        /// Validation message, which will be displayed in the UI.
        ///
        /// The client can set this property to any text message to inform
        /// user why the given List Mode Table Entry is invalid. Normally,
        /// the validation message should be set when IsValid property is
        /// set to false. If the message is an empty string it will not be
        /// displayed in the UI.
        /// </summary>
        public string Message
        {
            get;
            set;
        }
    }
}
