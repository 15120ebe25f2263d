/*
 * Declares four measurement result queries. Each passes a command path, a descriptive name and its
 * result type to MeasurementResultQuery and adds nothing else. The paths cover the EDR modulation
 * summary, the eye diagram, the frequency deviation profile and the BLE peak power burst profile.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
 
internal class BtEdrModulationSummaryResultQuery : MeasurementResultQuery<BtEdrModulationSummaryResult>
{
    internal BtEdrModulationSummaryResultQuery(IRemoteCommandBranch remoteParentBranch)
        : base(remoteParentBranch, "ECM", "EDR Modulation Summary") { }
}

internal class BtEyeDiagramBinaryQuery : MeasurementResultQuery<BtEyeDiagramBinary>
{
    internal BtEyeDiagramBinaryQuery(IRemoteCommandBranch remoteParentBranch)
        : base(remoteParentBranch, "EYE:BIN", "BT Eye Diagram") { }
}

internal class BtFrequencyDeviationProfileBinaryQuery : MeasurementResultQuery<BtFrequencyDeviationProfileBinary>
{
    internal BtFrequencyDeviationProfileBinaryQuery(IRemoteCommandBranch remoteParentBranch)
        	: base(remoteParentBranch, "DEV:BIN", "BT Frequency Deviation Profile") { }
}

/// <summary>
/// This query is typed with BlePowerBurstProfileBinary, not with a type specific to the peak
/// variant, and its path ends in ":PEAK:BIN".
/// </summary>
internal class BlePowerBurstProfilePeakBinaryQuery : MeasurementResultQuery<BlePowerBurstProfileBinary>
{
    internal BlePowerBurstProfilePeakBinaryQuery(IRemoteCommandBranch remoteParentBranch)
        	: base(remoteParentBranch, "PPR:PEAK:BIN", "BLE Peak Power Burst Profile") { }
}
}
