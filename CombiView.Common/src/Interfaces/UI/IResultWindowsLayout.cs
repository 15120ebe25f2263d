/*
 * Events by which an implementer asks its host to lay out, restore, arrange or count result
 * windows, each with its own event-args type.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IResultWindowsLayout
    {
        event EventHandler<ResultWindowsLayoutEventArgs> RequestResultWindowsLayout;
        event EventHandler<ResultWindowsLayoutEventArgs> RestoreResultWindowsLayout;
        event EventHandler<ResultWindowsArrangeLayoutEventArgs> RequestArrangeWindows;

        event EventHandler<ResultWindowsCountEventArgs> RequestWindowCount;
    }
}
