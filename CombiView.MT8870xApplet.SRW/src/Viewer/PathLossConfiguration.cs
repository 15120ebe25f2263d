/*
 * Links the shared path-loss table editor to an SRW applet's PathLossControl. At construction it
 * builds one table per instrument table. It then copies the current correction flag and selected
 * table from the control and only afterwards listens for its own property changes. From then on,
 * each toggle or selection change is pushed back to the control. The four commands all act on
 * whichever table IndexOfSelectedTable points at.
 */
using System.ComponentModel;
using System.Windows.Input;

using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class PathLossConfiguration : Rendalor.SELNOVAN.CombiView.PathLoss.BasePathLossConfiguration
    {
        private Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.SRWApplet srwApplet;
        private Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.PathLossControl pathLossControl;

        private DelegateCommand loadTableFromFileCommand;
        private DelegateCommand saveTableToFileCommand;
        private DelegateCommand transferSelectedTableCommand;
        private DelegateCommand restoreSelectedTableCommand;

        public PathLossConfiguration(SRWApplet srwApplet)
        {
            this.srwApplet = srwApplet;

            // The control is cached here because table creation, the initial state and every later
            // handler go through it.
            pathLossControl = this.srwApplet.PathLossControl;

            loadTableFromFileCommand = new DelegateCommand(LoadTableFromFileCommandHandler);
            saveTableToFileCommand = new DelegateCommand(SaveTableToFileCommandHandler);
            transferSelectedTableCommand = new DelegateCommand(TransferSelectedTableCommandHandler);
            restoreSelectedTableCommand = new DelegateCommand(RestoreSelectedTableCommandHandler);

            CreateTables();

            CorrectionApplied = pathLossControl.CorrectionIsApplied;
            // SelectedTable must be a valid index into the tables just built; for example, 0
            // selects the table named "1".
            SelectedTableIdentity = Tables[pathLossControl.SelectedTable].Name;

            // The handler is attached only after the initial assignments, so setting those values
            // does not reach it and toggle the control.
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedEventHandler);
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
            get { return "csv"; }
        }

        /// <summary>
        /// Makes one table per NumberOfTables, indexed 0..N-1; with N = 0 the list stays empty.
        /// </summary>
        private void CreateTables()
        {
           for (int tableIndex = 0; tableIndex < pathLossControl.NumberOfTables; tableIndex++)
           {
              CreateTable(tableIndex);
           }
        }

        private void CreateTable(int tableIndex)
        {
            ISrwPathLossTable table;
            // The display name is one-based: index 0 becomes "1", index 3 becomes "4".
            string name = (tableIndex + 1).ToString();
            
            string model = CaptureConfig.GetModel();

            // Model "MU887002A" always gets the standard table. For other models, the control's
            // TableFormatIsLegacy flag chooses between the legacy and standard table classes.
            if (model == "MU887002A")
            {
               table = new Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.SrwPathLossTable(tableIndex, name, this.pathLossControl);
            }
            else
            {
               if (pathLossControl.TableFormatIsLegacy)
               {
                  table = new Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.SrwLegacyPathLossTable(tableIndex, name, this.pathLossControl);
               }
               else
               {
                  table = new Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.SrwPathLossTable(tableIndex, name, this.pathLossControl);
               }
            }
            
            AddTable((IPathLossTable)table);
        }

        private void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CorrectionApplied")
            {
                // This inverts the control's flag on each notification rather than copying the new
                // CorrectionApplied value.
                pathLossControl.CorrectionIsApplied = !pathLossControl.CorrectionIsApplied;
            }
            else if (e.PropertyName == "SelectedTableIdentity")
            {
                // The control stores the selection as an index, so the name-based selection is
                // turned back into IndexOfSelectedTable.
                pathLossControl.SelectedTable = IndexOfSelectedTable;
            }
        }

        private void LoadTableFromFileCommandHandler(object parameter)
        {
            ISrwPathLossTable table = Tables[IndexOfSelectedTable] as ISrwPathLossTable;
            // The command parameter is taken as the file path; a non-string parameter becomes null
            // through `as`.
            string filePath = parameter as string;
            table.LoadDataFromFile(filePath);
        }

        private void SaveTableToFileCommandHandler(object parameter)
        {
            ISrwPathLossTable table = Tables[IndexOfSelectedTable] as ISrwPathLossTable;
            string filePath = parameter as string;
            table.SaveDataToFile(filePath);
        }

        private void TransferSelectedTableCommandHandler(object parameter)
        {
            ISrwPathLossTable table = Tables[IndexOfSelectedTable] as ISrwPathLossTable;
            // This sends the selected table's values to the instrument; the restore handler below
            // reads them back from the instrument into the same table.
            table.TransferDataToInstrument();
        }

        private void RestoreSelectedTableCommandHandler(object parameter)
        {
            ISrwPathLossTable table = Tables[IndexOfSelectedTable] as ISrwPathLossTable;
            table.RestoreDataFromInstrument();
        }
    }
}
