using System;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// The IAppletInfo interface is implemented by a class within each applet, and indicates
   /// properties about the applet as well as the IViewer that is responsible for displaying
   /// the results of the associated applets processing.
   /// </summary>
   public interface IAppletInfo
   {
      /// <summary>
      /// Obtains the name of the applet. This is the name that will be seen in the applet
      /// chooser dialog.
      /// </summary>
      string Name { get; }

      /// <summary>
      /// Obtains the breif description of the applet. This is seen in the applet chooser
      /// as well.
      /// </summary>
      string Description { get; }

      /// <summary>
      /// Obtains the GUID associated with the applet.
      /// </summary>
      Guid Identity { get; }

      /// <summary>
      /// Obtains whether the applet can be launched with the instruments currently configured
      /// within the Instrument Manager application.
      /// </summary>
      bool CanBeLaunched { get; }

      /// <summary>
      /// This instantiates the IViewer for an associated instrument based upon that
      /// instruments unique identifier.
      /// </summary>
      /// <param name="instrument">
      /// The unique identification of an instrument.
      /// </param>
      /// <returns>The IViewer for an instrument type and model.</returns>
      IViewer GetViewer(Rendalor.SELNOVAN.Instrument.Identity instrument);

   }
}
