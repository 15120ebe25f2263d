/*
 * Exposes the instrument's fixed set of path-loss tables to the GUI as a configuration object. The
 * constructor builds one table per instrument table slot, copies the control's correction flag and
 * selected table into the base properties, and then listens to its own PropertyChanged. Later
 * property changes are pushed back into the shared PathLossControl, and four commands act on the
 * currently selected table: load from a file, save to a file, transfer to the instrument and
 * restore from it. The handler is attached last, so the initial property assignments are not
 * echoed back to the control.
 */
using System.Windows.Input;
using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;
using Rendalor.SELNOVAN.CombiView.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    public class PathLossConfiguration : BasePathLossConfiguration
    {
        /// <summary>
        /// Shared with every table created here; it supplies the table count, the table format, the
        /// correction flag and the selected table number.
        /// </summary>
        private PathLossControl pathLossControl;

        /// <summary>
        /// Each command wraps one private handler, and the overriding properties below always
        /// return these same instances.
        /// </summary>
        private DelegateCommand loadTableFromFileCommand;
        private DelegateCommand saveTableToFileCommand;
        private DelegateCommand transferSelectedTableCommand;
        private DelegateCommand restoreSelectedTableCommand;


        //////////////////////////////////////////////////////////////////////////////////////////////////
        /// Constructor
        //////////////////////////////////////////////////////////////////////////////////////////////////
        public PathLossConfiguration(PathLossControl pathlossctrl)
        {
            // Must be stored first, because CreateTables and the property reads that follow all go
            // through it.
            pathLossControl = pathlossctrl;
            loadTableFromFileCommand = new DelegateCommand(this.LoadTableFromFileCommandHandler);
            saveTableToFileCommand = new DelegateCommand(this.SaveTableToFileCommandHandler);
            transferSelectedTableCommand = new DelegateCommand(this.TransferSelectedTableCommandHandler);
            restoreSelectedTableCommand = new DelegateCommand(this.RestoreSelectedTableCommandHandler);

            // 88x style path loss is based on pre-defined tables that are supported on the instrument
            CreateTables();

            CorrectionApplied = pathLossControl.CorrectionIsApplied;
            // The control's table number becomes the identity string, which matches the identities
            // CreateTable gives (the table number as text).
            SelectedTableIdentity = pathLossControl.SelectedTable.ToString();

            // subscribe to internal event in order to update pathLossConfiguration based on GUI interaction
            PropertyChanged += this.PropertyChangedEventHandler;
        }


        //////////////////////////////////////////////////////////////////////////////////////////////////
        /// Properties
        //////////////////////////////////////////////////////////////////////////////////////////////////
        public override ICommand LoadTableFromFileCommand
        {
            get
            {
                return loadTableFromFileCommand;
            }
        }

        public override ICommand SaveTableToFileCommand
        {
            get
            {
                return saveTableToFileCommand;
            }
        }

        public override ICommand TransferSelectedTableCommand
        {
            get
            {
                return transferSelectedTableCommand;
            }
        }

        public override ICommand RestoreSelectedTableCommand
        {
            get
            {
                return restoreSelectedTableCommand;
            }
        }

        public override string DefaultFileExtension
        {
            get
            {
                // Returned without a leading dot.
                return ("csv");
            }
        }


        //////////////////////////////////////////////////////////////////////////////////////////////////
        /// Methods
        //////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Creates the set of pre-defined path-loss tables
        /// supported by the instrument
        /// </summary> 
        private void CreateTables()
        {
            // Table numbers are 1-based, so with NumberOfTables = 3 the tables 1, 2 and 3 are
            // added in that order and list position i holds table i + 1. A count of zero adds no
            // tables.
            for (int i = 0; i < pathLossControl.NumberOfTables; i++)
            {
                CreateTable(i + 1);
            }
        }

        /// <summary>
        /// Creates path-loss table entry that can be selected/deselected
        /// based upon the table format
        /// </summary> 
        private void CreateTable(int tableIndex)
        {
            IPathLossTable table;

            // The number also serves as the table's identity text, so table 2 has the identity
            // "2".
            string sTableIndex = tableIndex.ToString();

            // The flag is read from the shared control, so it decides the table type for each
            // table created in the loop.
            if (pathLossControl.TableFormatIsLegacy)
            {
                table = new BaseLegacyPathLossTable(tableIndex, sTableIndex, pathLossControl);
            }
            else
            {
                table = new BasePathLossTable(tableIndex, sTableIndex, pathLossControl);
            }

            AddTable(table);
        }

        private void PropertyChangedEventHandler(object sender,
                                               PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CorrectionApplied")
            {
                // Each CorrectionApplied notification inverts the control's current flag, and the
                // new property value itself is not read.
                pathLossControl.CorrectionIsApplied = (!(pathLossControl.CorrectionIsApplied));
            }
            else if (e.PropertyName == "SelectedTableIdentity")
            {
                // Converts the 0-based list position back to the instrument's 1-based table
                // number, so position 0 selects table 1.
                pathLossControl.SelectedTable = (IndexOfSelectedTable + 1);
            }
        }

        private void LoadTableFromFileCommandHandler(object parameter)
        {
            // Each handler acts on whichever table is selected at the moment the command runs, and
            // the file handlers take the file name from the command parameter.
            BasePathLossTable newTable = Tables[IndexOfSelectedTable] as BasePathLossTable;
            string filename = parameter as string;

            newTable.LoadDataFromFile(filename);
        }

        private void SaveTableToFileCommandHandler(object parameter)
        {
            BasePathLossTable newTable = Tables[IndexOfSelectedTable] as BasePathLossTable;
            string filename = parameter as string;

            newTable.SaveDataToFile(filename);
        }

        /// <summary>
        /// Transfer and restore ignore the command parameter.
        /// </summary>
        private void TransferSelectedTableCommandHandler(object parameter)
        {
            BasePathLossTable newTable = Tables[IndexOfSelectedTable] as BasePathLossTable;

            newTable.TransferDataToInstrument();
        }

        private void RestoreSelectedTableCommandHandler(object parameter)
        {
            BasePathLossTable newTable = Tables[IndexOfSelectedTable] as BasePathLossTable;

            newTable.RestoreDataFromInstrument();
        }
    }
}
