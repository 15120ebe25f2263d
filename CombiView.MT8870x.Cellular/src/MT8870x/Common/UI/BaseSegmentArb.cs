/*
 * Manages the ARB part of a segment through three linked combo boxes: files on the instrument,
 * waveforms in ARB memory, and a pattern list for each loaded waveform. LoadWaveformSetting
 * rebuilds the waveform and pattern combos from the instrument and then restores the instrument's
 * current selection. Load, pattern select, remove and clear each send SCPI through VisaMain or
 * VisaArb. After a successful write they update the local combos, so the combos follow the
 * instrument's memory. Loading a file runs on a worker thread while a modal MessageWindow is open,
 * and the two share state through _WaveFile and _pbw.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Windows.Forms;
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class BaseSegmentArb : BaseSegment
    {
        /// <summary>
        /// Shared by all three selectors, and passed to each of them in the constructor.
        /// </summary>
        protected ComboRelation _ComboRelation;
        protected ComboRemoteFileList _RemoteFileSelector;
        protected ComboParent _ArbWaveformSelector;
        /// <summary>
        /// Holds one item list per loaded waveform. The waveform name is the key for AddList,
        /// HasListName and RemoveList.
        /// </summary>
        protected ComboChild _PatternSelector;
        /// <summary>
        /// Set by LoadWaveform before the worker starts. The worker clears it on failure, which
        /// LoadWaveform reads afterwards as the failure signal.
        /// </summary>
        private string _WaveFile;
        /// <summary>
        /// The dialog that the worker thread closes when loading ends.
        /// </summary>
        private MessageWindow _pbw;
        /// <summary>
        /// Called by LoadWaveform when the connection is lost during a load. Null means nothing is
        /// called.
        /// </summary>
        private Action _DisableButtonsAction;

        /// <summary>
        /// Passes true to ReadFileList, while ReadWaveformList passes false. Both select the first
        /// file afterwards.
        /// </summary>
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

        /// <summary>
        /// Lets a caller skip the combo rebuild for the next LoadWaveformSetting call only. That
        /// method always sets the flag back to true.
        /// </summary>
        private bool _IsCreateFilelist = true;
        public BaseSegmentArb(string name)
            : base(name)
        {
            _ComboRelation = new ComboRelation();
            _RemoteFileSelector = new ComboRemoteFileList(_ComboRelation, "Select waveform to load");
            _ArbWaveformSelector = new ComboParent(_ComboRelation, "Select waveform");
            _PatternSelector = new ComboChild(_ComboRelation, "Select pattern from waveform");
        }

        public bool IsCreateFilelist
        {
            get { return _IsCreateFilelist; }
            set { _IsCreateFilelist = value; }
        }

        /// <summary>
        /// The rebuild clears both combos first, so waveforms that are no longer in memory drop
        /// out. It then adds each waveform from GetMemoryWaveformList together with its pattern
        /// list.
        /// </summary>
        protected void LoadWaveformSetting()
        {
            if (IsCreateFilelist)
            {
                ReadWaveformList();
                _ClearArbWaveformAndPatternSelector();

                foreach (string item in VisaMain.GetMemoryWaveformList())
                {
                    _ArbWaveformSelector.AddItem(item);
                    CreatePatternSelector(item);
                }
            }
            IsCreateFilelist = true;
            // Fields are split on commas. For example, a reply of "\"A\",2,1" selects waveform A
            // with its quotes stripped, and pattern value 2.
            string[] data = VisaMain.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?").Split(',');
            // Fewer than three fields, or a third field of 0, falls back to the first waveform. A
            // third field of "-" converts to Int32.MaxValue and counts as nonzero.
            if (3 > data.Length || data[2].ToInt() == 0)
            {
                _ArbWaveformSelector.SelectFirstItem();
                return;
            }
            _ArbWaveformSelector.SelectItemByDisplayText(data[0].Replace("\"", ""));
            _PatternSelector.SelectItemByValue(data[1].ToInt());
        }

        /// <summary>
        /// Does nothing if a list for this waveform already exists, so a repeated call does not
        /// query the instrument again. Each dictionary entry becomes one ComboBoxItem built from
        /// the entry's value and key. The method returns true on every path.
        /// </summary>
        protected bool CreatePatternSelector(string waveform)
        {
            bool ret = true;
            if (_PatternSelector.HasListName(waveform))
                return ret;

            List<ComboBoxItem> list = new List<ComboBoxItem>();
            Dictionary<object, object> map = VisaMain.GetPatternList(waveform);

            foreach (object obj in map.Keys)
            {
                ComboBoxItem pattern = new ComboBoxItem(map[obj], obj);
                list.Add(pattern);
            }
            _PatternSelector.AddList(waveform, list);
            return ret;
        }

        /// <summary>
        /// Runs on the worker thread started by LoadWaveform. If the connection has dropped, no
        /// message is shown here, because VisaArb.LoadWaveform reports the error itself when it
        /// marks the connection as lost.
        /// </summary>
        private void _LoadWavefile()
        {
            string s = "";
            if (!VisaArb.LoadWaveform(_WaveFile, _pbw))
            {
                if (VisaMain.IsConnect)
                {
                    s = string.Format("Could not load Waveform [{0}].", _WaveFile);
                    _WaveFile = "";
                    ErrMsgBox.ShowPriority(s);
                }
            }
            // The window is closed through Invoke because this code runs off the UI thread.
            // Closing it ends ShowDialog in LoadWaveform.
            if (_pbw != null)
                _pbw.Invoke((MethodInvoker)delegate { _pbw.Close(); });
        }

        protected void LoadWaveform()
        {
            _WaveFile = _RemoteFileSelector.SelectedName();
            // An empty selection, or a name ending in "/", loads nothing.
            if (_WaveFile.IsEmpty() || _WaveFile.EndsWith("/"))
                return;

            using (MessageWindow pbw = new MessageWindow())
            {
                if (_ArbWaveformSelector.HasItemText(_WaveFile))
                {
                    string msg = string.Format("Waveform [{0}] is already loaded.", _WaveFile);
                    ErrMsgBox.Show(msg);
                    return;
                }

                _pbw = pbw;
                System.Threading.Thread th = new System.Threading.Thread(_LoadWavefile);
                th.IsBackground = true;
                // The thread starts only once the dialog is shown, so the worker never tries to
                // close a window that is not open yet.
                pbw.Shown += (sender, e) => th.Start();
                pbw.ShowDialog();

                if (!VisaMain.IsConnect)
                {
                    if (_DisableButtonsAction != null)
                    {
                        _DisableButtonsAction();
                    }
                    return;
                }

                // An empty name here means the worker reported a failed load, so nothing is added
                // to the combos.
                if (_WaveFile.IsEmpty())
                    return;

                _ArbWaveformSelector.AddItem(_WaveFile);
                CreatePatternSelector(_WaveFile);
                _ArbWaveformSelector.SelectFirstItem();

                pbw.Visible = false;
            }
            MessageBox.Show("Load Complete");
        }

        /// <summary>
        /// Requires both a waveform and a pattern. Each empty check shows its own error message.
        /// The selected pattern value is parsed with int.Parse. A failed SetPattern returns without
        /// a message.
        /// </summary>
        protected void SelectPattern()
        {
            if (IsArbWaveformEmpty())
                return;
            if (IsPatternSelectorEmpty())
                return;

            string s = _ArbWaveformSelector.SelectedName();
            int i = _PatternSelector.SelectedValue().ToInt();

            bool b = VisaArb.SetPattern(s, i);
            if (!b)
            {
                return;
            }

            string msg = string.Format("Pattern [{0}] was loaded.", _PatternSelector.SelectedName());
            MessageBox.Show(msg, Config.AppletConf.MbCaption);

        }

        /// <summary>
        /// Shows an error as a side effect whenever it returns true. Callers use it as a guard that
        /// both checks and reports.
        /// </summary>
        public bool IsArbWaveformEmpty()
        {
            if (_ArbWaveformSelector.IsEmpty)
            {
                string msg = string.Format("The waveform is not present in the ARB memory.");
                ErrMsgBox.Show(msg);
            }
            return _ArbWaveformSelector.IsEmpty;
        }

        public bool IsPatternSelectorEmpty()
        {
            if (_PatternSelector.IsEmpty)
            {
                string msg = string.Format("The pattern is not present in the ARB memory.");
                ErrMsgBox.Show(msg);
            }
            return _PatternSelector.IsEmpty;
        }

        /// <summary>
        /// The selected name is sent with ".xml" added, for example "W" is deleted as "W.xml". The
        /// pattern list is removed before the waveform item, while the name read into s is still
        /// the one that was deleted.
        /// </summary>
        protected void RemoveWaveform()
        {
            if (IsArbWaveformEmpty())
                return;

            string s = _ArbWaveformSelector.SelectedName();
            string cmd = string.Format(":SOURce:GPRF:GENerator:ARB:WAVeform:DELete \"{0}.xml\"", s);
            bool b = VisaMain.Write(cmd);

            if (!b)
            {
                string msg = string.Format("Failed to remove package [{0}].", s);
                ErrMsgBox.Show(msg);
                return;
            }

            _PatternSelector.RemoveList(s);
            _ArbWaveformSelector.RemoveSelectedItem();
        }

        /// <summary>
        /// Each pass drops the pattern list of the currently selected waveform and then that
        /// waveform, until the waveform combo is empty.
        /// </summary>
        private void _ClearArbWaveformAndPatternSelector()
        {
            while (!_ArbWaveformSelector.IsEmpty)
            {
                _PatternSelector.RemoveList(_ArbWaveformSelector.SelectedName());
                _ArbWaveformSelector.RemoveSelectedItem();
            }
        }

        /// <summary>
        /// The local combos are cleared only after the instrument accepts the delete-all command.
        /// </summary>
        protected void ClearArbMemory()
        {
            if (IsArbWaveformEmpty())
                return;
            string cmd = ":SOUR:GPRF:GEN:ARB:WAV:DEL:ALL";
            bool b = VisaMain.Write(cmd);

            if (!b)
            {
                string msg = string.Format("Failed to remove all package.");
                ErrMsgBox.Show(msg);
                return;
            }

            _ClearArbWaveformAndPatternSelector();
        }

        public void SetDisableButtonsAction(Action action)

        {
            _DisableButtonsAction = action;

        }
    }
}
