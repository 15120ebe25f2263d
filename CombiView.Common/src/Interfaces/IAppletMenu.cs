using Rendalor.SELNOVAN.CombiView.Collections;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// Provides the menu collection mechanism to support combiview main form menus.
   /// </summary>
   public interface IAppletMenu
   {
      /// <summary>
      /// Gets the menu collection mechanism used to provide the applet menus to support combiview main form menu.
      /// </summary>
      AppletMenuItemCollection MenuTree { get; }
   }
}
