/*
 * Event data pairing a flag name with its new boolean state; the constructor fixes both values,
 * and get-only properties expose them.
 */
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public sealed class FlagStateChangedEventArgs : EventArgs
    {
        #region Private Fields
        string flagName;
        bool newState;
        #endregion

        #region Constructor
        public FlagStateChangedEventArgs(string flagName, bool newState)
        {
            this.flagName = flagName;
            this.newState = newState;
        }
        #endregion

        #region Properties
        public string FlagName { get { return flagName; } }
        public bool NewState { get { return newState; } }
        #endregion
    }
}
