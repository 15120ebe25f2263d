using System;
using System.Diagnostics.CodeAnalysis;
using BYTENARY = System.Byte;
using NUMARY = System.UInt16;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts CSV response of :BLE:PACKet<x>:FDEViation:TRACe[:LIST]? to a ListOfBlePoints
    /// </summary>
    internal class BleFrequencyDeviationProfileBinaryTypeConverter : BinaryResponseTypeConverter<BleFrequencyDeviationProfileBinaryResponseParser>
    {
    }
}
