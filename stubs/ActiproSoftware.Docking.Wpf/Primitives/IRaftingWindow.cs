// Stand-in for the Actipro rafting window contract: the floating window that shows a RaftingHost.
namespace ActiproSoftware.Windows.Controls.Docking.Primitives
{
    using System;

    public interface IRaftingWindow
    {
        event EventHandler Closed;

        RaftingHost RaftingHost { get; }

        void Show();

        bool Activate();

        void Close();
    }
}
