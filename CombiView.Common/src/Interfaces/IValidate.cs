using Rendalor.SELNOVAN.Instrument;
namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
    /// <summary>Interface for validating message with instrument.
    /// </summary>
    public interface IValidate
    {
        /// <summary>Check if the instrument is valid
        /// </summary>
        /// <param name="instrument">The instrument to use for validation.</param>
        /// <returns>True if instrument is verified; otherwise false.
        /// </returns>
        bool Validate(Identity instrument);
        /// <summary>
        /// Text that accompanies the true or false result of Validate.
        /// </summary>
        string ValidationMessage { get; }
    }
}
