/*
 * Reports whether analysis settings are linked and lists the linked settings read-only.
 */
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface ILinkedAnalysisSettings
    {
        bool IsLinked { get; }

        ReadOnlyCollection<IAnalysisSettings> LinkedSettings { get; }
    }
}
