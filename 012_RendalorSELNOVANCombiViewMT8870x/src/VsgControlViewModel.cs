using System;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// View model of the VSG settings window: the VSG control of the applet, the port selectors of
    /// the window and the services the window uses.
    /// </summary>
    internal class VsgControlViewModel : BindableObject, IDisposable
    {
        private readonly PortSelector2 portSelector;
        private readonly PortSelector00 portSelector00;
        private readonly PortConfiguration portConfiguration;
        private readonly VsgControl vsgControl;
        private readonly VsgSynchronizationManager synchronizationManager;
        private readonly CaptureConfig captureConfig;
        private readonly CaptureControl captureControl;
        private readonly IDialogService dialogService;
        private readonly IFileDialogService fileDialogService;
        private readonly IMsgBoxService msgBoxService;
        private readonly IWaitCursorService waitCursorService;

        public VsgControlViewModel(PortSelector2 portSelector, PortSelector00 portSelector00, PortConfiguration portConfiguration,
            VsgControl vsgControl, VsgSynchronizationManager synchronizationManager, CaptureConfig captureConfig, CaptureControl captureControl,
            IDialogService dialogService, IFileDialogService fileDialogService, IMsgBoxService msgBoxService, IWaitCursorService waitCursorService)
        {
            this.portSelector = portSelector;
            this.portSelector00 = portSelector00;
            this.portConfiguration = portConfiguration;
            this.vsgControl = vsgControl;
            this.synchronizationManager = synchronizationManager;
            this.captureConfig = captureConfig;
            this.captureControl = captureControl;
            this.dialogService = dialogService;
            this.fileDialogService = fileDialogService;
            this.msgBoxService = msgBoxService;
            this.waitCursorService = waitCursorService;
        }

        /// <summary>
        /// Set by the window; closes it.
        /// </summary>
        public Action CloseAction { get; set; }

        public void Dispose()
        {
            this.CloseAction = null;
        }
    }
}
