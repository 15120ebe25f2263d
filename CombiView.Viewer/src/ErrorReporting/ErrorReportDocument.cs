namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

    /// <summary>
    /// This flow document display an error report as a flowing document, used i the error reporting tool window.
    /// </summary>
    public class ErrorReportDocument : FlowDocument
    {
        /// <summary>
        /// The error report to display.
        /// </summary>
        private IErrorReport errorReport;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorReportDocument"/> class.
        /// </summary>
        /// <param name="errorReport">The error report.</param>
        public ErrorReportDocument(IErrorReport errorReport)
        {
            this.errorReport = errorReport;
            this.Background = Brushes.White;
            // The background and font are fixed here, so the document renders the same regardless
            // of the theme of the window hosting it.
            this.FontFamily = new FontFamily("Tahoma");

            // Blocks are appended in call order, which fixes the layout: summary, then details,
            // then error code and time.
            this.CreateSummary();
            this.CreateMainBody();
            this.CreateAdditionalInfo();
        }

        /// <summary>
        /// Creates the specified paragraph.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="fontWeight">The font weight.</param>
        /// <returns>A creates paragraph.</returns>
        private static Paragraph CreateParagraph(string text, double fontSize, FontWeight fontWeight)
        {
            Run run = new Run(text);
            Paragraph paragraph = new Paragraph(run);
            paragraph.FontSize = fontSize;
            paragraph.FontWeight = fontWeight;
            paragraph.Margin = new Thickness(5);
            return paragraph;
        }

        /// <summary>
        /// Creates a header.
        /// </summary>
        /// <param name="headerText">The header.</param>
        /// <returns>A creates heading.</returns>
        private static Paragraph CreateHeader(string headerText)
        {
            return CreateParagraph(headerText, 16, FontWeights.Bold);
        }

        /// <summary>
        /// Creates a default paragraph.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>A creates paragraph.</returns>
        private static Paragraph CreateParagraph(string text)
        {
            return CreateParagraph(text, 12, FontWeights.Normal);
        }

        /// <summary>
        /// Creates the list from the error report information.
        /// </summary>
        /// <param name="listData">The list data.</param>
        /// <returns>A creates list.</returns>
        private static System.Windows.Documents.List CreateList(IErrorInformationList listData)
        {
            System.Windows.Documents.List list = new System.Windows.Documents.List();
            // The marker style is copied from the report data, so each list chooses its own
            // bullets or numbering.
            list.MarkerStyle = listData.MarkerStyle;

            foreach (string item in listData.Items)
            {
                list.ListItems.Add(new ListItem(CreateParagraph(item)));
            }

            return list;
        }

        /// <summary>
        /// Creates the information line.
        /// </summary>
        /// <param name="heading">The heading.</param>
        /// <param name="info">The info.</param>
        /// <returns>A information line.</returns>
        private static Paragraph CreateInfoLine(string heading, string info)
        {
            Run boldHeading = new Run(heading + ": ");
            boldHeading.FontWeight = FontWeights.Bold;
            Run normalInfo = new Run(info);

            // Both runs share one paragraph, so the bold heading and its value stay on the same
            // line. The font size and margin match the default paragraphs.
            Paragraph paragraph = new Paragraph(boldHeading)
            {
                Inlines = { normalInfo },
                FontSize = 12,
                Margin = new Thickness(5)
            };

            return paragraph;
        }

        /// <summary>
        /// Creates the additional information from the error report.
        /// </summary>
        private void CreateAdditionalInfo()
        {
            // IsNullOrWhiteSpace already covers null and empty, so the line is added only when the
            // error code contains a non-blank character.
            if (!string.IsNullOrEmpty(this.errorReport.ErrorCode) && !string.IsNullOrWhiteSpace(this.errorReport.ErrorCode))
            {
                this.Blocks.Add(CreateInfoLine("Error code", this.errorReport.ErrorCode));
            }

            // The "G" format uses the current culture's short date and long time pattern, so the
            // printed time depends on the user's locale.
            this.Blocks.Add(CreateInfoLine("Time created", this.errorReport.DateAndTime.ToString("G", CultureInfo.CurrentCulture)));
        }

        /// <summary>
        /// Creates the summary part of the document from the error report.
        /// </summary>
        private void CreateSummary()
        {
            this.Blocks.Add(CreateHeader("Summary"));
            this.Blocks.Add(CreateParagraph(this.errorReport.Summary));
        }

        /// <summary>
        /// Creates the main error report body from the error report.
        /// </summary>
        private void CreateMainBody()
        {
            this.Blocks.Add(CreateHeader("Details"));

            // An empty information list still gets a dash under the Details header, so the section
            // is never left blank.
            if (this.errorReport.ErrorInformation.Count == 0)
            {
                this.Blocks.Add(CreateParagraph("-"));
            }
            else
            {
                IErrorInformationText text;
                IErrorInformationList list;

                foreach (IErrorInformation information in this.errorReport.ErrorInformation)
                {
                    // Items are dispatched by the interface type they report, not by their runtime
                    // type. Items reporting any other interface are skipped silently.
                    if (information.InterfaceType == typeof(IErrorInformationText))
                    {
                        text = information as IErrorInformationText;
                        this.Blocks.Add(CreateParagraph(text.Text));
                    }
                    else if (information.InterfaceType == typeof(IErrorInformationList))
                    {
                        list = information as IErrorInformationList;
                        this.Blocks.Add(CreateList(list));                    
                    }
                }
            }
        }
    }
}
