#pragma warning disable 1591

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// PortSelector
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
    public partial class PortSelector : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 15 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.PortSelector portSelector;
        
        #line default
        #line hidden
        
        
        #line 16 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.StackPanel vsaStackPanel;
        
        #line default
        #line hidden
        
        
        #line 28 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP1;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP2;
        
        #line default
        #line hidden
        
        
        #line 30 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP3;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP4;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP5;
        
        #line default
        #line hidden
        
        
        #line 33 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP6;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP7;
        
        #line default
        #line hidden
        
        
        #line 35 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP8;
        
        #line default
        #line hidden
        
        
        #line 36 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP9;
        
        #line default
        #line hidden
        
        
        #line 37 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP10;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP11;
        
        #line default
        #line hidden
        
        
        #line 39 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP12;
        
        #line default
        #line hidden
        
        
        #line 40 "..\..\..\..\..\Common\ui\PortSelector.xaml"
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.RadioButton TP1OFF;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/CombiView.MT8870xApplet.SRW;component/ui/portselector.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\Common\ui\PortSelector.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.portSelector = ((Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.PortSelector)(target));
            return;
            case 2:
            this.vsaStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 3:
            this.TP1 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 4:
            this.TP2 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 5:
            this.TP3 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 6:
            this.TP4 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 7:
            this.TP5 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 8:
            this.TP6 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 9:
            this.TP7 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 10:
            this.TP8 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 11:
            this.TP9 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 12:
            this.TP10 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 13:
            this.TP11 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 14:
            this.TP12 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 15:
            this.TP1OFF = ((System.Windows.Controls.RadioButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
