/*
 * Models the GATE branch as one status query plus eight gate-settings objects, each built with
 * this branch as parent and a gate number from 1 to 8. The constructor creates all nine children
 * once. The Gate1 to Gate8 properties hand back those same instances, so callers configure a gate
 * through the object they receive rather than through this class. GateStatus, by contrast, runs
 * its query on every read and keeps nothing.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    ///<summary>
    /// S/RW -> GATE
    ///</summary>
    public class GateConfigCommandGroup : RemoteCommandBranch
    {
        private GateStatusQuery gateStatusQuery;

        private GateSettings gate1Settings;

        private GateSettings gate2Settings;

        private GateSettings gate3Settings;

        private GateSettings gate4Settings;

        private GateSettings gate5Settings;

        private GateSettings gate6Settings;

        private GateSettings gate7Settings;

        private GateSettings gate8Settings;

        internal GateConfigCommandGroup(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "GATE")
        {
            this.gateStatusQuery = new GateStatusQuery(this);

            // The numeric argument is the only thing that tells the eight settings objects apart,
            // so each field must be built with its own number. If Gate3 were built with 4, the
            // property name and the object would disagree on which gate they address.
            this.gate1Settings = new GateSettings(this, 1);
            this.gate2Settings = new GateSettings(this, 2);
            this.gate3Settings = new GateSettings(this, 3);
            this.gate4Settings = new GateSettings(this, 4);
            this.gate5Settings = new GateSettings(this, 5);
            this.gate6Settings = new GateSettings(this, 6);
            this.gate7Settings = new GateSettings(this, 7);
            this.gate8Settings = new GateSettings(this, 8);
        }

        /// <summary>
        /// Gets the state of each configured gate.
        /// </summary>
        public GateStatus GateStatus
        {
            // Nothing is memoized here: each read issues a fresh Query call, so two reads in a row
            // make two round trips.
            get
            {
                return this.gateStatusQuery.Query();
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 1
        /// </summary>
        public GateSettings Gate1
        {
            // Returns the instance created in the constructor, so repeated reads yield the same
            // object and any changes made through it apply to that one gate.
            get
            {
                return this.gate1Settings;
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 2
        /// </summary>
        public GateSettings Gate2
        {
            get
            {
                return this.gate2Settings;
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 3
        /// </summary>
        public GateSettings Gate3
        {
            get
            {
                return this.gate3Settings;
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 4
        /// </summary>
        public GateSettings Gate4
        {
            get
            {
                return this.gate4Settings;
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 5
        /// </summary>
        public GateSettings Gate5
        {
            get
            {
                return this.gate5Settings;
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 6
        /// </summary>
        public GateSettings Gate6
        {
            get
            {
                return this.gate6Settings;
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 7
        /// </summary>
        public GateSettings Gate7
        {
            get
            {
                return this.gate7Settings;
            }
        }

        /// <summary>
        /// S/RW -> GATE -> 8
        /// </summary>
        public GateSettings Gate8
        {
            get
            {
                return this.gate8Settings;
            }
        }
    }
}
