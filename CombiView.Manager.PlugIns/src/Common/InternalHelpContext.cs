namespace Rendalor.SELNOVAN.CombiView.Manager.Common
{
    /// <summary>
    /// The Manager's own help texts, shown where no plug-in gives one.
    /// </summary>
    public enum InternalHelpContext
    {
        GeneralTab,
        NoInstrumentsFound
    }
}
