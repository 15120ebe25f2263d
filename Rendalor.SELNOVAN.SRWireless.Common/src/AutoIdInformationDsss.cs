using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains 802.11 DSSS auto id information.
	/// </summary>
	[TypeConverter(typeof(AutoIdInformationTypeConverter))]
	public class AutoIdInformationDsss : AutoIdInformation
	{
   		#region Enums
        /// <summary>
        /// List of indexes of the various returned parameters.
        /// </summary>
        public enum IndexDsss
        {
            /// <summary>
            /// These positions follow the fields used by the base AutoIdInformation.
            /// NumberOfParts80211b is the minimum length of the array, not an index.
            /// </summary>
            ixDataRate = 5,
            ixPpduFormat = 6,
            ixPsduLength = 7,
            ixPlcpCrcStatus = 8,
            NumberOfParts80211b = 9,
        };
        #endregion Enums

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AutoIdInformationDsss class.
        /// </summary>
        /// <param name="values">An array of strings containing information about the auto id results.</param>
        internal AutoIdInformationDsss(string[] values)
            : base(values)
        {
			// Convert.ToInt32 on a non-numeric string throws FormatException.
			int detectedFormat = Convert.ToInt32(values[(int)Index80211.ixSegmentStatus]);
			this.AutoIdStandard = WirelessStandard.None;
			// The standard is mapped only for status 0 (success) and 20 (incompatible packet). For
			// any other status it stays None.
			if (detectedFormat == 0 || detectedFormat == 20)
			{
				this.AutoIdStandard = GetMappedStandard(values[(int)Index80211.ixAutoIdStandard]);
			}

			// A shorter reply leaves the four DSSS string properties null instead of throwing.
			if (values.Length >= (int)IndexDsss.NumberOfParts80211b)
			{
				this.DataRate = values[(int)IndexDsss.ixDataRate];
				this.PpduFormat = values[(int)IndexDsss.ixPpduFormat];
				this.PsduLength = values[(int)IndexDsss.ixPsduLength];
				this.PlcpCrcStatus = values[(int)IndexDsss.ixPlcpCrcStatus];
			}
        }
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets first five selected data rates with the format 'Data  Rate Mbps; Data Bits/Symbol'
		/// For example '5,5; 4'.
		/// </summary>
		public string DataRate
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the Physical Layer Convergence Protocol (PLCP) Protocol Data Unit (PPDU) format.
		/// </summary>
		public string PpduFormat
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the PLCP Service Data Units (PSDU) Length.
		/// </summary>
		public string PsduLength
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the PLCP Cyclic redundancy check (CRC) status.
		/// </summary>
		public string PlcpCrcStatus
		{
			get;
			private set;
		}
		#endregion
	}
}
