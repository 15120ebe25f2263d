/*
 * Manages arbitrary-waveform files on the instrument through three linked combo boxes: remote
 * files that can be loaded, waveforms already in ARB memory, and the patterns of the selected
 * waveform. All three share one ComboRelation, and each memory waveform keeps its own pattern
 * list, keyed by waveform name, inside _PatternSelector. Loading runs on a background thread while
 * a modal MessageWindow is shown, and the thread closes that window when it finishes. Deleting one
 * waveform or clearing all of them sends a SCPI command first and changes the combo boxes only if
 * the write succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
  public class BaseSegmentArb : BaseSegment
  {
    #region 変数

    /// <summary>
    /// Shared by all three selectors so that choosing a waveform can switch the visible pattern
    /// list.
    /// </summary>
    protected ComboRelation _ComboRelation;

    protected ComboRemoteFileList _RemoteFileSelector;

    protected ComboParent _ArbWaveformSelector;

    protected ComboChild _PatternSelector;

    private String _WaveFile;

    private MessageWindow _pbw;

    /// <summary>
    /// Optional callback run after a load if the connection has been lost. Set through
    /// SetDisableButtonsAction.
    /// </summary>
    private Action _DisableButtonsAction;

    // 一覧表示関数
    protected void RefreshWaveformList()
    {
      _RemoteFileSelector.ReadFileList(true);
      _RemoteFileSelector.SelectFirstItem();
    }

    // 一覧表示関数
    protected void ReadWaveformList()
    {
      _RemoteFileSelector.ReadFileList(false);
      _RemoteFileSelector.SelectFirstItem();
    }

    #endregion

    #region コンストラクタ
    /// <summary>
    /// A false value skips the list rebuild for one call of LoadWaveformSetting, which then sets it
    /// back to true.
    /// </summary>
    bool _IsCreateFilelist = true;

    public BaseSegmentArb(string name)
      : base(name)
    {
      _ComboRelation = new ComboRelation();
      _RemoteFileSelector = new ComboRemoteFileList(_ComboRelation, "Select waveform to load");
      _ArbWaveformSelector = new ComboParent(_ComboRelation, "Select waveform");
      _PatternSelector = new ComboChild(_ComboRelation, "Select pattern from waveform");
    }
    #endregion

    #region プロパティ

    // IsCreateFilelistプロパティ
    public bool IsCreateFilelist
    {
      get
      {
        return _IsCreateFilelist;
      }
      set
      {
        _IsCreateFilelist = value;
      }
    }

    #endregion


    #region 処理メソッド

    // Load Setting 各種登録物の、一番目を選択した状態にする。　main以外は_RemoteFileSelectorを作り直さない
    protected void LoadWaveformSetting()
    {
      // Rebuild the file list, then empty the memory and pattern selectors and refill them from
      // the instrument's memory waveform list, with one pattern list per waveform.
      if (IsCreateFilelist)
      {
        ReadWaveformList();
        _ClearArbWaveformAndPatternSelector();

        foreach (string waveName in VisaMain.GetMemoryWaveformList())
        {
          _ArbWaveformSelector.AddItem(waveName);
          CreatePatternSelector(waveName);
        }
      }

      IsCreateFilelist = true;

      {
        // The reply is split on commas. For a reply "abc",2,1 the fields are "abc" in quotes, 2
        // and 1.
        string[] words = VisaMain.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?").Split(new Char[] { ',' });
        // With fewer than three fields, or a third field of 0, nothing is restored and the first
        // waveform is chosen. Otherwise the quotes are stripped from the name ("abc") and the
        // pattern with value 2 is selected.
        if (3 > words.Length || ExString.ToInt(words[2]) == 0)
        {
          _ArbWaveformSelector.SelectFirstItem();
        }
        else
        {
          _ArbWaveformSelector.SelectItemByDisplayText(words[0].Replace("\"", ""));
          _PatternSelector.SelectItemByValue(ExString.ToInt(words[1]));
        }
      }
    }

    // CreatePatternSelector 波形のパターン一覧を作成する
    protected bool CreatePatternSelector(String waveform)
    {
      bool ret = true;

      // Pattern lists are built once for each waveform name; a later call for the same name leaves
      // the cached list unchanged. The method returns true in every case.
      if (_PatternSelector.HasListName(waveform))
      {
        return ret;
      }

      List<ComboBoxItem> comboBoxList = new List<ComboBoxItem>();

      Dictionary<object, object> patternList = VisaMain.GetPatternList(waveform);
      foreach (object no in patternList.Keys)
      {
        // Each key of the instrument's pattern dictionary is stored as the item's value.
        // SelectItemByValue later matches against that value.
        ComboBoxItem newtemp = new ComboBoxItem(patternList[no], no);
        comboBoxList.Add(newtemp);
      }

      _PatternSelector.AddList(waveform, comboBoxList);

      return ret;
    }

    // LoadWavefile 波形ロード（スレッド用）
    private void _LoadWavefile()
    {
      // Runs on the background thread. On failure while still connected, _WaveFile is cleared, and
      // that tells LoadWaveform not to add the file to memory.
      if (!VisaArb.LoadWaveform(_WaveFile, _pbw))
      {
        if (VisaMain.IsConnect)
        {
          string msg = string.Format("Could not load Waveform [{0}].", _WaveFile);
          _WaveFile = "";

          ErrMsgBox.ShowPriority(msg);
        }
      }
      if (_pbw != null)
      {
        // The window belongs to the UI thread, so it is closed through Invoke. Closing it ends
        // ShowDialog in LoadWaveform.
        _pbw.Invoke(new MethodInvoker(() =>
        {
           _pbw.Close();
         }));
      }
    }

    // LoadWaveform 波形ロード
    protected void LoadWaveform()
    {
      _WaveFile = _RemoteFileSelector.SelectedName();
      // No selection, or a name ending in "/", is not loaded.
      if (ExString.IsEmpty(_WaveFile) || _WaveFile.EndsWith("/"))
      {
        return;
      }

      using (MessageWindow pbw = new MessageWindow())
      {
        // A file whose name already appears in the memory selector is rejected before any thread
        // starts.
        if (_ArbWaveformSelector.HasItemText(_WaveFile))
        {
          string msg = string.Format("Waveform [{0}] is already loaded.", _WaveFile);
          ErrMsgBox.Show(msg);
          return;
        }

        _pbw = pbw;

        // ロードメソッドを物理プログレスバー別スレッドで実行
        Thread thread = (new Thread(_LoadWavefile) { IsBackground = true });
        // The thread starts only once the window is shown, so the window exists before the thread
        // tries to close it.
        pbw.Shown += (s, e) => thread.Start();

        // メッセージウィンドウを表示。表示された時点で、ロードメソッドを実行するスレッドを開始する。
        pbw.ShowDialog();

        // A connection lost during the load skips the list update and runs the disable callback if
        // one was set.
        if (!VisaMain.IsConnect)
        {
          if (_DisableButtonsAction != null)
          {
            _DisableButtonsAction();
          }
          return;
        }

        // The load failed and the error was already shown, so nothing is added.
        if (ExString.IsEmpty(_WaveFile))
        {
          return;
        }

        _ArbWaveformSelector.AddItem(_WaveFile);
        CreatePatternSelector(_WaveFile);
        _ArbWaveformSelector.SelectFirstItem();
        pbw.Visible = false;
      }
      // Reached only after a successful load, because every other exit returns inside the using
      // block.
      MessageBox.Show("Load Complete");
    }

    // SelectPattern パターン選択
    protected void SelectPattern()
    {
      if (IsArbWaveformEmpty())
      {
        return;
      }
      if (IsPatternSelectorEmpty())
      {
        return;
      }

      string waveform = _ArbWaveformSelector.SelectedName();
      int no = _PatternSelector.SelectedValue().ToInt();

      // A failed SetPattern returns with no confirmation message.
      if (!VisaArb.SetPattern(waveform, no))
      {
        return;
      }

      string msg = string.Format("Pattern [{0}] was loaded.", _PatternSelector.SelectedName());
      MessageBox.Show(msg, AppletConf.MbCaption);
    }

    // ArbWaveformPatternSelectorのアイテム存在判定
    public bool IsArbWaveformEmpty()
    {
      // Showing the error box is a side effect of this check, so callers only need to return when
      // it reports true.
      if (_ArbWaveformSelector.IsEmpty)
      {
        string msg = string.Format("The waveform is not present in the ARB memory.");
        ErrMsgBox.Show(msg);
      }
      return _ArbWaveformSelector.IsEmpty;
    }

    // ArbWaveformPatternSelectorのアイテム存在判定
    public bool IsPatternSelectorEmpty()
    {
      if (_PatternSelector.IsEmpty)
      {
        string msg = string.Format("The pattern is not present in the ARB memory.");
        ErrMsgBox.Show(msg);
      }
      return _PatternSelector.IsEmpty;
    }

    // メモリから一部消去
    protected void RemoveWaveform()
    {
      if (IsArbWaveformEmpty())
      {
        return;
      }

      string waveform = _ArbWaveformSelector.SelectedName();

      // Embedded quotes are doubled and ".xml" is appended. The name a"b becomes "a""b.xml".
      string cmd = string.Format(":SOURce:GPRF:GENerator:ARB:WAVeform:DELete \"{0}.xml\"", (waveform ?? "").Replace("\"", "\"\""));

      if (!VisaMain.Write(cmd))
      {
        string msg = string.Format("Failed to remove package [{0}].", waveform);
        ErrMsgBox.Show(msg);
        return;
      }

      // The pattern list is dropped before the waveform item, while SelectedName still returns the
      // name being removed.
      _PatternSelector.RemoveList(waveform);
      _ArbWaveformSelector.RemoveSelectedItem();
    }

    // 内部データ削除
    private void _ClearArbWaveformAndPatternSelector()
    {
      // Each pass removes the selected waveform together with its pattern list until the memory
      // selector reports empty.
      while (!_ArbWaveformSelector.IsEmpty)
      {
        _PatternSelector.RemoveList(_ArbWaveformSelector.SelectedName());
        _ArbWaveformSelector.RemoveSelectedItem();
      }
    }

    // メモリから全消去
    protected void ClearArbMemory()
    {
      if (IsArbWaveformEmpty())
      {
        return;
      }

      string cmd = ":SOUR:GPRF:GEN:ARB:WAV:DEL:ALL";
      if (!VisaMain.Write(cmd))
      {
        string msg = string.Format("Failed to remove all package.");
        ErrMsgBox.Show(msg);
        return;
      }

      _ClearArbWaveformAndPatternSelector();
    }

    /// <summary>
    /// The action is stored for later; LoadWaveform runs it only after a disconnect.
    /// </summary>
    public void SetDisableButtonsAction(Action action)
    {
      _DisableButtonsAction = action;
    }

    #endregion


  }

}
