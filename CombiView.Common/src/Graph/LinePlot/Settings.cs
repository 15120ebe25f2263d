/*
 * Holds one DecimationAlgorithm value, given at construction and changeable afterwards through its
 * public setter.
 */
namespace Rendalor.SELNOVAN.CombiView.Graph.LinePlot
{
    public class Settings
    {
        public Settings(DecimationAlgorithm decimationAlgorithm)
        {
            DecimationAlgorithm = decimationAlgorithm;
        }

        /// <summary>
        /// Leaves DecimationAlgorithm at its type's default; only code inside this class can call
        /// it.
        /// </summary>
        private Settings()
        {
        }

        public DecimationAlgorithm DecimationAlgorithm { get; set; }
    }
}
