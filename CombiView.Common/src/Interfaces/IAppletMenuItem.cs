using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Collections;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// Provide a mechanism for a specific win form control within an applet to be able to notify an applet menu item.
   /// </summary>
   public interface IAppletMenuItem : INotifyPropertyChanged
   {
      /// <summary>
      /// Obtains the identifier for the associated node.
      /// </summary>
      string Id { get; }

      /// <summary>
      /// Obtains the collection of child (submenu) items associated with the current menu item.
      /// </summary>
      AppletMenuItemCollection Children { get; }

      /// <summary>
      /// Gets or sets the text associated with this applet menu item.
      /// </summary>
      string Text { get; set; }

      /// <summary>
      /// Gets or sets the icon's uri source.
      /// </summary>
      Uri IconSource { get; set; }

      /// <summary>
      /// Obtains a CLR object that represents the icon present on the menu item.
      /// </summary>
      Image Icon { get; }

      /// <summary>
      /// Gets or sets the input gesture (keyboard action) that should be used to invoke the action of the described applet menu item.
      /// </summary>
      KeyGesture InputGesture { get; set; }

      /// <summary>
      /// Obtains a textual description of the input gesture (keyboard action) that should be used to invoke the action of the described
      /// applet menu item.
      /// </summary>
      string InputGestureText { get; }

      /// <summary>
      /// Gets or sets the command that should be executed when this applet menu item is selected.
      /// </summary>
      ICommand Command { get; set; }

      /// <summary>
      /// Gets or sets (optional) parameter that should be supplied to the delegate command associated with this applet menu item.
      /// </summary>
      object CommandParameter { get; set; }

      /// <summary>
      /// Gets or sets the tool tip text assoicated with this applet menu item.
      /// </summary>
      string ToolTip { get; set; }

      /// <summary>
      /// Gets or sets a value to indicate whether a tool tip should be displayed if this applet menu item is disabled.
      /// </summary>
      bool TooltipShowOnDisabled { get; set; }

      /// <summary>
      /// Obtains a value indicating whether this applet menu item is a menu separator.
      /// </summary>
      bool IsSeparator { get; }

      /// <summary>
      /// Gets or sets a value to indicate whether the represented menu item is checkable.
      /// </summary>
      bool IsCheckable { get; set; }

      /// <summary>
      /// Gets or sets a value to indicate whether the represented menu item is checked.
      /// </summary>
      bool IsChecked { get; set; }

      /// <summary>
      /// Gets or sets a value a value to indicate whether the represented menu item is enabled for selection by the client.
      /// </summary>
      bool IsEnabled { get; set; }
   }
}
