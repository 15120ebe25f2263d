namespace Rendalor.SELNOVAN.CombiView.Viewer.Printing
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Media;
	using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
	using Rendalor.SELNOVAN.CombiView.UI;
	using System.Windows.Controls;
	using Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters;
	using System.Globalization;

    public class ResultsTablesDocument : FlowDocument 
	{
        /// <summary>
        /// String to replace a null (include results for non-numeric results).
        /// </summary>
        private const string NullResultValueString = "---";

		/// <summary>
		/// The settings for a test sequence and its recorded results.
		/// </summary>
		private IAnalysisSettings settings;

		/// <summary>
		/// The typeface to use for text in the document.
		/// </summary>
		private Typeface typeface;

		/// <summary>
		/// Font size to use in the document.
		/// </summary>
		private double fontSize;

		/// <summary>
		/// Margin size around the pages in the document.
		/// </summary>
		private Thickness margin;

		/// <summary>
		/// The page's size.
		/// </summary>
		private Size pageSize;

		/// <summary>
		/// Style for the header row for a results table.
		/// </summary>
		private Style tableHeaderRowStyle;

		/// <summary>
		/// Style for data rows in a results tables.
		/// </summary>
		private Style tableDataRowStyle;

		/// <summary>
		/// Initializes a new instance of the ResultsTablesDocument class.
		/// </summary>
		/// <param name="settings">The settings for a test sequence and its recorded results.</param>
		/// <param name="typeface">The typeface to use for text in the document.</param>
		/// <param name="fontSize">Font size to use in the document.</param>
		/// <param name="margin">Margin size around the pages in the document.</param>
		/// <param name="pageSize">The page's size.</param>
		public ResultsTablesDocument(IAnalysisSettings settings, Typeface typeface, double fontSize, Thickness margin, Size pageSize)
		{
			// All styling below reads from these fields, so they are assigned first.
			this.settings = settings;
			this.typeface = typeface;
			this.fontSize = fontSize;
			this.margin = margin;
			this.pageSize = pageSize;

			this.FontFamily = this.typeface.FontFamily;
			this.FontSize = this.fontSize;
			this.PageWidth = this.pageSize.Width;
			this.PageHeight = this.pageSize.Height;
			// Max sizes equal the page size so the flow layout cannot widen pages beyond it.
			this.MaxPageWidth = this.PageWidth;
			this.MaxPageHeight = this.PageHeight;
			this.PagePadding = new Thickness(
				this.margin.Left,
				this.margin.Top,
				this.margin.Right,
				this.margin.Bottom);
			this.ColumnGap = 0;
			// A single column spans the full width between the padding with no gap. For example,
			// 816 wide with 96 left and right padding gives 624.
			this.ColumnWidth = this.PageWidth - (this.PagePadding.Left + this.PagePadding.Right);

			// Styles target TableRowGroup because they are applied to whole row groups, not to
			// single rows.
			this.tableHeaderRowStyle = new Style(typeof(TableRowGroup));
			this.tableHeaderRowStyle.Setters.Add(new Setter(Block.FontFamilyProperty, this.FontFamily));
			this.tableHeaderRowStyle.Setters.Add(new Setter(Block.FontSizeProperty, this.FontSize));
			this.tableHeaderRowStyle.Setters.Add(new Setter(Block.FontWeightProperty, FontWeights.Bold));
			this.tableHeaderRowStyle.Setters.Add(new Setter(Block.BackgroundProperty, Brushes.LightGray));

			this.tableDataRowStyle = new Style(typeof(TableRowGroup));
			this.tableDataRowStyle.Setters.Add(new Setter(Block.FontFamilyProperty, this.FontFamily));
			this.tableDataRowStyle.Setters.Add(new Setter(Block.FontSizeProperty, this.FontSize));
			this.tableDataRowStyle.Setters.Add(new Setter(Block.FontWeightProperty, FontWeights.Normal));

			// The title is added before the results, so it is the first block of the document.
			this.AddSettingsName();
			this.AddTestResults();
		}

		/// <summary>
		/// Gets the typeface of the document.
		/// </summary>
		public Typeface Typeface
		{
			get { return this.typeface; }
		}

		/// <summary>
		/// Gets the page size of the document.
		/// </summary>
		public Size PageSize
		{
			get { return this.pageSize; }
		}

		/// <summary>
		/// Gets the margin of the document.
		/// </summary>
		public Thickness Margin
		{
			get { return this.margin; }
		}

		/// <summary>
		/// Gets the public instance properties of the specified Type object.
		/// </summary>
		/// <param name="resultType">The type of object the caller wants to look up.</param>
		/// <returns>A list of the declared public instance properties for the specified class type.</returns>
		private static List<PropertyInfo> GetProperties(Type resultType)
		{
			// DeclaredOnly leaves out properties inherited from base classes, so only members
			// declared on the concrete result type can become columns.
			return new List<PropertyInfo>(
				resultType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
		}

		/// <summary>
		/// True if the measurement's part should be printed, false otherwise.
		/// </summary>
		/// <param name="measurement">The measurement whose part will be printed.</param>
		/// <param name="property">The measurement result's property containing the part to print</param>
		/// <returns>True if the measurement's part should be printed, false otherwise.</returns>
		private static bool IsResultPropertyToPrint(IMeasurementBase measurement, PropertyInfo property)
		{
			// Measurements that are not IMeasurement print every displayed property. Numeric ones
			// print only the parts flagged as valid on that measurement.
			return !(measurement is IMeasurement) ||
				(measurement is IMeasurement && IsValidNumericResultPart((IMeasurement)measurement, property.Name));
		}

		/// <summary>
		/// True if the given property is a valid numeric result part, false otherwise.
		/// </summary>
		/// <param name="numericMeasurement">The measurement containing the property.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <returns>True if the given property is a valid numeric measurement result, false otherwise.</returns>
		private static bool IsValidNumericResultPart(IMeasurement numericMeasurement, string propertyName)
		{
			Dictionary<string, NumericResultPartType> resultPartTypes
				= new Dictionary<string, NumericResultPartType>()
				{
					{ "Current", NumericResultPartType.Current },
					{ "Average", NumericResultPartType.Average },
					{ "Minimum", NumericResultPartType.Minimum },
					{ "Maximum", NumericResultPartType.Maximum },
					{ "LowerLimit", NumericResultPartType.LowerLimit },
					{ "UpperLimit", NumericResultPartType.UpperLimit },
					{ "Passed", NumericResultPartType.Passed },
				};

			// Only properties named in the map above may reach this lookup. Any other name on a
			// numeric result throws KeyNotFoundException. For example, ValidNumericResultParts =
			// Current | Passed prints the Current and Passed columns and hides Average, Minimum,
			// Maximum and both limits.
			return (numericMeasurement.ValidNumericResultParts & resultPartTypes[propertyName]) != NumericResultPartType.None;
		}

		/// <summary>
		/// True if the given property is to contain pass and fail information, false otherwise.
		/// </summary>
		/// <param name="measurement">The measurement containing the property.</param>
		/// <param name="property">The property containing the value.</param>
		/// <returns>True if the given property is to contain pass and fail information, false otherwise.</returns>
		private static bool IsPassFail(IMeasurementBase measurement, PropertyInfo property)
		{
			// Only a numeric measurement's "Passed" column is shown as pass/fail text. A property
			// named Passed on any other measurement is formatted like an ordinary value.
			return measurement is IMeasurement && property.Name == "Passed";
		}

		/// <summary>
		/// Converts the result to its corresponding string value.
		/// </summary>
		/// <param name="result">The result object.</param>
		/// <param name="property">The property containing the value.</param>
		/// <param name="formatString">String format to use.</param>
		/// <returns>The resulting string value.</returns>
		private static string CreateResultString(
			IMeasurementResult result,
			PropertyInfo property,
			string formatString)
		{
			// The value is read by name from the runtime type of the result, so the property must
			// exist and be public on that type.
			object value = result.GetType().InvokeMember(
					property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, result, null);

            return (string)MeasurementResultConverter.Instance.Convert(value, null, formatString, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Converts the result to its corresponding string value.
		/// </summary>
		/// <param name="result">The result object.</param>
		/// <param name="property">The property containing the value.</param>
		/// <returns>The resulting string value.</returns>
		private static string CreatePassFailResultString(
			IMeasurementResult result,
			PropertyInfo property)
		{
			object value = result.GetType().InvokeMember(
				property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, result, null);

            // The TextBlock is passed as the converter parameter for PassFailResultConverter. It
            // is never added to the document.
            TextBlock label = new TextBlock();
            return (string)PassFailResultConverter.Instance.Convert(value, null, label, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the measurement results.
		/// </summary>
		/// <param name="measurement">The measurement whose results will be requested.</param>
		/// <returns>The measurement's results as an enumerable of IMeasurementResult.</returns>
		internal static object GetMeasurementResults(IMeasurementBase measurement)
		{
            object results = measurement.GetType().InvokeMember(
				"Results",
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, measurement, null);

			return results;
		}

		/// <summary>
		/// Adds the name of the settings being printed to the document.
		/// </summary>
		private void AddSettingsName()
		{
            Run run = new Run(this.settings.Name);
            Bold bold = new Bold(run );
            Underline underline = new Underline( bold);
            Paragraph paragraph = new Paragraph(underline);
			paragraph.TextAlignment = TextAlignment.Center;
			paragraph.FontFamily = this.typeface.FontFamily;
            // The document title is twice the body font size. Test titles use 1.5 times.
            paragraph.FontSize = this.fontSize * 2;
			this.Blocks.Add(paragraph);
		}

		/// <summary>
		/// Adds all completed tests' measurement results to the document.
		/// </summary>
		private void AddTestResults()
		{
			foreach (ITestConfiguration test in this.settings.Tests)
			{
				// Tests whose measurements have no results get neither a title nor tables.
				if (test.MeasurementsHaveResults)
				{
					this.AddTestName(test.Name);
					this.CreateTestResultsTables(test);
				}
			}
		}

		/// <summary>
		/// Adds the given test name as a block in the document.
		/// </summary>
		/// <param name="testName">The name of the test.</param>
		private void AddTestName(string testName)
		{
            Run run = new Run(testName);
            Bold bold = new Bold(run );
            Underline underline = new Underline(bold);
            Paragraph paragraph = new Paragraph(underline);
			paragraph.TextAlignment = TextAlignment.Left;
			paragraph.FontFamily = this.typeface.FontFamily;
			paragraph.FontStyle = FontStyles.Italic;
            paragraph.FontSize = this.fontSize * 1.5;
			this.Blocks.Add(paragraph);
		}

		/// <summary>
		/// Creates results tables for the given test.
		/// </summary>
		/// <param name="test">The test.</param>
		private void CreateTestResultsTables(ITestConfiguration test)
		{
			foreach (IMeasurementBase measurement in test.Measurements)
			{
				// create table if there are results for the measurement.
				if (measurement.HasResults)
				{
					this.CreateResultsTable(measurement);
				}
			}
		}

		/// <summary>
		/// Creates a results table for the given measurement.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		private void CreateResultsTable(IMeasurementBase measurement)
		{
			// retrieve measurement result type
			Type measurementType = measurement.GetType().GetInterface("IMeasurement`1");
			// The result type is read from the generic argument of IMeasurement`1, so a
			// measurement without that interface cannot be tabulated and aborts the whole document
			// build.
			if (measurementType == null)
			{
				string message = String.Format(
					"{0} does not implement the IMeasurement<TMeasurementResult> interface.",
					measurement.GetType().Name);
				throw new NotImplementedException(message);
			}

			Type[] genericArguments = measurementType.GetGenericArguments();
			// IMeasurement<TMeasurementResult> has a single type argument, so index 0 is the
			// result type.
			Type resultType = genericArguments[0];

			// get properties of the measurement results.
			List<PropertyInfo> resultTypeProperties = GetProperties(resultType);

			List<string> columnHeaders = new List<string>();
			List<PropertyInfo> resultProperties = new List<PropertyInfo>();

            // Properties are kept only if they carry DisplayedMeasurementResultValueAttribute and
            // pass the per-measurement filter. The header comes from the attribute, which ties
            // each header to its property one-to-one.
            foreach (PropertyInfo property in resultTypeProperties)
			{
                DisplayedMeasurementResultValueAttribute attribute = Helpers.GetDisplayedMeasurementResultValueAttribute(property);
                if (attribute != null && IsResultPropertyToPrint(measurement, property))
				{
                    resultProperties.Add(property);
                    columnHeaders.Add(attribute.HeaderText);
				}
			}

			// create table for these results.
            Table table = new Table();
            table.CellSpacing = 5;

			// create, style and add header row group.
            TableRowGroup headerRowGroup = new TableRowGroup();
            headerRowGroup.Style = this.tableHeaderRowStyle;
            // The header group is added before the data group so headers render first. AddTableRow
            // also needs the group already attached to its Table.
            table.RowGroups.Add(headerRowGroup);

			// create table row group.
            TableRowGroup tableRowGroup = new TableRowGroup();
            tableRowGroup.Style = this.tableDataRowStyle;
            table.RowGroups.Add(tableRowGroup);

			// create and add first column.
            TableColumn firstColumn = new TableColumn();
            // The heading column gets 2 star units and each value column 1. With 4 value columns
            // the heading takes 2/6 of the width and each value 1/6.
            firstColumn.Width = new GridLength(2, GridUnitType.Star);
            table.Columns.Add(firstColumn);

			// add columns for result values
			for (int i = 0; i < resultProperties.Count; i++)
			{
                TableColumn column = new TableColumn();
                column.Width = new GridLength(1, GridUnitType.Star);
                table.Columns.Add(column);
			}

			// add header row
            AddHeaderRow(headerRowGroup, measurement.Name, columnHeaders);

			// create rows and add for measurement results
			object results = GetMeasurementResults(measurement);
			// Results is fetched by reflection as an object, so it must implement IEnumerable and
			// hold only IMeasurementResult items. Anything else throws at runtime.
			foreach (IMeasurementResult measurementResult in (System.Collections.IEnumerable)results)
			{
				this.AddResultToTable(tableRowGroup, measurement, measurementResult, resultProperties, columnHeaders);
			}

			this.Blocks.Add(table);
		}

		/// <summary>
		/// Adds the header row to the given table.
		/// </summary>
		/// <param name="tableRowGroup">The table row group for the table.</param>
		/// <param name="measurementName">The name of the measurement.</param>
		/// <param name="columnHeaders">A list of heading names for the remaining table columns.</param>
		private void AddHeaderRow(TableRowGroup tableRowGroup, string measurementName, List<string> columnHeaders)
		{
			this.AddTableRow(tableRowGroup, measurementName, columnHeaders);
		}

		/// <summary>
		/// Adds the given result to the given table.
		/// </summary>
		/// <param name="tableRowGroup">The table row group for the table.</param>
		/// <param name="measurement">The measurement that generated the result.</param>
		/// <param name="result">The measurement result.</param>
		/// <param name="resultProperties">A list of result property names.</param>
		/// <param name="columnHeaders">A list of heading names for the remaining table columns.</param>
		private void AddResultToTable(
			TableRowGroup tableRowGroup,
			IMeasurementBase measurement,
			IMeasurementResult result,
			List<PropertyInfo> resultProperties,
            List<string> columnHeaders)
		{
			List<string> columnValues = new List<string>();

			for (int i = 0 ; i < resultProperties.Count; i++)
			{
                PropertyInfo property = resultProperties[i];
                if ( IsPassFail(measurement, property))
                {
                    columnValues.Add(CreatePassFailResultString(result, property));
                }
                else
                {
                    // "{0}" is the fallback when the result supplies no format for this column.
                    string format = "{0}";
                    // Formats are keyed by column header text, not by property name, so
                    // columnHeaders and resultProperties must stay in the same order. Both lists
                    // are filled together in CreateResultsTable, which keeps index i pointing at
                    // the same column in each.
                    if (result.ResultFormats.ContainsKey(columnHeaders[i]))
                    {
                        format = result.ResultFormats[columnHeaders[i]];
                    }
                    columnValues.Add(CreateResultString(result, property, format));
                }
            }

			this.AddTableRow(tableRowGroup, result.Name, columnValues);
		}

		/// <summary>
		/// Adds a row with the given data to the given table.
		/// </summary>
		/// <param name="tableRowGroup">The table row group for the table.</param>
		/// <param name="heading">The heading text for this row.</param>
		/// <param name="columnData">A list of string data to place in each of the remaining table columns.</param>
		private void AddTableRow(TableRowGroup tableRowGroup, string heading, List<String> columnData)
		{
			// Every row must fill exactly the columns built in CreateResultsTable: one heading
			// column plus one per printed result property. A mismatch throws
			// ArgumentOutOfRangeException instead of producing a ragged row. The group must
			// already be added to a Table, otherwise Parent is not a Table and this line throws
			// NullReferenceException.
			if ((tableRowGroup.Parent as Table).Columns.Count - 1 != columnData.Count)
			{
				throw new ArgumentOutOfRangeException(
					"columnData",
					"The number of data strings does not match the number required for the results table.");
			}

			TableRow tableRow = new TableRow();

            // Rows use 1.5 times the font size as line height, the same ratio as test titles.
            double lineHeight = this.fontSize * 1.5;

			//  add row cells
			heading = heading.Replace(Environment.NewLine, " ");
            Paragraph headerParagraph = new Paragraph(new Run(heading));
            headerParagraph.LineHeight = lineHeight;
            headerParagraph.TextAlignment = TextAlignment.Left;
            tableRow.Cells.Add(new TableCell(headerParagraph));
			foreach (string data in columnData)
			{
                Paragraph lastParagraph = new Paragraph(new Run(data));
                lastParagraph.LineHeight = lineHeight;
                tableRow.Cells.Add(new TableCell(lastParagraph));
			}

			// add row
			tableRowGroup.Rows.Add(tableRow);
		}
	}
}
