using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Interface for the Path Loss IEEE table.
    /// </summary>
    public interface ISrwPathLossTable : IPathLossTable
    {
        /// <summary>
        /// Loads the path loss table from a csv file.
        /// </summary>
        /// <param name="fileName">Name of the file to read.</param>
        void LoadDataFromFile(string fileName);

        /// <summary>
        /// Save the path loss table to a csv file.
        /// </summary>
        /// <param name="fileName">Name of the file to save.</param>
        void SaveDataToFile(string fileName);

        /// <summary>
        /// Transfer all the data from the IPathLossTable interface into the instrument.
        /// </summary>
        void TransferDataToInstrument();

        /// <summary>
        /// Restore all the data from the instrument into the IPathLossTable interface.
        /// </summary>
        void RestoreDataFromInstrument();
    }
}
