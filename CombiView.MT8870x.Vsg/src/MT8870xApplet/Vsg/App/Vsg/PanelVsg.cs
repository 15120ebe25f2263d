/*
 * Builds the vector signal generator panel and sends its settings to the instrument. The
 * constructor first starts the VSG application over VISA and reads the model into MODEL_NUMBER.
 * Port loading and segment setup both branch on that model, so they must run after it. MU887000A
 * and MU887001A use SegPort00, MU887002A uses SegPort, and any other model gets neither port
 * segment. The packet transmitter window gets two callbacks: one blocks Apply and flags measuring,
 * and the other reloads instrument info and re-enables the panel.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class PanelVsg : VsgPanel
    {
        #region Members

        /// <summary>
        /// Filled by InitialAppication from the instrument; it stays empty if that start-up fails.
        /// </summary>
        public string MODEL_NUMBER = "";
        public SegmentPort
            SegPort = new SegmentPort();

        public SegmentPort00
            SegPort00 = new SegmentPort00();

        public SegmentCommon
            SegCommon = new SegmentCommon();

        public SegmentBaseBand
            SegBaseBand = new SegmentBaseBand();

        public SegmentArb
            SegArb = new SegmentArb();

        public SegmentAwgn
            SegAwgn = new SegmentAwgn();

        public SegmentGsm
            SegGsm = new SegmentGsm();
        #endregion Members

        #region Constructor

        /// <summary>
        /// InitialAppication must run first, because _InitPanel and _InitSegmets read the
        /// MODEL_NUMBER it sets.
        /// </summary>
        public PanelVsg()
            : base("Vector Signal Generator")
        {
            InitialAppication();
            _InitPanel();
            _InitSegmets();
        }

        #endregion Constructor

        #region Virtual functions

        /// <summary>
        /// Returns false when the instrument rejects the settings, unless VisaMain.IsNotParamError
        /// is set; in that case Apply is disabled and true is still returned. Any exception returns
        /// false, except CvVisaTimeoutException, which is ignored and treated as success.
        /// </summary>
        public override bool ApplySettings()
        {
            bool bResult = true;
            try
            {
                InitPropertyState();

                if (!bResult || !VisaVsg.ApplySettings(this))
                {
                    if (VisaMain.IsNotParamError)
                        CanApplySettings = false;
                    else
                    {
                        SetPropertyStateColor();
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // A VISA timeout falls through to the success path below.
                if (e is CvVisaTimeoutException) { }
                else
                {
                    ApplyExceptionProc(e);
                    return false;
                }
            }

            SetPropertyStateColor();
            return true;
        }

        public override void ClickLoadSettings()
        {
            LoadSettings(filename => VsgSettings.Load(filename, this));
        }

        public override void ClickSaveSettings()
        {
            SaveSettings(filename => VsgSettings.Save(this, filename), "Vsg Settings.xml");
        }

        public override void ClickSaveAsSettings()
        {
            SaveAsSettings(filename => VsgSettings.Save(this, filename), "Vsg Settings.xml");
        }
        #endregion  Virtual functions

        #region conrol

        /// <summary>
        /// Handed to the packet transmitter window so that Apply is blocked and the instrument is
        /// marked as measuring.
        /// </summary>
        private void _DisableVsgApplet()
        {
            CanApplySettings = false;
            VisaMain.IsMeasuring = true;
        }

        /// <summary>
        /// Instrument info is re-read before the measuring flag is cleared and Apply is re-enabled.
        /// This means segment values come from the instrument again after the transmitter window
        /// has run.
        /// </summary>
        private void _EnabeVsgApplet()
        {
            SegArb.IsCreateFilelist = false;
            _LoadInstrumentInfo();
            VisaMain.IsMeasuring = false;

            CanApplySettings = true;
        }
        #endregion conrol

        #region Application settings

        /// <summary>
        /// Chooses the port segment by model, in the same way as _InitSegmets, so only the port
        /// segment that was added is refreshed.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            }
            SegCommon.SetPropertyStateColor();
            SegBaseBand.SetPropertyStateColor();
            SegAwgn.SetPropertyStateColor();
            SegCommon.SetPropertyStateColor();
        }

        public override void InitPropertyState()
        {
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.InitPropertyState();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.InitPropertyState();
            }
            SegCommon.InitPropertyState();
            SegBaseBand.InitPropertyState();
            SegAwgn.InitPropertyState();
            SegCommon.InitPropertyState();
        }
        #endregion Application settings

        #region Initialize

        private void _InitPanel()
        {
            LoadPortSetting();
        }

        /// <summary>
        /// The ARB check sits inside the action, so it runs each time the segment invokes the
        /// action, not once at setup.
        /// </summary>
        private void _AddSegmentPacketTransmitter()
        {
            Action callfunc = null;
            try
            {
                callfunc = new Action(() =>
                {
                    // With no ARB waveform loaded, a message is shown and no window opens.
                    if (SegArb.IsArbWaveformEmpty())
                    {
                        ErrMsgBox.Show("ARB memory is empty.");
                        return;
                    }
                    var formPacketTransmitter = new Common.PacketTransmitter.FormPacketTransmitter
                        (
                        new Action(_DisableVsgApplet),
                        new Action(_EnabeVsgApplet)
                        );
                    formPacketTransmitter.Show();
                });

                Add(new Common.PacketTransmitter.SegmentPacketTransmitter(callfunc));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The packet transmitter segment is added only in debug configuration. Port segments load
        /// their own info here, because _LoadInstrumentInfo covers only the shared segments.
        /// </summary>
        private void _InitSegmets()
        {
            _LoadInstrumentInfo();
            if (AppletConf.IsDebug)
                _AddSegmentPacketTransmitter();

            // An empty or unknown model, for example after a failed InitialAppication, adds no
            // port segment.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.LoadInstrumentInfo();
                Add(SegPort00);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.LoadInstrumentInfo();
                Add(SegPort);
            }
            Add(SegCommon);
            Add(SegBaseBand);
            Add(SegArb);
            Add(SegAwgn);

            Add(new SegmentCommonControl());
            Add(new SegmentTestCommand());
        }

        /// <summary>
        /// Reloads port settings, then refreshes the shared segments from the instrument. It is
        /// also called each time the transmitter window re-enables the applet.
        /// </summary>
        private void _LoadInstrumentInfo()
        {
            LoadPortSetting();
            SegCommon.LoadInstrumentInfo();
            SegBaseBand.LoadInstrumentInfo();
            SegArb.LoadInstrumentInfo();
            SegAwgn.LoadInstrumentInfo();
        }

        private void _InitGraphs()
        {
        }
        #endregion Initialize

        #region Communication processing

        /// <summary>
        /// If the VSG application fails to start, MODEL_NUMBER keeps its empty default, and every
        /// model branch then skips the port segments.
        /// </summary>
        private bool InitialAppication()
        {
            bool rc;
            rc = VisaVsg.InitialApplication(VisaSrcName, "VSG");
            if (rc == false)
                return rc;

            MODEL_NUMBER = VisaVsg.GetModelNumber();

            return rc;
        }
        /// <summary>
        /// Only for MU887002A is the port reply passed on. It is first prefixed with a comma, so a
        /// reply P becomes ",P" before Set_OutputPort.
        /// </summary>
        private void LoadPortSetting()
        {
            int maxLevel, minLevel;
            string port;

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                VisaVsg.GetPort(out maxLevel, out minLevel, out port);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                VisaVsg.GetPort(out maxLevel, out minLevel, out port);
                string tmp = ',' + port;
                SegPort.OutputPortForm.Set_OutputPort(ref tmp);
            }
        }

        #endregion Communication processing

        #region TEST

        private void _ShowPacketTransmitter()
        {
            // This is the same ARB check and window launch as the action built in
            // _AddSegmentPacketTransmitter.
            if (SegArb.IsArbWaveformEmpty())
            {
                ErrMsgBox.Show("ARB memory is empty.");
                return;
            }
            var formPacketTransmitter = new Common.PacketTransmitter.FormPacketTransmitter
                (
                new Action(_DisableVsgApplet),
                new Action(_EnabeVsgApplet)
                );
            formPacketTransmitter.Show();
        }
        #endregion TEST
    }
}
