using Rendalor.SELNOVAN.CombiView.Collections;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// Provides an applet contract which defines a mechanism to add status bar information to the combiview applet frame.
   /// </summary>
   public interface IAppletStatusBar
   {
      /// <summary>
      /// Gets the applet status bar items.
      /// </summary>
      AppletStatusBarItemCollection StatusBar { get; }
   }
}
