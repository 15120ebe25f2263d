using System;
using System.Diagnostics.CodeAnalysis;
using BYTENARY = System.Byte;
using NUMARY = System.UInt16;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
}
