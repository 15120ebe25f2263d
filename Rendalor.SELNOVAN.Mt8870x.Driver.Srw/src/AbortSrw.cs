using visa32cs;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Class representing Abort operations for SRW related features (8) supported by MT8870x
    /// </summary>
    public class AbortSrw : Abort
    {
        private SRWCommand srwCommand;

        /// <summary>
        /// Abort commands share the session passed in; the SRW child is created once per instance.
        /// </summary>
        internal AbortSrw(visa32 session) 
            : base(session)
        {
            this.srwCommand = new SRWCommand(this);
        }

        /// <summary>
        /// Sends the short-range wireless abort at once through the child command.
        /// </summary>
        public void ShortRangeWireless()
        {
            this.srwCommand.Execute();
        }
    }
}
