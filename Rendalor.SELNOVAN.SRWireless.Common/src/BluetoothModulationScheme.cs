namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Modulation Schemes available under Bluetooth.
    /// </summary>
    public enum BluetoothModulationScheme
    {
        /// <summary>
        /// GFSK (Basic Rate)
        /// </summary>
        Gfsk,

        /// <summary>
        /// pi/4 DQPSK (EDR)
        /// </summary>
        PiBy4,

        /// <summary>
        /// 8DPSK (EDR)
        /// </summary>
        EightDpsk
    }
}
