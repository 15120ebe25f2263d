/*
 * Presents the instrument's path-loss tables to the UI. The constructor builds one table object
 * per table the PathLossControl reports, seeds the base class's correction and selection
 * properties from the control, and then wires property changes back to it. Four commands act on
 * the table at IndexOfSelectedTable: load from file, save to file, transfer to the instrument and
 * restore from the instrument. The control object is shared state: every table object receives it,
 * and the change handler here writes to it.
 */
using System.ComponentModel;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.PathLoss;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    public class PathLossConfiguration : BasePathLossConfiguration
    {
        private PathLossControl pathLossControl;

        private DelegateCommand loadTableFromFileCommand;
        private DelegateCommand saveTableToFileCommand;
        private DelegateCommand transferSelectedTableCommand;
        private DelegateCommand restoreSelectedTableCommand;

        public PathLossConfiguration(PathLossControl pathlossctrl)
        {
            pathLossControl = pathlossctrl;

            loadTableFromFileCommand     = new DelegateCommand(LoadTableFromFileCommandHandler);
            saveTableToFileCommand       = new DelegateCommand(SaveTableToFileCommandHandler);
            transferSelectedTableCommand = new DelegateCommand(TransferSelectedTableCommandHandler);
            restoreSelectedTableCommand  = new DelegateCommand(RestoreSelectedTableCommandHandler);

            CreateTables();

            CorrectionApplied    = pathLossControl.CorrectionIsApplied;
            SelectedTableIdentity = pathLossControl.SelectedTable.ToString();
            // The handler is attached only after the two initial assignments. If the base raises
            // PropertyChanged for them, attaching it earlier would feed the seeded values back
            // into the control, and the CorrectionApplied assignment would invert the control's
            // flag.
            PropertyChanged += PropertyChangedEventHandler;
      }

        public override ICommand LoadTableFromFileCommand
        {
            get { return loadTableFromFileCommand; }
        }

        public override ICommand SaveTableToFileCommand
        {
            get { return saveTableToFileCommand; }
        }

        public override ICommand TransferSelectedTableCommand
        {
            get { return transferSelectedTableCommand; }
        }

        public override ICommand RestoreSelectedTableCommand
        {
            get { return restoreSelectedTableCommand; }
        }

        public override string DefaultFileExtension
        {
            // Returned without a leading dot.
            get { return "csv"; }
        }

        /******************** Private functions ********************************/

        private void CreateTables()
        {
            // Table identities are 1-based. With NumberOfTables = 3 this creates tables 1, 2 and
            // 3, held at positions 0 to 2 of Tables.
            for (int index = 0; index < pathLossControl.NumberOfTables; index++)
            {
               CreateTable(index + 1);
            }
        }

        private void CreateTable(int tableIndex)
        {
            IPathLossTable pathLossTable;

            string displayedIdentity = tableIndex.ToString();

            // The control's format flag picks the legacy or the current table class. Both get the
            // same number, its text as the displayed identity, and the shared control.
            if (pathLossControl.TableFormatIsLegacy)
                pathLossTable = new BaseLegacyPathLossTable(tableIndex, displayedIdentity, pathLossControl);
            else
                pathLossTable = new BasePathLossTable(tableIndex, displayedIdentity, pathLossControl);

            AddTable(pathLossTable);
        }

        //*******************  Callback function of propertychanged event **************/

        private void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CorrectionApplied")
            {
                // Inverts the control's flag on each CorrectionApplied notification instead of
                // reading the property's new value.
                pathLossControl.CorrectionIsApplied = !pathLossControl.CorrectionIsApplied;
            }
            else if (e.PropertyName == "SelectedTableIdentity")
            {
                // Converts the 0-based list position back to the 1-based table number the control
                // uses, so position 1 selects table 2.
                pathLossControl.SelectedTable = IndexOfSelectedTable + 1;
            }
        }

        /************** Callback functions of command handlers *******************************/

        private void LoadTableFromFileCommandHandler(object parameter)
        {
            // The command parameter is taken as the file path, and a non-string parameter yields a
            // null path through as. Each handler below works on the table at the current
            // selection.
            BasePathLossTable pathLossTable = Tables[IndexOfSelectedTable] as BasePathLossTable;
            string filepath = parameter as string;
            pathLossTable.LoadDataFromFile(filepath);
        }

        private void SaveTableToFileCommandHandler(object parameter)
        {
            BasePathLossTable pathLossTable = Tables[IndexOfSelectedTable] as BasePathLossTable;
            string filepath = parameter as string;
            pathLossTable.SaveDataToFile(filepath);
        }

        private void TransferSelectedTableCommandHandler(object parameter)
        {
            BasePathLossTable pathLossTable = Tables[IndexOfSelectedTable] as BasePathLossTable;
            pathLossTable.TransferDataToInstrument();
        }

        private void RestoreSelectedTableCommandHandler(object parameter)
        {
            BasePathLossTable pathLossTable = Tables[IndexOfSelectedTable] as BasePathLossTable;
            pathLossTable.RestoreDataFromInstrument();
        }
    }
}
