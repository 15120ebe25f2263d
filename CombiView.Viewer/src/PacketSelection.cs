namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    /// <summary>
    /// How many packets of a capture segment can be selected at once.
    /// </summary>
    public enum PacketSelection
    {
        Single,
        Multiple
    }
}
