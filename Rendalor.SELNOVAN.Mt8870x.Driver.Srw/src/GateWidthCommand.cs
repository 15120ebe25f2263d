/*
 * A double-valued "WIDT" command bound to one gate number. Writes send the gate ahead of the
 * value, and reads pass the gate as the query argument.
 */
using System.Globalization;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class GateWidthCommand : RemoteValueParamCommand<double>
    {
        private int gateNumber;

        internal GateWidthCommand(IRemoteCommandBranch remoteCommanBranchParent, int gateNumber)
            : base(remoteCommanBranchParent, "WIDT")
        {
            this.gateNumber = gateNumber;
        }

        protected override string CreateCommandString(params double[] parameters)
        {
            // The gate number is joined into the template before the base formats it, so gate 2
            // gives ":{0} 2,{1}" for the base to fill.
            return base.CreateCommandString(":{0} " + gateNumber + ",{1}", parameters);
        }

        protected override double GetAndParseResponse()
        {
            // With gate 2 this queries ":" + CommandName + "? 2".
            return base.GetAndParseResponse(string.Format(CultureInfo.InvariantCulture, ":{0}? {1}",
                    CommandName, gateNumber));
        }
    }
}
