/*
 * Base for UI segments that manage arbitrary-waveform files on the instrument through three linked
 * combo boxes: files available to load, waveforms already loaded into ARB memory, and the patterns
 * of the selected waveform. LoadWaveformSetting rebuilds the loaded lists from VisaMain and
 * restores the instrument's current waveform and pattern. LoadWaveform loads a file on a
 * background thread while a modal MessageWindow is shown. SelectPattern, RemoveWaveform and
 * ClearArbMemory send commands and keep the lists in step. Pattern lists are cached per waveform
 * name in the child selector, so removing a waveform must also drop its list.
 */
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// _WaveFile and _pbw are shared between LoadWaveform on the UI thread and _LoadWavefile on
        /// the worker thread; the worker sets _WaveFile to "" to report a failed load.
        /// </summary>
        private string _WaveFile;
        private MessageWindow _pbw;
        private Action _DisableButtonsAction;

        protected void RefreshWaveformList()
        {
            _RemoteFileSelector.ReadFileList(true);
            _RemoteFileSelector.SelectFirstItem();
        }

        protected void ReadWaveformList()
        {
            _RemoteFileSelector.ReadFileList(false);
            _RemoteFileSelector.SelectFirstItem();
        }
        private Boolean _IsCreateFilelist = true;

        public BaseSegmentArb(string name)
            : base(name)
        {
            // All three selectors are given the same ComboRelation as data context; ComboChild
            // listens to its PropertyChanged, so a change of waveform selection rebuilds the
            // pattern list.
            _ComboRelation = new ComboRelation();
            _RemoteFileSelector = new ComboRemoteFileList(_ComboRelation, "Select waveform to load");
            _ArbWaveformSelector = new ComboParent(_ComboRelation, "Select waveform");
            _PatternSelector = new ComboChild(_ComboRelation, "Select pattern from waveform");
        }
        public Boolean IsCreateFilelist
        {
            get { return _IsCreateFilelist; }
            set
            {
                _IsCreateFilelist = value;
            }
        }
        protected void LoadWaveformSetting()
        {
            // When IsCreateFilelist is false the rebuild is skipped for this one call, because the
            // flag is set back to true right after.
            if (IsCreateFilelist)
            {
                ReadWaveformList();
                _ClearArbWaveformAndPatternSelector();
                foreach (string waveform in VisaMain.GetMemoryWaveformList())
                {
                    _ArbWaveformSelector.AddItem(waveform);
                    CreatePatternSelector(waveform);
                }
            }
            IsCreateFilelist = true;


            //"PM[model].bin",radio/pattern,0
            var res = VisaMain.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?").Split(',');
            // The reply is split on commas; fewer than three fields or a zero in the third means
            // no pattern is active, so the first loaded waveform is chosen. For a reply of
            // "wave",2,1 the quotes are stripped, waveform wave is selected and then the pattern
            // whose value equals 2.
            if (res.Length < 3 || res[2].ToInt() == 0)
            {
                _ArbWaveformSelector.SelectFirstItem();
                return;
            }

            _ArbWaveformSelector.SelectItemByDisplayText(res[0].Replace("\"", ""));
            _PatternSelector.SelectItemByValue(res[1].ToInt());
        }

        /// <summary>
        /// Returns true in every path; a waveform whose list is already cached is not queried
        /// again. Each entry of the instrument's pattern map becomes one item built from the map
        /// value and its key.
        /// </summary>
        protected Boolean CreatePatternSelector(string waveform)
        {
            var success = true;
            if (_PatternSelector.HasListName(waveform))
                return success;
            var l = new List<ComboBoxItem>();
            var map = VisaMain.GetPatternList(waveform);
            foreach (var v in map.Keys)
            {
                var item = new ComboBoxItem(map[v], v);
                l.Add(item);
            }
            _PatternSelector.AddList(waveform, l);
            return success;
        }

        /// <summary>
        /// Runs on the worker thread. A failed load clears _WaveFile, and the error box appears
        /// only while the connection is still up. The window is then closed through Invoke on its
        /// UI thread, which ends ShowDialog in LoadWaveform.
        /// </summary>
        private void _LoadWavefile()
        {
            if (!VisaArb.LoadWaveform(_WaveFile, _pbw))
            {
                if (VisaMain.IsConnect == true)
                {
                    string msg = string.Format("Could not load Waveform [{0}].", _WaveFile);
                    _WaveFile = "";
                    ErrMsgBox.ShowPriority(msg);
                }
            }

            if (_pbw != null)
                _pbw.Invoke(new MethodInvoker(
                    delegate
                    {
                        _pbw.Close();
                    }));
        }

        protected void LoadWaveform()
        {
            _WaveFile = _RemoteFileSelector.SelectedName();
            // An empty name or one ending in "/" selects nothing loadable, so nothing happens.
            if (_WaveFile.IsEmpty() || _WaveFile.EndsWith("/"))
                return;
            using (var pbw = new MessageWindow())
            {
                if (_ArbWaveformSelector.HasItemText(_WaveFile))
                {
                    string msg = string.Format("Waveform [{0}] is already loaded.", _WaveFile);
                    ErrMsgBox.Show(msg);
                    return;
                }
                _pbw = pbw;
                // The worker starts on Shown so the dialog exists before Close is invoked on it;
                // as a background thread it will not keep the process alive.
                pbw.Shown += delegate { new System.Threading.Thread(_LoadWavefile) { IsBackground = true }.Start(); };
                pbw.ShowDialog();

                // A lost connection ends the method before any list update, and the disable
                // action, when set, is run here.
                if (VisaMain.IsConnect == false)
                {
                    if (_DisableButtonsAction != null)
                        //接続が切れた場合は、WaitFlgによるトレーのEnable制御できない。
                        _DisableButtonsAction();
                    return;
                }
                // An empty name here means the worker reported a failed load.
                if (_WaveFile.IsEmpty())
                    return;
                _ArbWaveformSelector.AddItem(_WaveFile);
                CreatePatternSelector(_WaveFile);
                _ArbWaveformSelector.SelectFirstItem();
                pbw.Visible = false;
            }
            // Reached only after a successful load, since every failure path returns earlier.
            MessageBox.Show("Load Complete");
        }

        protected void SelectPattern()
        {
            // Each check shows its own error message before returning true.
            if (IsArbWaveformEmpty())
                return;
            if (IsPatternSelectorEmpty())
                return;

            string fileName = _ArbWaveformSelector.SelectedName();
            int pattern = _PatternSelector.SelectedValue().ToInt();
            var success = VisaArb.SetPattern(fileName, pattern);
            if (!success)
                return;
            var msg = String.Format("Pattern [{0}] was loaded.", _PatternSelector.SelectedName());
            MessageBox.Show(msg, AppletConf.MbCaption);
        }

        public Boolean IsArbWaveformEmpty()
        {
            if (_ArbWaveformSelector.IsEmpty)
            {
                string msg = string.Format("The waveform is not present in the ARB memory.");
                ErrMsgBox.Show(msg);
            }
            return _ArbWaveformSelector.IsEmpty;
        }

        public Boolean IsPatternSelectorEmpty()
        {
            if (_PatternSelector.IsEmpty)
            {
                string msg = string.Format("The pattern is not present in the ARB memory.");
                ErrMsgBox.Show(msg);
            }
            return _PatternSelector.IsEmpty;
        }

        protected void RemoveWaveform()
        {
            if (IsArbWaveformEmpty())
                return;
            var fileName = _ArbWaveformSelector.SelectedName();
            // ".xml" is appended to the name and any double quote is doubled to keep it inside the
            // quoted argument, so a"b is sent as "a""b.xml".
            var cmd = string.Format(":SOURce:GPRF:GENerator:ARB:WAVeform:DELete \"{0}.xml\"", (fileName ?? "").Replace("\"", "\"\""));
            if (!VisaMain.Write(cmd))
            {
                string msg = string.Format("Failed to remove package [{0}].", fileName);
                ErrMsgBox.Show(msg);
                return;
            }
            // The pattern list is dropped by the selected name before that item is removed from
            // the parent selector.
            _PatternSelector.RemoveList(fileName);
            _ArbWaveformSelector.RemoveSelectedItem();
        }

        private void _ClearArbWaveformAndPatternSelector()
        {
            // Each pass drops the pattern list keyed by the selected waveform and then that
            // waveform, until the parent selector is empty.
            while (!_ArbWaveformSelector.IsEmpty)
            {
                _PatternSelector.RemoveList(_ArbWaveformSelector.SelectedName());
                _ArbWaveformSelector.RemoveSelectedItem();
            }
        }

        protected void ClearArbMemory()
        {
            if (IsArbWaveformEmpty())
                return;
            const string cmd = ":SOUR:GPRF:GEN:ARB:WAV:DEL:ALL";
            // Local lists are cleared only when the instrument accepted the delete-all command.
            if (!VisaMain.Write(cmd))
            {
                string msg = string.Format("Failed to remove all package.");
                ErrMsgBox.Show(msg);
                return;
            }
            _ClearArbWaveformAndPatternSelector();
        }

        /// <summary>
        /// The action is stored and called only when the connection is found lost after a load.
        /// </summary>
        public void SetDisableButtonsAction(Action action)
        {
            _DisableButtonsAction = action;
        }
    }
}
