#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;

#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
	/// <summary>
	/// Represents a collection of two dimensional data points organized as an 
	/// ordered pair (x, y) within a coordinate system. Each <c>DataSeries</c> 
	/// contains different attributes such as line color, thickness and pattern 
	/// which are applied to each data point of the <c>DataSeries</c>.
	/// </summary>
	public class DataSeries : IEnumerable<Point>, INotifyCollectionChanged, 
		INotifyPropertyChanged
	{
		#region Data

		private Brush lineColor = Brushes.Black;
		private double lineThickness = 1;

		private LinePattern.Style linepattern;
		
		/// <summary>
		/// Both handlers start as empty delegates, so raising them never needs a null check, even
		/// after every subscriber has been removed.
		/// </summary>
		private NotifyCollectionChangedEventHandler collectionChanged = 
			delegate { };
		private PropertyChangedEventHandler propertyChanged =
			delegate { };

		private List<Point> points;

		#endregion

		#region Constructor

		// Constructors
		public DataSeries()
		{
			points = new List<Point>();
		}

		public DataSeries(IEnumerable<Point> collection)
		{
			// The points are copied into a new list, so later changes to the source collection do
			// not affect this series.
			points = new List<Point>(collection);
		}

		#endregion

		#region Events

		// Events
		public event NotifyCollectionChangedEventHandler CollectionChanged
		{
			add { collectionChanged += value; }
			remove { collectionChanged -= value; }
		}
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { propertyChanged += value; }
			remove { propertyChanged -= value; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the color of the line
		/// </summary>
		/// <value>The brush.</value>
		public Brush LineColor
		{
			get { return lineColor; }
			set
			{
				if (value != lineColor)
				{
					lineColor = value;

					OnPropertyChanged("LineColor");
				}
			}
		}
		/// <summary>
		/// Gets or sets the thickness of the line
		/// </summary>
		/// <value>The thickness.</value>
		public double LineThickness
		{
			get { return lineThickness; }
			set
			{
				if (value != lineThickness)
				{
					lineThickness = value;

					OnPropertyChanged("LineThickness");
				}
			}
		}

		/// <summary>
		/// Gets or sets the style (pattern) of line style
		/// </summary>
		/// <value>The pattern.</value>
		public LinePattern.Style Linepattern
		{
			get { return linepattern; }
			set
			{
				if (value != linepattern)
				{
					linepattern = value;
					OnPropertyChanged("Linepattern");
				}
			}
		}

		#endregion

		#region IList<Point> Members

		/// <summary>
		/// Property to get the number of points on the <c>DataSeries</c>
		/// </summary>
		/// <value>The number of data points.</value>
		public int Count
		{
			get { return points.Count; }
		}

		/// <summary>
		/// Getter/Setter to indexer within the series of points
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Point this[int index]
		{
			get { return points[index]; }
			set
			{
				// The old point is read first, so a bad index throws before the list changes or
				// any event is raised.
				Point oldPoint = points[index];
				points[index] = value;

				NotifyCollectionChangedEventArgs e =
					new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Replace, value, oldPoint, index);
				OnCollectionChanged(e);
			}
		}

		#endregion

		#region IEnumerable<Point> Members

		public IEnumerator<Point> GetEnumerator()
		{
			return points.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator
			System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Collection Methods

		public void Clear()
		{
			points.Clear();

			// "Item[]" is the name WPF bindings use for indexer changes; Count and the indexer are
			// both announced before the Reset.
			OnPropertyChanged("Count");
			OnPropertyChanged("Item[]");
			OnCollectionChanged(
				new NotifyCollectionChangedEventArgs(
				NotifyCollectionChangedAction.Reset));
		}

		public void Add(Point point)
		{
			points.Add(point);

			NotifyCollectionChangedEventArgs e = 
				  new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Add, point);
			OnCollectionChanged(e);
		}

		public void AddRange(IEnumerable<Point> collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");

			// A single Reset is raised rather than a multi-item Add, because WPF collection views
			// reject range actions.
			points.AddRange(collection);

			OnPropertyChanged("Count");
			OnPropertyChanged("Item[]");
			OnCollectionChanged(
				new NotifyCollectionChangedEventArgs(
				NotifyCollectionChangedAction.Reset));
		}




		/// <summary>
		/// Replaces the entire contents of this series with the specified 
		/// collection. This operation is equivalent to clearing the contents of 
		/// this series and adding all the objects in the collection. No 
		/// collection-changed notification is raised for each individual object 
		/// of the argument collection, nor is the index of these objects ever 
		/// accessed. The notification that is raised indicates to the user that 
		/// a dramatic change has occurred in this series's contents.
		/// </summary>
		/// <param name="collection">Collection of data to add</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="collection">collection</paramref> is null.
		/// </exception>
		public void Replace(IEnumerable<Point> collection)
		{
			// The null check comes before Clear so that a null argument leaves the existing points
			// untouched.
			if (collection == null)
				throw new ArgumentNullException("collection");

			points.Clear();

			points.AddRange(collection);

			OnPropertyChanged("Count");
			OnPropertyChanged("Item[]");

			OnCollectionChanged(
				new NotifyCollectionChangedEventArgs(
				NotifyCollectionChangedAction.Reset));
		}

		#endregion

		#region Proximity Methods

		/// <summary>
		/// Get the index of the data point on the <c>DataSeries</c> 
		/// that is closest to the specified value.
		/// </summary>
		/// <param name="xValue">value to use</param>
		/// <returns>index of the requested data point</returns>
		public int GetIndexOfNearestPointTo(double xValue)
		{
			if (Count == 0)
				return -1;

			if (Count == 1)
				return 0;

			// Assumes points are sorted by ascending X; the early returns clamp any value outside
			// the first and last X to the end indices.
			if (xValue <= this[0].X)
				return 0;

			if (xValue >= this[Count - 1].X)
				return Count - 1;

			bool closestToNext = false;
			int nextIndex = 1;

			// With ascending X this loop always breaks, because xValue is below the last X here;
			// the fallback after it is only reached when the points are not sorted.
			for (; nextIndex < Count; nextIndex++)
			{
				if (xValue == this[nextIndex].X)
				{
					closestToNext = true;
					break;
				}
				else if (xValue < this[nextIndex].X)
				{
					// Picks the nearer neighbour, and a tie goes to the upper point. With X = 0,
					// 10, 20: xValue 14 gives 4 < 6, so index 1; xValue 15 gives 5 < 5 false, so
					// index 2.
					if (xValue - this[nextIndex - 1].X <
						this[nextIndex].X - xValue)
						nextIndex--;

					closestToNext = true;
					break;
				}
			}

			// this will only be false if the for-loop completes without breaking out.
			if (!closestToNext)
				nextIndex = Count - 1;

			return nextIndex;
		}

		/// <summary>
		/// Get the data point on the <c>DataSeries</c> 
		/// that is closest to the specified value.
		/// </summary>
		/// <param name="xValue">value to use</param>
		/// <returns>the requested data point</returns>
		public Point GetNearestPointTo(double xValue)
		{
			int index = GetIndexOfNearestPointTo(xValue);

			// An empty series has no nearest point, so (NaN, NaN) is returned instead of throwing.
			if (index == -1)
				return new Point(Double.NaN, Double.NaN);

			return this[index];
		}

		#endregion

		#region OnXXX Methods

		protected void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			collectionChanged(this, e);
		}

		private void OnPropertyChanged(string propertyName)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
