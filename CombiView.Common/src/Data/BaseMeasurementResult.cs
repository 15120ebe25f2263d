using Rendalor.SELNOVAN.CombiView.Collections;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>Base class for a measurement result that holds its name and the formats used to
    /// display its values.</summary>
    public abstract class BaseMeasurementResult : BindableObject, IMeasurementResult
    {
        #region Private Fields

        private string name;
        private Dictionary<string, string> columnFormats;
        /// <summary>
        /// This is a view over columnFormats, so ResultFormats reflects every edit made through
        /// ColumnFormats.
        /// </summary>
        private ReadOnlyDictionary<string, string> readOnlyColumnFormats;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="BaseMeasurementResult"/> class.</summary>
        /// <param name="name">The name of the result.</param>
        protected BaseMeasurementResult(string name)
        {
            this.name = name;
            columnFormats = new Dictionary<string, string>();
            // The dictionary must exist before it is wrapped. Later entries come from derived
            // classes through ColumnFormats.
            readOnlyColumnFormats = new ReadOnlyDictionary<string, string>(columnFormats);
        }

        /// <summary>This constructor is designed to hide the default constructor.</summary>
        private BaseMeasurementResult()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the name of the result.</summary>
        public string Name
        {
            get
            {
                return name;
            }

            // Only derived classes may rename a result. Unlike the NumericResult value setters,
            // this setter raises no change notification.
            protected set
            {
                name = value;
            }
        }

        /// <summary>Gets the formats used for the values of the result, keyed by value name.</summary>
        public ReadOnlyDictionary<string, string> ResultFormats
        {
            get
            {
                return readOnlyColumnFormats;
            }
        }

        #endregion

        #region Protected Properties

        /// <summary>Gets the editable formats used for the values of the result.</summary>
        protected Dictionary<string, string> ColumnFormats
        {
            get
            {
                // Derived classes write formats here, and consumers only see them through
                // ResultFormats.
                return columnFormats;
            }
        }

        #endregion
    }
}
