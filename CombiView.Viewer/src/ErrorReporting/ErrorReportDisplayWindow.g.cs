#pragma warning disable 1591

namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting {
    
    
    /// <summary>
    /// ErrorReportDisplayWindow
    /// </summary>
    public partial class ErrorReportDisplayWindow : Rendalor.SELNOVAN.CombiView.Viewer.BaseResultsDocumentWindow, global::System.Windows.Markup.IComponentConnector {
        
        
        #line 28 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Grid layoutRoot;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.ListBox reportsListBox;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.FlowDocumentScrollViewer reportScrollViewer;
        
        #line default
        #line hidden
        
        
        #line 88 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount criticalErrors;
        
        #line default
        #line hidden
        
        
        #line 90 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount seriousWarnings;
        
        #line default
        #line hidden
        
        
        #line 92 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount warnings;
        
        #line default
        #line hidden
        
        
        #line 94 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount information;
        
        #line default
        #line hidden
        
        
        #line 96 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button clearErrorReportsButton;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button closeButton;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/CombiView.Viewer;component/errorreporting/errorreportdisplaywindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Delegate _CreateDelegate(global::System.Type delegateType, string handler) {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.layoutRoot = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.reportsListBox = ((System.Windows.Controls.ListBox)(target));
            return;
            case 3:
            this.reportScrollViewer = ((System.Windows.Controls.FlowDocumentScrollViewer)(target));
            return;
            case 4:
            this.criticalErrors = ((Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount)(target));
            return;
            case 5:
            this.seriousWarnings = ((Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount)(target));
            return;
            case 6:
            this.warnings = ((Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount)(target));
            return;
            case 7:
            this.information = ((Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting.ErrorLevelCount)(target));
            return;
            case 8:
            this.clearErrorReportsButton = ((System.Windows.Controls.Button)(target));
            return;
            case 9:
            this.closeButton = ((System.Windows.Controls.Button)(target));
            
            #line 98 "..\..\..\..\..\Viewer\ErrorReporting\ErrorReportDisplayWindow.xaml"
            this.closeButton.Click += new System.Windows.RoutedEventHandler(this.CloseButtonHandler);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
