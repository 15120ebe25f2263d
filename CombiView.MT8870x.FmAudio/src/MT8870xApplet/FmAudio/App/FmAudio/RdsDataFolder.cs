/*
 * Keeps the four most recent RDS entries, each a data string with a detail string, in arrival
 * order. It renders either column as a parenthesised comma-separated list.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Diagnostics;

    // RDSのデータを蓄積するクラス

    public class RdsDataFolder {
        public string Name { get; set; }

        public RdsDataFolder(string name) {
            this.Name = name;
        }

        class RdsData {
            public RdsData(string data, string detail) {
                this.Data = data;
                this.Detail = detail;
            }
            public string Data { get; set; }
            public string Detail { get; set; }
        }

        /// <summary>
        /// Oldest entry first, newest last.
        /// </summary>
        private List<RdsData> _folders = new List<RdsData>();

        public void AddItem(string data, string detail) {
            RdsData d = new RdsData(data, detail);
            this._folders.Add(d);

            // A fifth AddItem drops the first entry, so after adding A..E the list holds B,C,D,E.
            if(this._folders.Count > 4) {
                this._folders.RemoveAt(0); // 古いデータを削除
            }
            Debug.Assert(this._folders.Count <= 4);
        }

        /*
         * 蓄積したデータを文字列で返す
         * 下位アプレットでクリアーしない限り、蓄積したデータを文字列で返す
         */

        public string ToDataString() {
            StringBuilder sb = new StringBuilder();
            foreach (var d in this._folders) {
                sb.Append(d.Data + ",");
            }
            // Entries "A","B" give "(A,B)" and an empty list gives "()". TrimEnd removes every
            // trailing comma, including any that end the last entry's own text.
            return string.Format("({0})", sb.ToString().TrimEnd(','));
        }
        public string ToDetailString() {
            StringBuilder sb = new StringBuilder();
            foreach (var d in this._folders) {
                sb.Append(d.Detail + ",");
            }
            return string.Format("({0})", sb.ToString().TrimEnd(','));
        }
    }
}
