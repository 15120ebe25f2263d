namespace Rendalor.SELNOVAN.CombiView.UI
{
    using ActiproSoftware.Windows.Controls.Editors.Primitives;
    using System.Windows;
    using System.Windows.Input;
    using ActiproSoftware.Windows.Controls.Editors;

    /// <summary>
    /// Semantic basis for an integer numeric entry control.
    /// </summary>
    public class IntegerNumericEntryBox : Int32EditBox
    {
        static IntegerNumericEntryBox()
        {
            // Makes edited parts commit on key down instead of the inherited default, so the value
            // is committed before the Enter handling below runs.
            PartValueCommitTriggersProperty.OverrideMetadata(typeof(IntegerNumericEntryBox), 
                new FrameworkPropertyMetadata(PartValueCommitTriggers.KeyDown));
        }

        /// <summary>
        /// Finalizes input and selects the first group
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Keys already handled by the base editor are left alone.
            if (!e.Handled)
            {
                if (e.Key == Key.Return)
                {
                    SelectFirstGroup();
                    // Fixes issue with focus moving into the text box.
                    UIElement element = Keyboard.FocusedElement as UIElement;

                    if (element != null)
                    {
                        // Moving focus forward and then back to this box resets focus out of the
                        // inner text part, so the whole control ends up focused.
                        element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }

                    Keyboard.Focus(this);
                }
            }
        }
    }
}
