using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Item for a STBC state list
    /// </summary>
    public class StbcStateItem : EnumListItem<StbcState>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StbcStateItem"/> class.
        /// </summary>
        public StbcStateItem()
            : base(StbcState.off)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StbcStateItem"/> class.
        /// </summary>
        /// <param name="state">The stbc state.</param>
        public StbcStateItem(StbcState state)
            : base(state)
        {
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <remarks>
        /// Overridden to make Binding work.
        /// </remarks>
        public override StbcState Value
        {
            // Only passes through to the base Value; as its remarks say, the override exists so
            // binding works, so keep it.
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
    }
}
