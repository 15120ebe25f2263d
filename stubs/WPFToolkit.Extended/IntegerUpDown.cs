// Stand-in for the WPF Toolkit Extended IntegerUpDown: a text box that takes whole numbers only and steps its number
// by one with the Up and Down keys.
namespace Microsoft.Windows.Controls
{
    using System.Windows.Controls;
    using System.Windows.Input;

    public class IntegerUpDown : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c) && c != '-')
                {
                    e.Handled = true;
                }
            }

            base.OnPreviewTextInput(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            int value;
            if ((e.Key == Key.Up || e.Key == Key.Down) && int.TryParse(this.Text, out value))
            {
                this.Text = (e.Key == Key.Up ? value + 1 : value - 1).ToString();
                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }
    }
}
