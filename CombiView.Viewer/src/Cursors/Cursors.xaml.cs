namespace Rendalor.SELNOVAN.CombiView.Viewer.Cursors
{
    /// <summary>
    /// Provides the cursor resources used by the viewer
    /// </summary>
    public partial class Cursors
    {
        /// <summary>
        /// Loads the cursor resources from the compiled markup; calling InitializeComponent again
        /// has no effect.
        /// </summary>
        public Cursors()
        {
            this.InitializeComponent();
        }
    }
}
