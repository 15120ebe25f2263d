namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System;

	/// <summary>Provides information about a combined gate of WLAN_MEAS_COMBINE:SPECTRAL:PROFILES? result</summary>
    public class WlanSpectralProfileCombinedGate
    {
        /// <summary>
        /// Reads one gate from the shared values array, starting at index, and leaves index just
        /// past this gate's last profile for the next reader.
        /// </summary>
        internal WlanSpectralProfileCombinedGate(Int32 gateNumber, double[] values, ref Int32 index)
        {
            GateNumber = gateNumber;

            int i;

            // The profile count comes first in each gate and is truncated to an integer; a count
            // of zero gives an empty Profile array.
            NumberOfProfiles = (Int32)values[index++];

            Profile = new WlanSpectralProfileCombinedGateProfile[NumberOfProfiles];

            for (i = 0; i < NumberOfProfiles; i++)
            {
                // Each profile advances the shared index by its own length, so profiles must be
                // read in order.
                Profile[i] = new WlanSpectralProfileCombinedGateProfile(values, ref index);
            }
        }

        /// <summary>
        /// Builds a gate from profiles that are already parsed; the count is taken as given and is
        /// not checked against the array length.
        /// </summary>
        internal WlanSpectralProfileCombinedGate(Int32 gateNumber, Int32 numberOfProfiles, WlanSpectralProfileCombinedGateProfile[] profiles)
        {
            GateNumber = gateNumber;
            NumberOfProfiles = numberOfProfiles;
            Profile = profiles;
        }
        
        /// <summary>Returns the SignalAnalyzer Gate Number captured to create this measurement</summary>
        /// <value>int</value>
        public Int32 GateNumber
        { get; private set; }

        /// <summary>Returns the number of captured profiles within this gate</summary>
        /// <value>int</value>
        public Int32 NumberOfProfiles
        { get; private set; }

        /// <summary>Returns the captured profiles within this gate</summary>
        /// <value>WlanSpectralProfileCombinedGateProfile[]</value>
        public WlanSpectralProfileCombinedGateProfile[] Profile
        { get; private set; }
    }
}
