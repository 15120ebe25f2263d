/*
 * Base UI segment for ARB waveform handling that links three combo boxes through one shared
 * ComboRelation. The three boxes list the remote waveform files, the waveforms already in ARB
 * memory, and the patterns of each waveform. LoadWaveformSetting rebuilds the memory and pattern
 * lists from the instrument and reselects what the generator reports. LoadWaveform loads a file on
 * a background thread behind a modal MessageWindow. RemoveWaveform and ClearArbMemory delete on
 * the instrument first and update the lists only after the write succeeds. Pattern lists are keyed
 * by waveform name, so each waveform added to the memory list gets a CreatePatternSelector call
 * and each removal a RemoveList call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class BaseSegmentArb : BaseSegment
    {
        protected ComboRelation _ComboRelation;
        protected ComboRemoteFileList _RemoteFileSelector;
        protected ComboParent _ArbWaveformSelector;
        protected ComboChild _PatternSelector;

        public bool IsCreateFilelist
        {
            get { return _IsCreateFilelist; }
            set { _IsCreateFilelist = value; }
        }

        /// <summary>
        /// When set to false, the next LoadWaveformSetting skips rebuilding the lists once; that
        /// method always sets it back to true.
        /// </summary>
        private bool _IsCreateFilelist = true;

        /// <summary>
        /// Holds the file chosen in LoadWaveform. The worker empties it when a load fails while
        /// still connected, and LoadWaveform reads that after the dialog closes.
        /// </summary>
        string _WaveFile;
        /// <summary>
        /// Progress window that the worker thread closes through Invoke.
        /// </summary>
        MessageWindow _pbw;
        /// <summary>
        /// Set through SetDisableButtonsAction and called when the connection is gone after a load
        /// attempt.
        /// </summary>
        private Action _DisableButtonsAction;

        public BaseSegmentArb(string name)
            : base(name)
        {
            // Created before the selectors so all three are built on the same relation instance.
            this._ComboRelation = new ComboRelation();
            this._RemoteFileSelector = new ComboRemoteFileList(_ComboRelation, "Select waveform to load");
            this._ArbWaveformSelector = new ComboParent(_ComboRelation, "Select waveform");
            this._PatternSelector = new ComboChild(_ComboRelation, "Select pattern from waveform");
        }

        /// <summary>
        /// Both list readers reselect the first entry afterwards; they differ only in the flag
        /// passed to ReadFileList.
        /// </summary>
        protected void RefreshWaveformList()
        {
            this._RemoteFileSelector.ReadFileList(true);
            this._RemoteFileSelector.SelectFirstItem();
        }

        protected void ReadWaveformList()
        {
            this._RemoteFileSelector.ReadFileList(false);
            this._RemoteFileSelector.SelectFirstItem();
        }

        protected void LoadWaveformSetting()
        {
            // Rebuilding clears the memory and pattern selectors, then adds every waveform the
            // instrument reports in memory along with its pattern list.
            if (IsCreateFilelist)
            {
                ReadWaveformList();
                this._ClearArbWaveformAndPatternSelector();

                foreach (string item in VisaMain.GetMemoryWaveformList())
                {
                    this._ArbWaveformSelector.AddItem(item);
                    this.CreatePatternSelector(item);
                }
            }
            IsCreateFilelist = true;

            // The reply is split on commas. For a reply of "wave",2,1 the waveform "wave" (quotes
            // removed) is selected, then the pattern whose value is 2.
            var settings = VisaMain.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?").Split(',');

            // With fewer than three fields, or a third field of zero, only the first memory
            // waveform is selected.
            if (3 > settings.Length || ExString.ToInt(settings[2]) == 0)
            {
                this._ArbWaveformSelector.SelectFirstItem();
                return;
            }

            this._ArbWaveformSelector.SelectItemByDisplayText(settings[0].Replace("\"", ""));
            this._PatternSelector.SelectItemByValue(ExString.ToInt(settings[1]));
        }

        /// <summary>
        /// Returns early when a list for this name already exists, so repeated calls do not query
        /// the instrument again. Otherwise each dictionary entry becomes a ComboBoxItem built from
        /// its value and key. The method always returns true.
        /// </summary>
        protected bool CreatePatternSelector(string waveform)
        {
            bool ret = true;
            if (this._PatternSelector.HasListName(waveform))
            {
                return ret;
            }

            var list = new List<ComboBoxItem>();
            var pdict = VisaMain.GetPatternList(waveform);

            foreach (var p in pdict.Keys)
            {
                var cbi = new ComboBoxItem(pdict[p], p);
                list.Add(cbi);
            }

            this._PatternSelector.AddList(waveform, list);

            return ret;
        }
        /// <summary>
        /// Runs on the worker thread. Closing the window through Invoke runs on the UI thread and
        /// ends the ShowDialog call in LoadWaveform.
        /// </summary>
        private void _LoadWavefile()
        {
            if (!VisaArb.LoadWaveform(this._WaveFile, _pbw))
            {
                if (VisaMain.IsConnect)
                {
                    var msg = string.Format("Could not load Waveform [{0}].", this._WaveFile);
                    this._WaveFile = "";
                    ErrMsgBox.ShowPriority(msg);
                }
            }

            if (_pbw != null)
            {
                _pbw.Invoke(new MethodInvoker(() => { _pbw.Close(); }));
            }
        }

        protected void LoadWaveform()
        {
            this._WaveFile = this._RemoteFileSelector.SelectedName();
            // An empty selection or one ending in '/' is ignored without any message.
            if (ExString.IsEmpty(this._WaveFile) || this._WaveFile.EndsWith("/"))
            {
                return;
            }

            using (var pb = new MessageWindow())
            {
                // A name already present in the memory list is refused before any thread is
                // created.
                if (_ArbWaveformSelector.HasItemText(this._WaveFile))
                {
                    var errmsg = string.Format("Waveform [{0}] is already loaded.", this._WaveFile);
                    ErrMsgBox.Show(errmsg);
                    return;
                }

                _pbw = pb;
                var th = new Thread(new ThreadStart(_LoadWavefile));
                th.IsBackground = true;
                // The worker starts only once the window is shown, so its handle exists for Invoke.
                pb.Shown += (s, e) => th.Start();
                // Blocks until the worker closes the window.
                pb.ShowDialog();

                // After a lost connection the lists are left unchanged and only the optional
                // callback runs.
                if (!VisaMain.IsConnect)
                {
                    if (_DisableButtonsAction != null)
                    {
                        _DisableButtonsAction();
                    }

                    return;
                }

                // An empty name here means the worker reported a failed load.
                if (ExString.IsEmpty(this._WaveFile))
                {
                    return;
                }

                // The new waveform and its patterns are added. The first memory item is then
                // selected, which need not be the new one.
                this._ArbWaveformSelector.AddItem(this._WaveFile);
                this.CreatePatternSelector(this._WaveFile);
                this._ArbWaveformSelector.SelectFirstItem();
                pb.Visible = false;
            }
            // Reached only on the success path; every early return inside the using block skips
            // it.
            MessageBox.Show("Load Complete");
        }

        /// <summary>
        /// Each emptiness check shows its own error box. The pattern is set by waveform name and
        /// the item's integer value. A failed SetPattern returns without a confirmation.
        /// </summary>
        protected void SelectPattern()
        {
            if (this.IsArbWaveformEmpty()) return;
            if (this.IsPatternSelectorEmpty()) return;

            var waveform = this._ArbWaveformSelector.SelectedName();
            var pattern = ExObject.ToInt(this._PatternSelector.SelectedValue());
            var success = VisaArb.SetPattern(waveform, pattern);
            if (!success)
            {
                return;
            }

            var thi = string.Format("Pattern [{0}] was loaded.", this._PatternSelector.SelectedName());
            MessageBox.Show(thi, AppletConf.MbCaption);
        }

        /// <summary>
        /// Shows an error box when empty as well as returning the state, so callers use it as a
        /// guard.
        /// </summary>
        public bool IsArbWaveformEmpty()
        {
            if (this._ArbWaveformSelector.IsEmpty)
            {
                var errmsg = string.Format("The waveform is not present in the ARB memory.");
                ErrMsgBox.Show(errmsg);
            }
            return this._ArbWaveformSelector.IsEmpty;
        }

        public bool IsPatternSelectorEmpty()
        {
            if (this._PatternSelector.IsEmpty)
            {
                var errmsg = string.Format("The pattern is not present in the ARB memory.");
                ErrMsgBox.Show(errmsg);
            }
            return this._PatternSelector.IsEmpty;
        }

        /// <summary>
        /// Deletes "&lt;name&gt;.xml" on the instrument; for waveform "abc" the command ends in
        /// "abc.xml". If the write fails, neither list changes.
        /// </summary>
        protected void RemoveWaveform()
        {
            if (this.IsArbWaveformEmpty()) return;

            var fname = this._ArbWaveformSelector.SelectedName();
            var cmd = string.Format(":SOURce:GPRF:GENerator:ARB:WAVeform:DELete \"{0}.xml\"", fname);

            if (!VisaMain.Write(cmd))
            {
                var thi = string.Format("Failed to remove package [{0}].", fname);
                ErrMsgBox.Show(thi);
                return;
            }

            this._PatternSelector.RemoveList(fname);
            this._ArbWaveformSelector.RemoveSelectedItem();
        }

        /// <summary>
        /// Each pass drops the pattern list of the selected waveform and then that item, until the
        /// memory list is empty.
        /// </summary>
        private void _ClearArbWaveformAndPatternSelector()
        {
            while (!this._ArbWaveformSelector.IsEmpty)
            {
                _PatternSelector.RemoveList(this._ArbWaveformSelector.SelectedName());
                _ArbWaveformSelector.RemoveSelectedItem();
            }
        }

        protected void ClearArbMemory()
        {
            if (IsArbWaveformEmpty())
            {
                return;
            }

            var cmd = ":SOUR:GPRF:GEN:ARB:WAV:DEL:ALL";
            if (!VisaMain.Write(cmd))
            {
                var errmsg = string.Format("Failed to remove all package.");
                ErrMsgBox.Show(errmsg);
                return;
            }
            // The UI lists are cleared only after the delete-all write succeeds.
            _ClearArbWaveformAndPatternSelector();
        }
        public void SetDisableButtonsAction(Action action)
        {
            _DisableButtonsAction = action;
        }
    }
}
