/*
 * Validates comma-separated IQ imbalance RU responses by their part count, while parsing comes
 * from the CSVDoubleResponseParser base.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    class WlanOfdmIqImbalanceRUResultTypeConverter : CSVDoubleResponseParser<WlanOfdmIqImbalanceRUResult>
    {
        public const int BaseResponseParts = 4;
        public const int NumberOfRUIndex = 3;
        public const int ExtensionCodeIndex = 2;
        public const int IqImbalanceNum = 6;


        public WlanOfdmIqImbalanceRUResultTypeConverter() : base(BaseResponseParts) { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string s = value as string;
            if (s == null)
            {
                return false;
            }

            string[] parts = s.Split(new char[] { ',' });
            // Four parts alone are valid and carry no RU entries.
            if (parts.Length == 4)
            {
                return true;
            }

            // Otherwise parts[3] gives the RU count, and each RU adds six values: 2 RUs need 4 +
            // 12 = 16 parts.
            if (parts.Length == 4 + (Convert.ToInt32(parts[NumberOfRUIndex]) * IqImbalanceNum))
            {
                return true;
            }
            else
            {
                return false;
            }




        }
    }
}
