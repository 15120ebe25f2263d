/*
 * Extends a data trace with read-only per-section information, for traces made of several
 * sections.
 */
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Collections;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.Data
{
    public interface IMultiSectionDataTrace : IDataTrace
    {
        ReadOnlyCollection<TraceSectionInfo> SectionInformation { get; }
    }
}
