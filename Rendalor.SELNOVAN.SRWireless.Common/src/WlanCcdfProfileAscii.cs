/*
 * Reads a CCDF profile from a positional double array: segment index, packet index and gate count,
 * then for each gate its number followed by a gate record. WlanCcdfGateProfileAscii consumes each
 * gate record through the shared index passed by reference. The gate number, not the loop
 * position, chooses which of the eight GateNProfile slots receives the record. Gates may therefore
 * arrive in any order, and slots never listed stay null.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter(typeof(WlanCcdfProfileAsciiTypeConverter))]
	public class WlanCcdfProfileAscii
	{
		internal WlanCcdfProfileAscii(double[] values)
		{
			int index = 0;         // the current position to access value array

			SegmentIndex = (int)values[index++];
			PacketIndex = (int)values[index++];
			NumberOfGates = (int)values[index++];
			for (int i = 0; i < NumberOfGates; i++)
			{
				// For example, gates listed as 3 then 1 fill Gate3Profile and Gate1Profile. A
				// repeated number makes the later record replace the earlier one. A number outside
				// 1 to 8 matches no case, so no record is read for it and the next pass takes the
				// following value as a gate number.
				int gateNumber = (int)values[index++];
				switch (gateNumber)
				{
					case 1:
						Gate1Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

					case 2:
						Gate2Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

					case 3:
						Gate3Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

					case 4:
						Gate4Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

					case 5:
						Gate5Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

					case 6:
						Gate6Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

					case 7:
						Gate7Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

					case 8:
						Gate8Profile = new WlanCcdfGateProfileAscii(gateNumber, values, ref index);
						break;

				}
			}
		}

		public int SegmentIndex
		{
			get;
			private set;
		}

		public int PacketIndex
		{
			get;
			private set;
		}

		public int NumberOfGates
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate1Profile
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate2Profile
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate3Profile
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate4Profile
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate5Profile
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate6Profile
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate7Profile
		{
			get;
			private set;
		}

		public WlanCcdfGateProfileAscii Gate8Profile
		{
			get;
			private set;
		}
	}
}
