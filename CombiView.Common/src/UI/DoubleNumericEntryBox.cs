/*
 * A DoubleEditBox that replaces its default commit-trigger setting and handles an unhandled Return
 * key: it selects the first group, moves focus to the next element, then takes keyboard focus
 * back.
 */
using ActiproSoftware.Windows.Controls.Editors;
using System.Windows;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// See for details:
    /// http://licensing.actiprosoftware.com/DocumentationWPF/WindowsFormsControl.aspx?topic=html/ff294d77-b436-42bd-9323-0e4368d2b639.htm
    /// </summary>
    public class DoubleNumericEntryBox : DoubleEditBox
    {
        static DoubleNumericEntryBox()
        {
            // Overriding metadata for this type changes the default only for DoubleNumericEntryBox
            // instances, not for DoubleEditBox.
            PartValueCommitTriggersProperty.OverrideMetadata(typeof(DoubleNumericEntryBox),
                new FrameworkPropertyMetadata((PartValueCommitTriggers)1));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Return is acted on only if the base editor left it unhandled.
            if (!e.Handled && e.Key == Key.Return)
            {
                SelectFirstGroup();
                if ((Keyboard.FocusedElement as UIElement) != null)
                {
                    (Keyboard.FocusedElement as UIElement).MoveFocus(
                        new TraversalRequest(FocusNavigationDirection.Next));
                }
                // Focus returns to this box, so it still has focus after Return.
                Keyboard.Focus(this);
            }
        }
    }
}
