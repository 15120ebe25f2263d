using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// Provides a mechanism for applets to support the status bar contract
   /// as implemented by combiview.
   /// </summary>
   public interface IAppletStatusBarItem : INotifyPropertyChanged
   {
      /// <summary>
      /// Gets an identifier of the applet's status bar item.
      /// </summary>
      /// <value>
      /// The identifier (when set to the same value as it was previously) will ensure the status bar item's relative
      /// position within the status bar.  Any given status bar item has a higher weight than all items to its left; similarly
      /// it also has a lower weight than all items to its right.
      /// </value>
      string Id { get; }

      /// <summary>
      /// Gets or sets the text associated with the status bar item
      /// </summary>
      string Text { get; set; }

      /// <summary>
      /// Gets or sets the color to be used for rendering the text
      /// </summary>
      Brush TextColor { get; set; }

      /// <summary>
      /// Gets or sets the image source used for the icon of a status bar item.
      /// </summary>
      Uri IconSource { get; set; }

      /// <summary>
      /// Gets or sets the weight for specifying the relative position of the status bar item within the status bar.
      /// Items with larger weights are positioned further to the right.
      /// </summary>
      double Weight { get; set; }

   }
}
