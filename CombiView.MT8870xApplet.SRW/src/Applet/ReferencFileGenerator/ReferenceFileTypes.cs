using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator
{
    /// <summary>
    /// Specifies the initialization state of the ReferenceFileGeneratorSR State.
    /// </summary>
    public enum ReferenceFileGeneratorState
    {
        /// <summary>
        /// ReferenceFileGeneratorSR is not even started.
        /// </summary>
        uninitialized,
        /// <summary>
        /// Started sucessfully.
        /// </summary>
        initialized,
        /// <summary>
        /// Starting the library failed.
        /// </summary>
        failedToInitialize
    }

    /// <summary>
    /// Specifies the state of the ReferenceData collected from the measurement result
    /// </summary>
    public enum ConstellationDataStatus
    {
        /// <summary>
        /// Data is valid
        /// </summary>
        valid,

        /// <summary>
        /// Data is invalid - not a sinlge OFDM auto ID segment
        /// </summary>
        invalidNotASingleOfdmAutoIdSegment,

        /// <summary>
        /// Data is invalid - not a sinlge OFDM auto ID segment with 320MHz bandwidth
        /// </summary>
        invalidNotASingleOfdmAutoId320MHzSegment,

        /// <summary>
        /// Data is invalid - measurement is not valid
        /// </summary>
        invalidMeasurementIsNotValid,

        /// <summary>
        /// Data is invalid - standard must be 802.11n or 802.11ac or 802.11ax
        /// </summary>
        invalidStandardMustBe80211nOr80211acOr80211ax,

        /// <summary>
        /// Data is invalid - standard must be 802.11n or 802.11ac or 802.11be
        /// </summary>
        invalidStandardMustBe80211nOr80211acOr80211be,

        /// <summary>
        /// Data is invalid - MCS number is too large for 802.11n 
        /// </summary>
        invalidMcsNumberTooLargeFor80211n,

        /// <summary>
        /// Data is invalid - number of spatial streams must be limited for 802.11ac
        /// </summary>
        invalidNumberOfSpatialStreamsFor80211ac,

        /// <summary>
        /// Data is invalid - 160MHz bandwidth is not allowed for 802.11ac
        /// </summary>
        invalid160MHzBandwidthNotAllowedFor80211ac,

        /// <summary>
        /// Data is invalid - number of spatial streams must be limited for 802.11ax
        /// </summary>
        invalidNumberOfSpatialStreamsFor80211ax,

        /// <summary>
        /// Data is invalid - 160MHz bandwidth is not allowed for 802.11ax
        /// </summary>
        invalid160MHzBandwidthNotAllowedFor80211ax,

        /// <summary>
        /// Data is invalid - number of spatial streams must be limited for 802.11be
        /// </summary>
        invalidNumberOfSpatialStreamsFor80211be,

        /// <summary>
        /// Data is invalid - 160MHz bandwidth is not allowed for 802.11be
        /// </summary>
        invalid160MHzBandwidthNotAllowedFor80211be,

        /// <summary>
        /// Data is invalid - too few packets
        /// </summary>
        invalidTooFewPackets,

        /// <summary>
        /// Data is invalid - no frequency modulation measurement available
        /// </summary>
        invalidNoFrequencyModulationMeasurement,

        /// <summary>
        /// Data is invalid - no valid long training sequence for relative delay found
        /// </summary>
        invalidNotLongTrainingSequence
    }

    /// <summary>
    /// Value which defines if the scramble seed is fixed or variable
    /// </summary>
    public enum ScrambleSeedType
    {
        /// <summary>
        /// Fixed value
        /// </summary>
        @fixed,

        /// <summary>
        /// Variable value
        /// </summary>
        variable
    }
}
