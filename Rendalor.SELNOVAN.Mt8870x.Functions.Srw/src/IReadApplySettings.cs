/*
 * Contract for reading settings, applying them with an optional force, and applying defaults.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IReadApplySettings
    {
        void ReadSettings();
        void ApplySettings(bool forceUpdate);
        void ApplyDefaultSettings();
    }
}
