using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>
    /// Plotted trace whose points are the collection items; GetValueAt assumes they are sorted by
    /// ascending X. Property setters raise PropertyChanged only when the value actually changes.
    /// </summary>
    public abstract class BaseDataTrace : ObservableCollection<Point>, IDataTrace
    {
        private string title;
        private string xSeriesTitle;
        private string xSeriesUnits;
        private string ySeriesTitle;
        private string ySeriesUnits;
        private ReadoutDisplayAction xSeriesDisplayAction;
        private Func<double, double> xSeriesMappingFunction;
        private ReadoutDisplayAction ySeriesDisplayAction;
        private Func<double, double> ySeriesMappingFunction;
        private Pen pen;
        private string tracePlotterTypeName;
        private object settings;
        private bool supressCollectionChangedEvent;
        
        /// <summary>
        /// Mapping functions may be null; the shorter constructors pass null for both and
        /// ReadoutDisplayAction.Nothing for both display actions.
        /// </summary>
        protected BaseDataTrace(string title, string xSeriesTitle, string xSeriesUnits, 
            ReadoutDisplayAction xSeriesDisplayAction, Func<double, double> xSeriesMappingFunction,
            string ySeriesTitle, string ySeriesUnits, ReadoutDisplayAction ySeriesDisplayAction, 
            Func<double, double> ySeriesMappingFunction, Pen pen, string tracePlotterTypeName)
        {
            this.title = title;
            this.xSeriesTitle = xSeriesTitle;
            this.xSeriesUnits = xSeriesUnits;
            this.xSeriesDisplayAction = xSeriesDisplayAction;
            this.xSeriesMappingFunction = xSeriesMappingFunction;
            this.ySeriesTitle = ySeriesTitle;
            this.ySeriesUnits = ySeriesUnits;
            this.ySeriesDisplayAction = ySeriesDisplayAction;
            this.ySeriesMappingFunction = ySeriesMappingFunction;
            this.tracePlotterTypeName = tracePlotterTypeName;
            // Assigned through the property, not the field, so the pen gets frozen here too; a
            // null pen would throw inside the setter.
            this.Pen = pen;
        }

        protected BaseDataTrace(string title, string xSeriesTitle, string xSeriesUnits,
            ReadoutDisplayAction xSeriesDisplayAction, 
            string ySeriesTitle, string ySeriesUnits, ReadoutDisplayAction ySeriesDisplayAction,
            Pen pen, string tracePlotterTypeName)
            : this(title, xSeriesTitle, xSeriesUnits, xSeriesDisplayAction, null,
            ySeriesTitle, ySeriesUnits, ySeriesDisplayAction, null, pen, tracePlotterTypeName)
        {
        }

        protected BaseDataTrace(string title, string xSeriesTitle, string xSeriesUnits,
            string ySeriesTitle, string ySeriesUnits,
            Pen pen, string tracePlotterTypeName)
            : this(title, xSeriesTitle, xSeriesUnits, ReadoutDisplayAction.Nothing,
            ySeriesTitle, ySeriesUnits, ReadoutDisplayAction.Nothing, pen, tracePlotterTypeName)
        {
        }

        /// <summary>
        /// Defaults the axis titles to "X" and "Y" with empty units.
        /// </summary>
        protected BaseDataTrace(string title, Pen pen, string tracePlotterTypeName)
            : this(title, "X", string.Empty, "Y", string.Empty, pen, tracePlotterTypeName)
        {
        }

        /// <summary>
        /// A transparent one-unit-wide pen gives a trace that draws nothing visible until a real
        /// pen is set.
        /// </summary>
        protected BaseDataTrace(string title, string tracePlotterTypeName)
            : this(title, new Pen(Brushes.Transparent, 1), tracePlotterTypeName)
        {
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                if (this.title != value)
                {
                    this.title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the X series.
        /// </summary>
        public string XSeriesTitle
        {
            get
            {
                return this.xSeriesTitle;
            }
            set
            {
                if (
                    this.xSeriesTitle != value)
                {
                    this.xSeriesTitle = value;
                    OnPropertyChanged("XSeriesTitle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the X units.
        /// </summary>
        public string XSeriesUnits
        {
            get
            {
                return this.xSeriesUnits;
            }
            set
            {
                if (
                    this.xSeriesUnits != value)
                {
                    this.xSeriesUnits = value;
                    OnPropertyChanged("XSeriesUnits");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the Y series.
        /// </summary>
        public string YSeriesTitle
        {
            get
            {
                return this.ySeriesTitle;
            }
            set
            {
                if (
                    this.ySeriesTitle != value)
                {
                    this.ySeriesTitle = value;
                    OnPropertyChanged("YSeriesTitle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the Y units.
        /// </summary>
        public string YSeriesUnits
        {
            get
            {
                return this.ySeriesUnits;
            }
            set
            {
                if (
                    this.ySeriesUnits != value)
                {
                    this.ySeriesUnits = value;
                    OnPropertyChanged("YSeriesUnits");
                }
            }
        }

        /// <summary>
        /// Gets or sets the X series display action.
        /// </summary>
        public ReadoutDisplayAction XSeriesDisplayAction
        {
            get
            {
                return this.xSeriesDisplayAction;
            }
            set
            {
                if (this.xSeriesDisplayAction != value)
                {
                    this.xSeriesDisplayAction = value;
                    OnPropertyChanged("XSeriesDisplayAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets the X series mapping function.
        /// </summary>
        public Func<double, double> XSeriesMappingFunction
        {
            get
            {
                return this.xSeriesMappingFunction;
            }
            set
            {
                // Delegates compare by target and method, so assigning an equivalent delegate
                // raises no notification.
                if (this.xSeriesMappingFunction != value)
                {
                    this.xSeriesMappingFunction = value;
                    OnPropertyChanged("XSeriesMappingFunction");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Y series display action.
        /// </summary>
        public ReadoutDisplayAction YSeriesDisplayAction
        {
            get
            {
                return this.ySeriesDisplayAction;
            }
            set
            {
                if (this.ySeriesDisplayAction != value)
                {
                    this.ySeriesDisplayAction = value;
                    OnPropertyChanged("YSeriesDisplayAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Y series mapping function.
        /// </summary>
        public Func<double, double> YSeriesMappingFunction
        {
            get
            {
                return this.ySeriesMappingFunction;
            }
            set
            {
                if (this.ySeriesMappingFunction != value)
                {
                    this.ySeriesMappingFunction = value;
                    OnPropertyChanged("YSeriesMappingFunction");
                }
            }
        }

        /// <summary>
        /// Gets or sets the pen.
        /// </summary>
        public Pen Pen
        {
            get
            {
                return this.pen;
            }
            set
            {
                if (this.pen != value)
                {
                    this.pen = value;
                    // Freezing makes the pen read-only and usable across threads; a pen that
                    // cannot freeze is kept as is and stays mutable. A null pen is stored as is.
                    if (this.pen != null && this.pen.CanFreeze && !this.pen.IsFrozen)
                    {
                        this.pen.Freeze();
                    }

                    OnPropertyChanged("Pen");
                }
            }
        }

        /// <summary>
        /// Gets the type name of the trace plotter.
        /// </summary>
        public string TracePlotterTypeName
        {
            get
            {
                return this.tracePlotterTypeName;
            }

            protected set
            {
                if (this.tracePlotterTypeName != value)
                {
                    this.tracePlotterTypeName = value;
                    OnPropertyChanged("TracePlotterTypeName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public virtual object Settings
        {
            get
            {
                return this.settings;
            }
            // Unlike the other properties, this raises no PropertyChanged.
            set
            {
                this.settings = value;
            }
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="dataPoints">The data points.</param>
        public void AddRange(ICollection<Point> dataPoints)
        {
            // Items are added straight to the inner list so each point raises no event; one Reset
            // notification follows.
            supressCollectionChangedEvent = true;
            foreach (Point point in dataPoints)
            {
                this.Items.Add(point);
            }

            supressCollectionChangedEvent = false;
            // A Reset is sent because bound views do not accept multi-item Add events. The flag is
            // not reset if enumeration throws, which would silence later events.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
        
        /// <summary>
        /// Replaces the specified new items.
        /// </summary>
        /// <param name="dataPoints">The data points.</param>
        public void Replace(ICollection<Point> dataPoints)
        {
            // Clear and refill without per-item events, then send a single Reset, because a mix of
            // removals and additions cannot be described in one event.
            supressCollectionChangedEvent = true;
            this.Items.Clear();
            foreach (Point point in dataPoints)
            {
                this.Items.Add(point);
            }

            supressCollectionChangedEvent = false;
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Hides the base enumerator only to expose the typed IEnumerator&lt;Point&gt;; it behaves
        /// the same.
        /// </summary>
        public new IEnumerator<Point> GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.title;
        }

        /// <summary>
        /// Gets the point nearest to the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        public Point GetValueAt(double position)
        {
            // An empty trace returns default(Point), that is (0, 0), which cannot be told apart
            // from a real point at the origin.
            if (this.Count > 0)
            {
                // Positions outside the X range clamp to the first or last point. This also
                // ensures index-1 and index+1 stay in range in the search below when there are at
                // least three points.
                if (position <= this[0].X)
                {
                    return this[0];
                }

                if (position >= this[this.Count - 1].X)
                {
                    return this[this.Count - 1];
                }

                int begin = 0;
                int end = this.Count - 1;
                int index;
                do
                {
                    // Binary search over the gap between neighbouring points. Example: X = 0, 10,
                    // 20, 30 and position 12 gives index 1, a hit between 10 and 20, returning 10
                    // because |10-12| <= |20-12|.
                    index = begin + ((end - begin) / 2);
                    if ((position >= this[index].X) && (position <= this[index + 1].X))
                    {
                        // On a tie the lower-X point wins.
                        return Math.Abs(this[index].X - position) <= Math.Abs(this[index + 1].X - position) ? this[index] : this[index + 1];
                    }
                    else if ((position >= this[index - 1].X) && (position <= this[index].X))
                    {
                        // Reached when index is 0 only if the first test failed, which the
                        // clamping above rules out for position inside the range.
                        return Math.Abs(this[index - 1].X - position) <= Math.Abs(this[index].X - position) ? this[index - 1] : this[index];
                    }
                    else if (position < this[index].X)
                    {
                        end = index;
                    }
                    else
                    {
                        begin = index;
                    }
                }
                while (begin != end);

                // Reached only when begin meets end without a bracket hit, for example with
                // unsorted data.
                return this[begin];
            }

            return default(Point);
        }

        /// <summary>
        /// IndexOf matches by value, so duplicate points give the first index; an empty trace
        /// returns the index of (0, 0), usually -1.
        /// </summary>
        public int GetIndexAt(double position)
        {
            return this.IndexOf(this.GetValueAt(position));
        }

        /// <summary>
        /// Called when collection changed.
        /// </summary>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Lets AddRange and Replace batch changes into one notification.
            if (!supressCollectionChangedEvent)
            {
                base.OnCollectionChanged(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
