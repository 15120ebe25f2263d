/*
 * Formats the set and query text of the STOP command for one gate, whose number is fixed at
 * construction, carrying a double value.
 */
using System;
using System.Globalization;


namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class GateStopCommand : RemoteValueParamCommand<double>
    {
        private int gateNumber;

        internal GateStopCommand(IRemoteCommandBranch remoteCommanBranchParent, int gateNumber)
            :base(remoteCommanBranchParent, "STOP")
        {
            this.gateNumber = gateNumber;
        }

        protected override String CreateCommandString(params double[] parameters)
        {
            return base.CreateCommandString(":{0} " + this.gateNumber + ",{1}", parameters);
        }

        protected override double GetAndParseResponse()
        {
            // The gate number is formatted with the invariant culture, so for gate 3 the query is
            // a colon, the command name, then "? 3".
            return base.GetAndParseResponse(String.Format(CultureInfo.InvariantCulture, ":{0}? {1}", base.CommandName,gateNumber) );
        }
    }
    
}
