using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>Encapsulates plot data for a graph where the x-series is divided into sections. 
    /// Each section of the x-series can have repeated values (i.e. re-trace).</summary>
    public class MultiSectionDataTrace : BaseDataTrace, IMultiSectionDataTrace
    {
        #region Private Fields

        /// <summary>
        /// Each entry gives the StartIndex and Length of one contiguous run of Items. Entries are
        /// kept in the order the runs were added.
        /// </summary>
        private Collection<TraceSectionInfo> sectionInformation;
        /// <summary>
        /// This wraps sectionInformation rather than copying it. Callers see later section changes
        /// but cannot edit the list.
        /// </summary>
        private ReadOnlyCollection<TraceSectionInfo> readOnlySectionInformation;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="MultiSectionDataTrace"/> class.</summary>
        /// <param name="title">The title of the plot.</param>
        /// <param name="xSeriesTitle">The title of the x-axis in the plot.</param>
        /// <param name="xSeriesUnits">The units of the x-axis in the plot.</param>
        /// <param name="xSeriesDisplayAction">The action performed when displaying the x-axis value.</param>
        /// <param name="xSeriesMappingFunction">The function used for mapping the x-coordinates for displaying.</param>
        /// <param name="ySeriesTitle">The title of the y-axis in the plot.</param>
        /// <param name="ySeriesUnits">The units of the y-axis in the plot.</param>
        /// <param name="ySeriesDisplayAction">The action performed when displaying the y-axis value.</param>
        /// <param name="ySeriesMappingFunction">The function used for mapping the x-coordinates for displaying.</param>
        public MultiSectionDataTrace(string title, string xSeriesTitle, string xSeriesUnits,
            ReadoutDisplayAction xSeriesDisplayAction, Func<double, double> xSeriesMappingFunction,
            string ySeriesTitle, string ySeriesUnits, ReadoutDisplayAction ySeriesDisplayAction,
            Func<double, double> ySeriesMappingFunction)
            : base(title, xSeriesTitle, xSeriesUnits, xSeriesDisplayAction, xSeriesMappingFunction,
            ySeriesTitle, ySeriesUnits, ySeriesDisplayAction, ySeriesMappingFunction,
            new Pen(Brushes.Transparent, 1.0), "MultiSectionLinePlot")
        {
            // The list must exist before the read-only wrapper is built over it on the next line.
            sectionInformation = new Collection<TraceSectionInfo>();
            readOnlySectionInformation = new ReadOnlyCollection<TraceSectionInfo>(sectionInformation);
        }

        /// <summary>Initializes a new instance of the <see cref="MultiSectionDataTrace"/> class.</summary>
        /// <param name="title">The title of the plot.</param>
        /// <param name="xSeriesTitle">The title of the x-axis in the plot.</param>
        /// <param name="xSeriesUnits">The units of the x-axis in the plot.</param>
        /// <param name="xSeriesDisplayAction">The action performed when displaying the x-axis value.</param>
        /// <param name="ySeriesTitle">The title of the y-axis in the plot.</param>
        /// <param name="ySeriesUnits">The units of the y-axis in the plot.</param>
        /// <param name="ySeriesDisplayAction">The action performed when displaying the y-axis value.</param>
        public MultiSectionDataTrace(string title, string xSeriesTitle, string xSeriesUnits,
            ReadoutDisplayAction xSeriesDisplayAction,
            string ySeriesTitle, string ySeriesUnits, ReadoutDisplayAction ySeriesDisplayAction)
            : this(title, xSeriesTitle, xSeriesUnits, xSeriesDisplayAction, null,
            ySeriesTitle, ySeriesUnits, ySeriesDisplayAction, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="MultiSectionDataTrace"/> class.</summary>
        /// <param name="title">The title of the plot.</param>
        /// <param name="xSeriesTitle">The title of the x-axis in the plot.</param>
        /// <param name="xSeriesUnits">The units of the x-axis in the plot.</param>
        /// <param name="ySeriesTitle">The title of the y-axis in the plot.</param>
        /// <param name="ySeriesUnits">The units of the y-axis in the plot.</param>
        public MultiSectionDataTrace(string title, string xSeriesTitle, string xSeriesUnits,
            string ySeriesTitle, string ySeriesUnits)
            : this(title, xSeriesTitle, xSeriesUnits, ReadoutDisplayAction.Nothing,
            ySeriesTitle, ySeriesUnits, ReadoutDisplayAction.Nothing)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="MultiSectionDataTrace"/> class.</summary>
        /// <param name="title">The title of the plot.</param>
        public MultiSectionDataTrace(string title)
            : this(title, "X", string.Empty, "Y", string.Empty)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the section information.</summary>
        public ReadOnlyCollection<TraceSectionInfo> SectionInformation
        {
            get
            {
                return readOnlySectionInformation;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>Adds the data points in <paramref name="dataPoints"/> to the end of the set of data points as a new section.
        /// The data is not drawn until the <seealso cref="IDataTrace.IsDirty"/> 
        /// property is set to True.  This can be done during changes to multiple traces (see Remarks for details).</summary>
        /// <param name="dataPoints">The collection of data points to be added to the end of the set of data points.</param>
        public void AddSection(ICollection<Point> dataPoints)
        {
            // Calculate the start index. 
            int index = Items.Count;

            // Get the length of the section.
            int length = dataPoints.Count;

            // Create the TraceSectionInfo object and save it.
            TraceSectionInfo traceSectionInformation = new TraceSectionInfo(index, length);
            // The start index is taken before the points are appended. For example, with 10 points
            // already held, a 4-point section is recorded as (10, 4). An empty collection records
            // a zero-length section. The base AddRange is called because this class's own AddRange
            // throws.
            sectionInformation.Add(traceSectionInformation);

            // Add the data points.
            base.AddRange(dataPoints);
        }

        /// <summary>Replaces all the data points with the data points in the <paramref name="sections"/> collection,
        /// and separates each provided collection into sections. The data is not drawn until the
        /// <seealso cref="IDataTrace.IsDirty"/> property is set to True.  This can be done during changes to
        /// multiple traces (see Remarks for details).</summary>
        /// <param name="sections">The sections to be used as the new data.</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "We are ok with the nested type.")]
        public void ReplaceSections(Collection<ICollection<Point>> sections)
        {
            // Clear the section information.
            sectionInformation.Clear();

            // Create a list of all the data.
            Collection<Point> dataToAdd = new Collection<Point>();

            // Start indexes count from the front of the combined list, which becomes the whole
            // point set. For example, sections of 3 and 5 points become (0, 3) and (3, 5).
            foreach (ICollection<Point> section in sections)
            {
                // Calculate the start index. 
                int index = dataToAdd.Count;

                // Get the length of the section.
                int length = section.Count;

                // Create the TraceSectionInfo object and save it.
                TraceSectionInfo traceSectionInformation = new TraceSectionInfo(index, length);
                sectionInformation.Add(traceSectionInformation);

                // Add the section to the data collection.
                foreach (Point dataPoint in section)
                {
                    dataToAdd.Add(dataPoint);
                }
            }

            // The base Replace is called because this class's Replace throws. The points are
            // swapped in one call after all section entries are built.
            base.Replace(dataToAdd);
        }

        /// <summary>Clears the sections and removes all the data points stored in the object.
        /// The data will not be reset until the <seealso cref="IDataTrace.IsDirty"/> property is set to True.</summary>  
        public void ClearSections()
        {
            // Clear the section information.
            sectionInformation.Clear();

            // Clear the data points.
            base.Clear();
        }

        /// <summary>Gets the value at the position provided.  This will return the value at the nearest 
        /// x-axis value (in the horizontal axis).</summary>
        /// <param name="position">The position as a value in the x-axis.</param>
        /// <returns>The value in the trace at that position.</returns>
        public Point GetValueAt(double position)
        {
            // An empty trace, or one with no recorded sections, falls through to the default Point
            // (0, 0) at the end.
            if (Items.Count > 0)
            {
                // The search assumes X ascends within each section and from one section to the
                // next.
                for (int i = 0; i < SectionInformation.Count; i++)
                {
                    int startIndex = SectionInformation[i].StartIndex;
                    int endIndex = startIndex + (SectionInformation[i].Length - 1);

                    // A position left of all data snaps to the very first point, and a position
                    // right of all data snaps to the very last point.
                    if (i == 0 && position <= Items[0].X)
                    {
                        return Items[0];
                    }

                    if (i == (SectionInformation.Count - 1) &&
                        position >= Items[Items.Count - 1].X)
                    {
                        return Items[Items.Count - 1];
                    }

                    // An empty section holds no points to compare against.
                    if (SectionInformation[i].Length == 0)
                    {
                        continue;
                    }

                    // Reaching here for a later section means the position lay past the previous
                    // section's end. A position in the gap between sections therefore snaps to the
                    // start of the next section.
                    if (position <= Items[startIndex].X)
                    {
                        return Items[startIndex];
                    }

                    // The position lies beyond this section, so the next section is tried.
                    if (position >= Items[endIndex].X)
                    {
                        continue;
                    }

                    // Binary search until we get the 2 values which straddle the provided value.
                    int low = startIndex;
                    int high = endIndex;

                    do
                    {
                        // The straddle check below uses midpoint + 1, and the next check uses
                        // midpoint - 1.
                        int midpoint = low + ((high - low) / 2);

                        // Check to see if we hit between the the value above and below. 
                        if (position >= Items[midpoint].X &&
                            position <= Items[midpoint + 1].X)
                        {
                            // Return the nearest one.
                            if (Math.Abs(Items[midpoint].X - position) <=
                                Math.Abs(Items[midpoint + 1].X - position))
                            {
                                // On equal distance the lower index wins because the comparison is
                                // "<=". For example, position 1.5 between X = 1 and X = 2 returns
                                // the X = 1 point.
                                return Items[midpoint];
                            }
                            else
                            {
                                return Items[midpoint + 1];
                            }
                        }

                        // Check to see if the value matches the one below. 
                        if (position >= Items[midpoint - 1].X &&
                            position <= Items[midpoint].X)
                        {
                            // Return the nearest one.
                            if (Math.Abs(Items[midpoint - 1].X - position) <=
                                Math.Abs(Items[midpoint].X - position))
                            {
                                return Items[midpoint - 1];
                            }
                            else
                            {
                                return Items[midpoint];
                            }
                        }

                        // Check to see if the value indicates high or low.
                        if (position < Items[midpoint].X)
                        {
                            high = midpoint;
                        }
                        else
                        {
                            low = midpoint;
                        }
                    }
                    while (low != high);

                    // Reached only when the search range collapses to a single index without a
                    // straddling pair.
                    return Items[low];
                }
            }

            return new Point();
        }

        /// <summary>Gets the index of the data point at the position provided.  This will return the index nearest
        /// x-axis value (in the horizontal axis).</summary>
        /// <param name="position">The position as a value in the x axis.</param>
        /// <returns>The value in the trace at that position.</returns>
        public int GetIndexAt(double position)
        {
            Point point = GetValueAt(position);

            // IndexOf matches on point value. With duplicate points, such as a re-trace repeating
            // (1, 2), the first occurrence's index is returned.
            return IndexOf(point);
        }

        /// <summary>This is to hide the base class method.</summary>
        /// <param name="dataPoints">Ignored.</param> 
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            Justification = "This method used to hide the base class method.")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "This method used to hide the base class method.")]
        public new void AddRange(ICollection<Point> dataPoints)
        {
            // "new" only hides the member for calls made through a MultiSectionDataTrace
            // reference. Calls through the base type or an interface reach the base method, and
            // those calls do not update the section list.
            throw new NotSupportedException("Adding a range of data points is not supported.");
        }

        /// <summary>This is to hide the base class method (and force the use of ReplaceSections).</summary>
        /// <param name="dataPoints">Ignored.</param> 
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            Justification = "This method used to hide the base class method.")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "This method used to hide the base class method.")]
        [Obsolete("Replace is not supported, use ReplaceSections.")]
        public new void Replace(ICollection<Point> dataPoints)
        {
            // [Obsolete] turns direct calls into compile-time warnings, and any call that still
            // gets through throws at run time.
            throw new NotSupportedException("Replacing data points is not supported, " +
                                                "use the ReplaceSections method.");
        }

        /// <summary>This is to hide the base class method (and force the use of ClearSections).</summary>
        [Obsolete("Clear is not supported, use ClearSections.")]
        public new void Clear()
        {
            // Section entries and points must be cleared together, so only ClearSections clears
            // them.
            throw new NotSupportedException("Clearing data points is not supported, " +
                                                "use the ClearSections method.");
        }
        #endregion
    }

}
