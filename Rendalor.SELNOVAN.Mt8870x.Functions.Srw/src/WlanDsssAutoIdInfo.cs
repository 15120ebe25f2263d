using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// Auto ID info for WLAN DSSS measurements 
	/// </summary>
	public class WlanDsssAutoIdInfo : BindableObject
	{
		#region Members
		// Our current culture info instance for text manipulation
		private CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
		/// <summary>
		/// Taken from the culture of the thread that creates the instance, and used for
		/// title-casing the displayed values.
		/// </summary>
		private TextInfo textInfo;

		// Each property value has a related flag to indicate whether or not 
		// the property value should be displayed in the UI.
		private string ppduFormat = string.Empty;
		private string psduLength = string.Empty;
		private string plcpCrcStatus = string.Empty;

		private bool ppduFormatIsHidden = true;
		private bool psduLengthIsHidden = true;
		private bool plcpCrcStatusIsHidden = true;
		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public WlanDsssAutoIdInfo()
		{
			PropertyChanged += PropertyChangedHandler;

			// Use TextInfo to get lower case text
			textInfo = cultureInfo.TextInfo;
		}		
		
		#endregion
		#region Event handlers

		private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			// Not used
		}
		#endregion
		#region Public methods

		/// <summary>
		/// Updates the values of all properties in this class instance
		/// </summary>
		/// <param name="dsssAutoIdInfo"></param>
		public void Update(AutoIdInformationDsss dsssAutoIdInfo)
		{
			// Update each property value.
			PpduFormat = dsssAutoIdInfo.PpduFormat;
			PsduLength = dsssAutoIdInfo.PsduLength;
			PlcpCrcStatus = dsssAutoIdInfo.PlcpCrcStatus;
		}

		/// <summary>
		/// Clear the values of all properties.
		/// </summary>
		public void Clear()
		{
			PpduFormat = string.Empty;
			PsduLength = string.Empty;
			PlcpCrcStatus = string.Empty;
		}
		#endregion

		#region External properties
		/// <summary>
		/// Gets the Ppdu Format of the DSSS Auto ID
		/// </summary>
		[ReNaming(DisplayedText = "PPDU Format")]
		public string PpduFormat
		{
			get
			{
				// Shown in title case whatever the instrument's casing, e.g. "LONG PREAMBLE"
				// becomes "Long Preamble".
				return textInfo.ToTitleCase(ppduFormat.ToLower());
			}
			private set
			{
				// The hidden flag follows every assignment, even when the value itself has not
				// changed. Only an exact empty string hides the field; null shows it and makes the
				// getter throw on ToLower.
				if (value == string.Empty)
				{
					PpduFormat_IsHidden_ = true;
				}
				else
				{
					PpduFormat_IsHidden_ = false;
				}

				if (ppduFormat != value)
				{
					ppduFormat = value;
					OnPropertyChanged(() => PpduFormat);
				}
			}
		}

		/// <summary>
		/// Gets whether or not the value of the PpduFormat
		/// property should be displayed in the UI.
		/// </summary>
		[DoNotDisplay]
		public bool PpduFormat_IsHidden_
		{
			get
			{
				return ppduFormatIsHidden;
			}
			private set
			{
				if (value != ppduFormatIsHidden)
				{
					ppduFormatIsHidden = value;
					OnPropertyChanged(() => PpduFormat_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Gets the Psdu Length of the DSSS Auto ID
		/// </summary>
		[ReNaming(DisplayedText = "PSDU Length")]
		public string PsduLength
		{
			get
			{
				// The unit is always appended, so an empty value reads " bytes"; the hidden flag
				// is what keeps it off screen.
				return string.Format("{0} bytes", psduLength);
			}
			private set
			{
				if (value == string.Empty)
				{
					PsduLength_IsHidden_ = true;
				}
				else
				{
					PsduLength_IsHidden_ = false;
				}

				if (psduLength != value)
				{
					psduLength = value;
					OnPropertyChanged(() => PsduLength);
				}
			}
		}

		/// <summary>
		/// Gets whether or not the value of the PsduLength
		/// property should be displayed in the UI.
		/// </summary>
		[DoNotDisplay]
		public bool PsduLength_IsHidden_
		{
			get
			{
				return psduLengthIsHidden;
			}
			private set
			{
				if (value != psduLengthIsHidden)
				{
					psduLengthIsHidden = value;
					OnPropertyChanged(() => PsduLength_IsHidden_);
				}
			}
		}

		/// <summary>
		/// Gets the Plcp Crc Status of the DSSS Auto ID
		/// </summary>
		[ReNaming(DisplayedText = "PLCP CRC Status")]
		public string PlcpCrcStatus
		{
			get
			{
				return textInfo.ToTitleCase(plcpCrcStatus.ToLower());
			}
			private set
			{
				if (value == string.Empty)
				{
					PlcpCrcStatus_IsHidden_ = true;
				}
				else
				{
					PlcpCrcStatus_IsHidden_ = false;
				}

				if (plcpCrcStatus != value)
				{
					plcpCrcStatus = value;
					OnPropertyChanged(() => PlcpCrcStatus);
				}
			}
		}

		/// <summary>
		/// Gets whether or not the value of the PlcpCrcStatus
		/// property should be displayed in the UI.
		/// </summary>
		[DoNotDisplay]
		public bool PlcpCrcStatus_IsHidden_
		{
			get
			{
				return plcpCrcStatusIsHidden;
			}
			private set
			{
				if (value != plcpCrcStatusIsHidden)
				{
					plcpCrcStatusIsHidden = value;
					OnPropertyChanged(() => PlcpCrcStatus_IsHidden_);
				}
			}
		}
		#endregion
	}
}
