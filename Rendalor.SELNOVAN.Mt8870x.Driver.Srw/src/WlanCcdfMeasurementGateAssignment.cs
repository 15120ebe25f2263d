/*
 * A branch named "CCDF" that owns one gate assignment group, created once with this branch as its
 * parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class WlanCcdfMeasurementGateAssignment : RemoteCommandBranch
  {
    private GateAssignmentCommandGroup gateAssignmentCommandGroup;
    
    internal WlanCcdfMeasurementGateAssignment (IRemoteCommandBranch remoteCommandBranchParent) :
                                                base (remoteCommandBranchParent, "CCDF")
    {
      gateAssignmentCommandGroup = new GateAssignmentCommandGroup (this);
    }

    /// <summary>
    /// Returns the same group instance on every call; callers configure gates through it.
    /// </summary>
    public GateAssignmentCommandGroup GateAssignments
    {
      get
      {
        return gateAssignmentCommandGroup;
      }
    }
  }
}
