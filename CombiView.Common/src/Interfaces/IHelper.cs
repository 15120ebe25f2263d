using System.Windows.Forms;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Interfaces
{
   /// <summary>
   /// Defines the custom interface used by ScAppletUI to retrieve information about an
   /// instrument which is not already defined in InstrumentData or the instrument driver.
   /// </summary>
   public interface IHelper
   {
      /// <summary>
      /// Retrieves a helper UserControl which allows entry of data required by the applet
      /// but not defined in InstrumentData, or an empty UserControl if no extra information
      /// is required by the applet.
      /// </summary>
      /// <param name="instrument">
      /// The Identity of the instrument the helper applies to.
      /// </param>
      /// <returns>
      /// A UserControl to be used by ScAppletUI to gather additional information from the user prior
      /// to establishing a connection with the instrument.
      /// </returns>
      UserControl GetHelper(Identity instrument);
   }
}
