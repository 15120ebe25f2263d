using visa32cs;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Class representing Status operations for SRW related features (8) supported by MT8870x
    /// </summary>
    public class StatusSrw : Status
    {
        private SRWirelessStatus srwireless;

        /// <summary>
        /// The status tree is built on the same VISA session that is handed to the base Status.
        /// </summary>
        internal StatusSrw(visa32 session) : base(session)
        {
            // Built after the base constructor, so the child sees an initialised parent.
            this.srwireless = new SRWirelessStatus(this);
        }

        public SRWirelessStatus SRWireless
        {
            get { return this.srwireless; }
        }
    }
}
