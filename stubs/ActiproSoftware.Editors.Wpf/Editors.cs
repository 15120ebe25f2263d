// Stand-in for the Actipro WPF edit boxes and their enums (ActiproSoftware.Windows.Controls.Editors; not served
// by any registry; members called by CombiView only). The boxes do their work in TypeSpecificEditBoxBase<T>.
using System;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Editors.Primitives;

namespace ActiproSoftware.Windows.Controls.Editors
{
    public class DoubleEditBox : TypeSpecificEditBoxBase<double?>
    {
    }

    public class Int32EditBox : TypeSpecificEditBoxBase<int?>
    {
    }

    /// <summary>A text box for fixed-pattern entry (MAC addresses, versions); the pattern is checked by its callers.</summary>
    public class MaskedTextBox : TextBox
    {
    }

    [Flags]
    public enum PartValueCommitTriggers
    {
        KeyDown = 1
    }

    public enum IndicatorVisibility
    {
        Never
    }
}
