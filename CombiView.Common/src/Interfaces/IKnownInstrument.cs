namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// Provides an interface to allow an applet's 'known instrument' information to be provided to (and retrieved from)
   /// the instrument manager.
   /// </summary>
   public interface IKnownInstrument
   {
      /// <summary>
      /// Gets the instrument model.
      /// </summary>
      string Model { get; }

      /// <summary>
      /// Gets the instrument address.
      /// </summary>
      string Address { get; }

      /// <summary>
      /// Gets or sets an indication of whether the viewer (applet) wants the instrument manager to include a particular
      /// instrument within the next discovery sweep taking place within the instrument manager.  This value is set to
      /// true when the applet has subscribed to discovery events via ScNetDiscovery, and false when the applet has either
      /// unsubscribed or has yet to subscribe.
      /// </summary>
      bool IncludeInDiscovery { get; set; }
   }
}
