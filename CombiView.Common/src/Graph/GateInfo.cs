using System;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// Class that defines the characteristics of gate(s) to store or display.
	/// </summary>
	public class GateInfo : BindableObject, ITextFormatable
	{
		/// <summary>
		/// Every setter raises PropertyChanged only when the value differs, so repeated assignments
		/// cause no redundant notifications.
		/// </summary>
		private bool enabled;
		private double offset;
		private double width;
		private string name;
		private Pen pen;
		private string textFormat;
		private string units;

		// Pre-build the formatting string
		private string stringFormat;

		/// <summary>
		/// Initializes a new instance of the <see cref="GateInfo"/> class
		/// with default values.
		/// </summary>
		public GateInfo()
		{
			this.enabled = true;
			this.Name = "Gate";
			// The Pen setter freezes the pen, so the default pen is made immutable.
			this.Pen = new Pen(CommonBrushes.Gate, 1.0);
			this.textFormat = "F3";
			SetStringFormat();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GateInfo"/> class
		/// with the given gate information.
		/// </summary>
		/// <param name="gateInfo">An existing object to use as a copy.</param>
		public GateInfo(GateInfo gateInfo)
		{
			this.enabled = gateInfo.enabled;
			this.offset = gateInfo.offset;
			this.width = gateInfo.width;
			// Copies the pen reference rather than cloning it. The pen is normally frozen, so
			// sharing it is harmless. The copy raises no change notifications and keeps the
			// source's Name as-is until a graph collection renames it.
			this.pen = gateInfo.pen;
			this.name = gateInfo.name;
			this.textFormat = gateInfo.textFormat;
			this.stringFormat = gateInfo.stringFormat;
			this.units = gateInfo.units;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GateInfo"/> class
		/// with the given gate information.
		/// </summary>
		/// <param name="enabled">Indicate if gate is enabled for display.</param>
		/// <param name="offset">The offset of the gate.</param>
		/// <param name="width">The width of the gate.</param>
		public GateInfo(bool enabled, double offset, double width)
			:this()
		{
			// Fields are written directly, so a negative width is not rejected here and no
			// notification fires.
			this.enabled = enabled;
			this.offset = offset;
			this.width = width;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GateInfo"/> class
		/// with the given offset and width.
		/// </summary>
		/// <param name="offset">The offset of the gate.</param>
		/// <param name="width">The width of the gate.</param>
		public GateInfo(double offset, double width)
			: this(true, offset, width)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GateInfo"/> class
		/// with the given offset, width, and name.
		/// </summary>
		/// <param name="offset">The offset of the gate.</param>
		/// <param name="width">The width of the gate.</param>
		/// <param name="name">The name of the gate.</param>
		/// <remarks>The <paramref name="name"/> parameter is ignored.</remarks>
		[Obsolete("The name parameter will be ignored. Use the GateInfo(double offset, double width) constructor instead.")]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification="This is an obsolete constructor")]
		public GateInfo(double offset, double width, string name)
			: this(offset, width)
		{
		}

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the gate is enabled for display.
		/// </summary>
		public bool Enabled
		{
			get 
			{
				return this.enabled; 
			}
			set
			{
				if (this.enabled != value)
				{
					this.enabled = value;
					OnPropertyChanged(() => Enabled);
				}
			}
		}

		/// <summary>
		/// Gets the gate pen.
		/// </summary>
		public Pen Pen
		{
			get 
			{
				return this.pen;
			}
			private set 
			{
				if (this.pen != value)
				{
					this.pen = value;

					// Freeze it?
					if (this.pen.CanFreeze && !this.pen.IsFrozen)
					{
						this.pen.Freeze();
					}
					OnPropertyChanged(() => Pen);
				}
			}
		}

		/// <summary>
		/// Gets the name of the gate.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			// Internal, so only the graph's gate name manager assigns it.
			internal set
			{
				if (this.name != value)
				{
					this.name = value;
					OnPropertyChanged(() => Name);
				}
			}
		}

		/// <summary>
		/// Gets or sets the offset of the gate in instrument units.
		/// </summary>
		public double Offset
		{
			get
			{
				return this.offset;
			}
			set
			{
				if (this.offset != value)
				{
					this.offset = value;
					OnPropertyChanged(() => Offset);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the gate in instrument units.
		/// </summary>
		public double Width
		{
			get
			{
				return this.width;
			}
			set
			{
				if (this.width != value)
				{
					// Rejects only a negative width; zero width is allowed. NaN compares false
					// with both != and <, so it is not rejected.
					if (value < 0.0)
					{
						throw new ArgumentOutOfRangeException("value", "Width must be greater than or equal to zero.");
					}
						
					this.width = value;
					
					OnPropertyChanged(() => Width);
					// EndPosition is derived from Width, so bindings to it must be told it changed
					// too. Changing Offset does not raise this, though EndPosition also moves
					// then.
					OnPropertyChanged(() => EndPosition);
				}
			}
		}

		/// <summary>
		/// Gets or sets the end position of the gate in instrument units.
		/// </summary>
		/// <value>The end position of the gate in instrument units.</value>
		public double EndPosition
		{
			get
			{
				return this.Offset + this.Width;
			}
			set
			{
				// Do we need to change anything
				if (this.Width != (value - this.offset))
				{
					// No need to check if value is out of bounds as the Width setter will
					// throw an exception.
					this.Width = value - this.offset;
				}
			}
		}

		/// <summary>
		/// Gets or sets the text format.
		/// </summary>
		public string TextFormat
		{
			get
			{
				return this.textFormat;
			}
			set 
			{
				if (this.textFormat != value)
				{	
					this.textFormat = value;
					// Update the string format
					SetStringFormat();
					OnPropertyChanged(() => TextFormat);
				}
			}
		}

		/// <summary>
		/// Gets or sets the engineering units.
		/// </summary>
		/// <value>The engineering units.</value>
		public string Units
		{
			get
			{
				return this.units;
			}
			set 
			{
				if (this.units != value)
				{
					this.units = value;
					OnPropertyChanged(() => Units);
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			// Example with "F3" and units "us": "Offset: 1.500 us", then a new line, then "Width:
			// 0.250 us". Number formatting follows the current culture.
			return string.Format(CultureInfo.CurrentCulture, this.stringFormat, this.Offset, this.Width, this.Units);
		}
		#endregion

		// Sets the string format using the current textFormat setting
		private void SetStringFormat()
		{
			// Placeholders are 0 for offset, 1 for width and 2 for units. A textFormat containing
			// braces would break the format string and make ToString throw FormatException.
			this.stringFormat = "Offset: {0:" + this.textFormat + "} {2}" + Environment.NewLine + "Width: {1:" + this.textFormat + "} {2}";
		}
	}
}
