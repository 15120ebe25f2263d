/*
 * Wraps the Windows Forms save and open dialogs so that callers get the chosen path as a string,
 * or null when the user cancels. Both dialogs take their default extension and filter from
 * AppletConf.
 */
#region Using directives
using System;

#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
	public class CvFileDialog
	{
        /// <summary>
        /// ファイル保存のパスを選択するダイアログを表示
        /// </summary>
        /// <param name="defaultName">初期表示値として使用するファイル名</param>
        /// <returns>選択されたパス</returns>
		public static string GetSavePath(string defaultName = "")
		{
			// The loop opens the save dialog again only if reading FileName throws after OK. In
			// that case the message is shown and the user picks again; OK otherwise returns the
			// path and cancel returns null.
			while (true)
			{
				//********ファイル保存のパスを選択するダイアログを使用する****************
				using (var diagSave = new System.Windows.Forms.SaveFileDialog())
				{
					diagSave.DefaultExt = AppletConf.SaveSetttingsExt;
					diagSave.Filter = AppletConf.SaveSetttingsFilter;
                    diagSave.FileName = defaultName;
					if (System.Windows.Forms.DialogResult.OK != diagSave.ShowDialog())
					{
						return null;
					}

					try
					{
						return diagSave.FileName;
					}
					catch (Exception e)
					{					
						Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.ErrMsgBox.Show(e.Message);
					}
				}
			}
		}

        /// <summary>
        /// ファイル読み込みのダイアログを表示
        /// </summary>
        /// <returns>選択されたパス</returns>
		public static string GetOpenPath()
		{
			using (var diagSave = new System.Windows.Forms.OpenFileDialog())
			{
				diagSave.DefaultExt = AppletConf.SaveSetttingsExt;
				diagSave.Filter = AppletConf.SaveSetttingsFilter;
				if (System.Windows.Forms.DialogResult.OK != diagSave.ShowDialog())
				{
					return null;
				}
				return diagSave.FileName;
			}

		}

	}
}
