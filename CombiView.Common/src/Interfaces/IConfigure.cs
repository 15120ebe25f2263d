namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// Used to configure and initialize an applet.
   /// </summary>
   public interface IConfigure
   {
      /// <summary>
      /// Configures an applet.
      /// </summary>
      /// <param name="managerConfig">Manager configuration with which configure the applet.</param>
      void Configure(IManagerConfig managerConfig);
   }
}
