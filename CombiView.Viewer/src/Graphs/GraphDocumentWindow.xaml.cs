using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    /// <summary>
    /// Interaction logic for GraphDocumentWindow.xaml
    /// </summary>
    public partial class GraphDocumentWindow : BaseResultsDocumentWindow
    {
        #region Private Fields
        /// <summary>
        /// Did this object get disposed yet?
        /// </summary>
        private bool disposed;
        /// <summary>
        /// The graph to hold.
        /// </summary>
        private Graph graph;
        /// <summary>
        /// The analysis settings for this graph.
        /// </summary>
        private IAnalysisSettings analysisSettings;
        /// <summary>
        /// The title of the graph.
        /// </summary>
        private string graphTitle;
        /// <summary>
        /// The type of graph object.
        /// </summary>
        private Type graphType;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GraphDocumentWindow class.
        /// </summary>
        public GraphDocumentWindow(ICommand saveCommand, ExecutedRoutedEventHandler saveCommandHandler, ICommand printCommand, ExecutedRoutedEventHandler printCommandHandler) : 
            base(saveCommand, saveCommandHandler, printCommand, printCommandHandler)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the GraphDocumentWindow class.
        /// </summary>
        public GraphDocumentWindow(IGraph graph, IAnalysisSettings analysisSettings, ICommand saveCommand, ExecutedRoutedEventHandler saveCommandHandler, ICommand printCommand, ExecutedRoutedEventHandler printCommandHandler) :
            this(saveCommand, saveCommandHandler, printCommand, printCommandHandler)
        {
            this.analysisSettings = analysisSettings;
            // Kept subscribed for the window's lifetime so the title follows index number changes.
            this.analysisSettings.PropertyChanged += this.AnalysisSettingsPropertyChanged;

            this.graphTitle = graph.Title;
            this.SetWindowTitle();

            // The identity in "N" format has no hyphens or braces, so it is a valid element name.
            this.Name = "Graph" + graph.UniqueIdentity.ToString("N");
            this.CreateGraphElement(graph);
            // The graph element is created before it becomes the window content and is owned by
            // this window.
            this.Content = this.graph;
            this.graphType = graph.GetType();
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// The analysis settings object.
        /// </summary>
        public IAnalysisSettings AnalysisSettings
        {
            get
            {
                return this.analysisSettings;
            }
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// The type of graph.
        /// </summary>
        internal Type GraphType
        {
            get
            {
                return this.graphType;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Closes the window.
        /// </summary>
        public new void Close()
        {
            // Closes the graph before the base window so it can release its own resources first.
            this.graph.Close();
            base.Close();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Diposes the object properly.
        /// </summary>
        /// <param name="disposing">True when called from Dispose rather than a finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // Guard makes repeated Dispose calls safe; the graph is only disposed on the explicit
            // path.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.graph.Dispose();
                }

                this.disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates a graph UI element from the underlying measurement.
        /// </summary>
        /// <param name="measurement">The graph measurement to display.</param>
        private void CreateGraphElement(IGraph measurement)
        {
            this.graph = new Graph(measurement);
        }

        /// <summary>
        /// Event listener for the AnalysisSettings Property Changed.
        /// </summary>
        /// <param name="source">The source of the events, in this case the analysissettings object.</param>
        /// <param name="e">Any eventargs associated with the change.</param>
        private void AnalysisSettingsPropertyChanged(object source, PropertyChangedEventArgs e)
        {
            // Only index number changes affect the title.
            if (e.PropertyName == "IndexNumber")
            {
                this.SetWindowTitle();
            }
        }

        private void SetWindowTitle()
        {
            string title = string.Empty;

            // With an index number the title reads "[3] Title", otherwise just the graph title.
            if (this.analysisSettings.HasIndexNumber)
            {
                title = string.Format("[{0}] ", this.analysisSettings.IndexNumber);
            }

            title += this.graphTitle;

            this.Title = title;
        }
        #endregion
    }
}
