using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.PathLoss
{
    /// <summary>
    /// Defines an the flag that indicates whether path loss correction is enabled or not.
    /// </summary>
    public class PathLossStatusIndicator : BindableObject, IPathLossStatusIndicator
    {
        #region Member Variablels

        private bool isApplied;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PathLossStatusIndicator class.
        /// </summary>
        public PathLossStatusIndicator()
        {
            this.isApplied = false;
        }

        #endregion

        #region IPathLossStatusIndicator - Properties

        /// <summary>
        /// Gets or sets a value indicating whether losses should be applied.
        /// </summary>
        public bool IsApplied
        {
            get
            {
                return this.isApplied;
            }

            set
            {
                // Notifies only on an actual change of value.
                if (value != this.isApplied)
                {
                    this.isApplied = value;
                    // The expression form gives the property name to the base class without a
                    // string literal.
                    this.OnPropertyChanged<bool>(() => IsApplied);
                }
            }
        }
        #endregion
    }
}
