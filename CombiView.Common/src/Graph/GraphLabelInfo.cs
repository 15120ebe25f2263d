using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// Class that defines the content and position of a label within the view port of a graph.
	/// </summary>
	public class GraphLabelInfo : BindableObject
	{
		#region Private Fields
		private Point position;
		private FormattedText formattedText;
		/// <summary>
		/// Defaults to false, so a new label stays hidden until Visible is set.
		/// </summary>
		private bool visibile;
		#endregion // Private Fields

		#region Public Methods
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphLabelInfo"/> class.
		/// </summary>
		/// <param name="formattedText">The content of the label.</param>
		/// <param name="position">The position of the label in graph pixels.</param>
		public GraphLabelInfo(FormattedText formattedText, Point position)
		{
			// No notifications are raised from the constructor. A null FormattedText is accepted
			// as it is.
			this.formattedText = formattedText;
			this.position = position;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or Sets a point that represents the position of the label relative to some
		/// object's coordinate system.
		/// </summary>
		public Point Position
		{
			set 
			{ 
				if (this.position != value)
				{
					this.position = value;
					OnPropertyChanged(() => Position);
				}
			}
			get { return this.position; }
		}

		/// <summary>
		/// Gets or Sets the string portion Specified the Graph Label.
		/// </summary>
		public FormattedText FormattedText
		{
			set 
			{
				// This is a reference comparison. A new FormattedText with identical content still
				// raises a change.
				if (this.formattedText != value)
				{
					this.formattedText = value;
					OnPropertyChanged(() => FormattedText);
				}
			}
			get { return this.formattedText; }
		}

		/// <summary>
		/// Gets or Sets if the label is visible
		/// </summary>
		public bool Visible
		{
			set 
			{ 
				if (this.visibile != value)
				{
					this.visibile = value;
					OnPropertyChanged(() => Visible);
				}
			}
			get { return this.visibile; }
		}
		#endregion // Public Properties
	}
}
