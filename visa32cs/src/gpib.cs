/*
 * Fills in visa32's event hooks for one session: enabling, disabling and discarding events, and
 * installing or removing the native service-request handler. Each call first checks for an open
 * session, turns its own success code into 0 and throws Visa32Exception on anything else. Removal
 * checks for an installed handler instead.
 */
using System;

namespace visa32cs
{
    public class gpib : visa32
    {
        public gpib()
        {
        }

        [CLSCompliant(false)]
        public override void EnableEvent(Visa32EventType type, Visa32MechanismType mecha)
        {
            if (_instrument != UIntPtr.Zero)
            {
                // The context argument is passed as 0, and VI_SUCCESS_EVENT_EN is accepted as
                // success.
                int ret = viEnableEvent(_instrument.ToUInt32(), (UInt32)type, (UInt16)mecha, 0);
                if (ret == (int)visa32.VI_SUCCESS_EVENT_EN)
                {
                    ret = 0;
                }
                if (ret != 0)
                {
                    throw new Visa32Exception("viEnableEvent Error. ret=0x" + ret.ToString("X") + ". ", (uint)ret);
                }
            }
        }
        [CLSCompliant(false)]
        public override void DisableEvent(Visa32EventType type, Visa32MechanismType mecha)
        {
            if (_instrument != UIntPtr.Zero)
            {
                // Dispose calls this path; VI_SUCCESS_EVENT_DIS counts as success.
                int ret = viDisableEvent(_instrument.ToUInt32(), (UInt32)type, (UInt16)mecha);
                if ( ret == (int)visa32.VI_SUCCESS_EVENT_DIS )
                {
                    ret = 0;
                }
                if (ret != 0)
                {
                    throw new Visa32Exception("viDisableEvent Error. ret=0x" + ret.ToString("X") + ". ", (uint)ret);
                }
            }
        }
        [CLSCompliant(false)]
        public override void DiscardEvent(Visa32EventType type)
        {
            if (_instrument != UIntPtr.Zero)
            {
                // The mechanism is always ALL, and a queue that was already empty counts as
                // success.
                int ret = viDiscardEvents(_instrument.ToUInt32(), (UInt32)type, (UInt16)Visa32MechanismType.ALL);
                if (ret == (int)visa32.VI_SUCCESS_QUEUE_EMPTY)
                {
                    ret = 0;
                }
                if (ret != 0)
                {
                    throw new Visa32Exception("viDiscardEvents Error. ret=0x" + ret.ToString("X") + ". ", (uint)ret);
                }
            }
        }
        /// <summary>
        /// install service callback function.
        /// </summary>
        protected override void InstallHandler()
        {
            if (_instrument != UIntPtr.Zero)
            {
                // The delegate is stored in _hndr so it stays alive for the native side and can be
                // passed again on uninstall.
                _hndr = new ViHndlr(this.ServiceHandler);
                int ret = viInstallHandler(_instrument.ToUInt32(), (uint)Visa32EventType.ServiceRequest, _hndr, _puserhandle);
                if (ret != 0)
                {
                    throw new Visa32Exception("viInstallHandler Error. ret=0x" + ret.ToString("X"), (uint)ret);
                }
            }
        }

        /// <summary>
        /// Uninstall service callback function.
        /// </summary>
        protected override void UninstallHandler()
        {
            // This guards on _hndr rather than on the session, so it does nothing when no handler
            // was installed.
            if (_hndr != null)
            {
                int err = viUninstallHandler(_instrument.ToUInt32(), (uint)Visa32EventType.ServiceRequest, _hndr, _puserhandle);
                if (err != 0)
                {
                    throw new Visa32Exception("viUninstallHandler Error. ret=0x" + err.ToString("X"), (uint)err);
                }
                _hndr = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }

}
