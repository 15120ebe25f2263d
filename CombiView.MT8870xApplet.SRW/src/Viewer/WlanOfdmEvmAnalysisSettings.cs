using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	using System;
	using System.ComponentModel;
	using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;


	/// <summary>
	/// The settings to analysis Wlan Ofdm EVM.
	/// </summary>
	/// <seealso cref="Rendalor.SELNOVAN.CombiView.UI.BindableObject" />
	/// <seealso cref="System.ComponentModel.IDataErrorInfo" />
	/// <seealso cref="System.IDisposable" />
	public class WlanOfdmEvmAnalysisSettings : BindableObject, IDataErrorInfo, IDisposable
	{
		/// <summary>
		/// The WlanOfd EvmMeasurement.
		/// </summary>
		private WlanOfdmEvmMeasurement evmMeasurement;

		/// <summary>
		/// The analysis length before the last change.
		/// </summary>
		private int previousAnalysisLength;

		/// <summary>
		/// Whether this instance has been disposed.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Gets or sets the analysis length mode.
		/// </summary>
		/// <value>
		/// The analysis length mode.
		/// </value>
		[ReNaming(DisplayedText = "Mode")]
		public WlanEvmAnalysisLengthMode AnalysisLengthMode
		{
			get
			{
				return this.evmMeasurement.AnalysisLengthMode;
			}
			set
			{
				// Switching to Auto while the length has a validation error puts the last accepted
				// length back first, so the invalid manual value does not stay in the measurement.
				if (value == WlanEvmAnalysisLengthMode.FullPacket && !string.IsNullOrEmpty(this["AnalysisLength"]))
				{
					// This runs before the mode is written, so the measurement gets the restored
					// length while still in the old mode.
					this.AnalysisLength = this.previousAnalysisLength;
				}

				this.evmMeasurement.AnalysisLengthMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the analysis length.
		/// </summary>
		/// <value>
		/// The analysis length.
		/// </value>
		[NumericEntry(0, 1, true)]
		[ReNaming(DisplayedText = "Length (Symbols)")]
		public int AnalysisLength
		{
			get
			{
				return this.evmMeasurement.AnalysisLength;
			}
			set
			{
				// The old value, if it is valid, is captured before the write so a switch to Auto can roll back to
				// it, e.g. 40 then an invalid 0 and an invalid 5 leave previousAnalysisLength at 40.
				if (string.IsNullOrEmpty(this["AnalysisLength"]))
				{
					this.previousAnalysisLength = this.evmMeasurement.AnalysisLength;
				}

				this.evmMeasurement.AnalysisLength = value;
				this.OnPropertyChanged(() => this.AnalysisLength);
			}
		}

		/// <summary>
		/// Gets a value indicating whether [analysis length - is enabled_].
		/// </summary>
		/// <value>
		///   <c>true</c> if [analysis length - is enabled_]; otherwise, <c>false</c>.
		/// </value>
		[DoNotDisplay]
		public bool AnalysisLength_IsEnabled_
		{
			get
			{
				// The length can be edited only in Manual mode.
				return this.AnalysisLengthMode == WlanEvmAnalysisLengthMode.User;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [mimo evm correction].
		/// </summary>
		/// <value>
		///   <c>true</c> if [mimo evm correction]; otherwise, <c>false</c>.
		/// </value>
		[ReNaming(DisplayedText = "MIMO EVM\r\nCorrection")]
		public bool MimoEvmCorrection
		{
			get
			{
				return this.evmMeasurement.MimoEvmCorrection;
			}
			set
			{
				this.evmMeasurement.MimoEvmCorrection = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [mimo evm correction - is hidden_].
		/// </summary>
		/// <value>
		///   <c>true</c> if [mimo evm correction - is hidden_]; otherwise, <c>false</c>.
		/// </value>
		[DoNotDisplay]
		public bool MimoEvmCorrection_IsHidden_
		{
			get
			{
				// Hidden unless the segment is one of these five MIMO segment types; any other
				// segment, or a null one, hides the option.
				return !(this.evmMeasurement.Segment is WlanSequentialMimoSegment || this.evmMeasurement.Segment is WlanTrueMimoSlaveSegment || this.evmMeasurement.Segment is WlanTrueMimoMasterSegment || this.evmMeasurement.Segment is Wlan80_80TMimoMasterSegment || this.evmMeasurement.Segment is Wlan80_80TMimoSlaveSegment);
			}
		}

		/// <summary>
		/// Gets the validation error message for an object instance.
		/// </summary>
		/// <value>
		/// The error.
		/// </value>
		[DoNotDisplay]
		public string Error
		{
			get
			{
				return this.evmMeasurement.Error;
			}
		}

		/// <summary>
		/// Gets the validation error message for the specified property.
		/// </summary>
		/// <value>
		/// The <see cref="string"/>.
		/// </value>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>the validation error message for the indicated column.</returns>
		[DoNotDisplay]
		public string this[string propertyName]
		{
			get
			{
				return this.evmMeasurement[propertyName];
			}
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="WlanOfdmEvmAnalysisSettings"/> class.
		/// </summary>
		/// <param name="evmMeasurement">The EVM measurement.</param>
		public WlanOfdmEvmAnalysisSettings(WlanOfdmEvmMeasurement evmMeasurement)
		{
			this.evmMeasurement = evmMeasurement;
			// This subscription keeps this instance reachable from the measurement until Dispose
			// removes it.
			this.evmMeasurement.PropertyChanged += new PropertyChangedEventHandler(this.EvmMeasurementPropertyChanged);
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			// The flag makes a second Dispose call do nothing.
			if (!this.disposed)
			{
				// A new delegate instance still removes the handler, because delegates compare
				// equal by target and method.
				this.evmMeasurement.PropertyChanged -= new PropertyChangedEventHandler(this.EvmMeasurementPropertyChanged);
				this.disposed = true;
			}
		}

		/// <summary>
		/// Handles the PropertyChanged event of the EvmMeasurement control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void EvmMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only mode changes are forwarded, because the enabled state of the length depends on
			// the mode alone.
			if (e.PropertyName == "AnalysisLengthMode")
			{
				this.OnPropertyChanged(() => this.AnalysisLength_IsEnabled_);
			}
		}
	}
}
