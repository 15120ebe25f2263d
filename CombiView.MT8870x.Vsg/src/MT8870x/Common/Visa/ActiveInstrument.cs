using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    /// <summary>
    /// Enumerates a single connection to an instrument.
    /// </summary>
    public class ActiveInstrument : Identity
    {
        /// <summary>
        /// Gets or sets the VISA source name
        /// </summary>
        public string VisaSrcName { get; set; }

        /// <summary>
        /// Soft and Option are stored exactly as given to the constructor; nothing in this class
        /// parses or checks them.
        /// </summary>
        public string Soft { get; set; }

        public string Option { get; set; }

        /// <summary>
        /// Defaults to true through the constructor's optional parameter, so callers that omit it
        /// get an active entry.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Initializes a new instance of the ActiveInstrument class.
        /// </summary>
        public ActiveInstrument(string company, string model, string serial, string version, string connectInfo, string soft, string option, bool isActive = true)
            : base(company, model, serial, version)
        {
            // The constructor's connectInfo argument becomes the VISA source name.
            VisaSrcName = connectInfo;
            Soft = soft;
            Option = option;
            IsActive = isActive;
        }
    }
}
