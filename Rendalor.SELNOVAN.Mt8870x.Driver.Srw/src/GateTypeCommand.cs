using System.Linq;


namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  using System.Globalization;

  using Rendalor.SELNOVAN.SRWireless.Common;

  /// <summary>
  /// Remote command for get/set of segment gate type
  /// </summary>
  internal class GateTypeCommand : RemoteEnumParamCommand<SegmentGateType>
  {
    private int gateNumber;

    /// <summary>
    /// Initializes a new instance of the <see cref="GateTypeCommand"/> class
    /// </summary>
    /// <param name="remoteCommandParentBranch">Command parent too mode branch.</param>
    /// <param name="gateNumber">Command gate number <see cref="gateNumber"/>.</param>
    internal GateTypeCommand(IRemoteCommandBranch remoteCommandParentBranch, int gateNumber)
        : base(remoteCommandParentBranch, "TYPE")
    {
      this.gateNumber = gateNumber;
      // Instrument reply text is mapped back to the enum, so only USER and PACKET replies can be
      // parsed.
      this.AddEnumMapping("USER", SegmentGateType.User);
      this.AddEnumMapping("PACKET", SegmentGateType.Packet);
    }


    /// <summary>
    /// Creates a command string without the leading colon.
    /// </summary>
    /// <param name="parameters">The parameters to be passed with the command</param>
    /// <returns>A command string without the leading colon.</returns>
    protected override string CreateCommandString(params SegmentGateType[] parameters)
    {
      // The gate number is concatenated into the format string itself, so only the placeholders
      // {0} and {1} are left for the base class to fill, presumably with the command name and
      // mapped enum text.
      return base.CreateCommandString(":{0} " + this.gateNumber + ",{1}", parameters);
    } // CreateCommandString


    /// <summary>
    /// Retrieves and parses response from an instrument.
    /// </summary>
    /// <returns>The instrument response deserialized into an object of the correct type.</returns>
    protected override SegmentGateType GetAndParseResponse()
    {
      // Queries pass the gate number as the argument after "?", so the reply holds the type of
      // that gate alone.
      return this.GetAndParseResponse(string.Format(CultureInfo.InvariantCulture, ":{0}? {1}", this.CommandName, this.gateNumber));
    } // GetAndParseResponse
  } // GateTypeCommand
}
