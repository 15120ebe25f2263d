using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Graph;


namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    /// <summary>
    /// Y axis scaling made of a value per division plus a reference value placed at a chosen line
    /// position.
    /// </summary>
    public interface IGraphYScale : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Callers should check this before calling Autoscale.
        /// </summary>
        bool CanAutoscale { get; }

        double ScalePerDivision { get; }

        double ReferenceValue { get; }

        bool CanChangeReferenceLinePosition { get; }

        GraphReferenceLinePosition ReferenceLinePosition { get; }

        string ScaleUnits { get; }

        string ReferenceUnits { get; }

        int ScaleAccuracy { get; }

        /// <summary>
        /// When false the scale is fixed and SetScale is not meant to be offered.
        /// </summary>
        bool ScalingEnabled { get; }

        void Autoscale();

        /// <summary>
        /// Validates the new scale per div and reference.
        /// If they are valid, then sets the new scale per div and the reference.
        /// </summary>
        /// <param name="scalePerDivision"></param>
        /// <param name="referenceValue"></param>
        /// <param name="referenceLinePosition"></param>
        void SetScale(double scalePerDivision, double referenceValue, GraphReferenceLinePosition referenceLinePosition);

        /// <summary>
        /// Validates the new scale per div and reference.
        /// If valid then return true.  Otherwise return false.
        /// </summary>
        /// <param name="scalePerDivision"></param>
        /// <param name="referenceValue"></param>
        /// <param name="referenceLinePosition"></param>
        /// <returns></returns>
        bool Validate(double scalePerDivision, double referenceValue, GraphReferenceLinePosition referenceLinePosition);
    }
}
