using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.CapturePowerProfile
{
    /// <summary>
    /// A datum in a power profile.
    /// </summary>
    public struct CapturePowerProfileDatum
    {
        /// <summary>
        /// Readonly fields make each datum immutable. A default instance has zero power, sample
        /// number and sample time.
        /// </summary>
        private readonly double power;
        private readonly Int32 sampleNumber;
        private readonly double sampleTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="CapturePowerProfileDatum"/> structure.
        /// </summary>
        /// <param name="power">The power level.</param>
        /// <param name="sampleNumber">The sample number within the profile.</param>
        /// <param name="sampleTime">The sample time within the profile.</param>
        public CapturePowerProfileDatum(double power, Int32 sampleNumber, double sampleTime)
        {
            this.power = power;
            this.sampleNumber = sampleNumber;
            this.sampleTime = sampleTime;
        }

        /// <summary>
        /// Gets the power level of the power profile value.
        /// </summary>
        public double Power
        {
            get { return power; }
        }

        /// <summary>
        /// Gets the sample number of the power profile value.
        /// </summary>
        public Int32 SampleNumber
        {
            get { return sampleNumber; }
        }

        /// <summary>
        /// Gets the sample time of the power profile value.
        /// </summary>
        public double SampleTime
        {
            get { return sampleTime; }
        }
    }
}
