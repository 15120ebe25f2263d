/*
 * Holds a shape and a size for scatter plots; the parameterless constructor leaves both at their
 * default values.
 */
namespace Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot
{
    public class Settings
    {
        public Settings(Shape shape, double size)
        {
            this.Shape = shape;
            this.Size = size;
        }

        public Settings()
        {
        }

        public Shape Shape
        {
            get;
            set;
        }

        public double Size
        {
            get;
            set;
        }
    }
}
