/*
 * Adds per-property error marking to TestConfiguration, plus a hook that runs whenever a property
 * changes. Subclasses report each property's state through SetPropertyStateColor, which keeps a
 * set of failing member names. The IDataErrorInfo indexer returns a message for names in that set
 * and empty text for all others. AddPropertyChangedHandler subscribes BaseSegment_PropertyChanged,
 * which calls ApplySettings and then the parameterless SetPropertyStateColor; subclasses override
 * both.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// TestConfigurationをポーリング可能にしたクラス
    /// </summary>
    public class BaseSegment : TestConfiguration, IDataErrorInfo
    {
        /// <summary>
        /// 異常が発生した場合、プロパティ名を保持する
        /// 画面上ではテキストの色を変更するなどして分かるように表示する
        /// UIからプロパティのエラー状態をポーリングするのに使用
        /// </summary>
        Collection<string> errPropertyName = new Collection<string>();

        /// <summary>
        /// 異常なし
        /// </summary>
        [DoNotDisplay]
        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// エラーが一つでもあるかどうか返すインデックサ
        /// </summary>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // Linear search. Example: with "InputPort" marked, this["InputPort"] returns
                // "Error : InputPort" and this["OutputPort"] returns an empty string.
                foreach (string name in errPropertyName)
                {
                    if (name == propertyName)
                    {
                        // don't show msg, bell, etc. to the user
                        return "Error : " + propertyName;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// プロパティの値のコンボボックスの色を変更する
        /// 変更状態が"異常"が引数指定された場合、プロパティ名を登録する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="state"></param>
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            // The cast throws InvalidCastException unless the lambda body is a plain member access
            // such as () => InputPort. Only the member's name is used, never its value.
            var member = (MemberExpression)e.Body;
            string membername = member.Member.Name;
            
            // True means valid and removes the name; false adds it. The Contains checks keep each
            // name in the set at most once.
            if (state)
            {
                if (errPropertyName.Contains(membername))
                {
                    errPropertyName.Remove(membername);
                }
            }
            else
            {
                if (!errPropertyName.Contains(membername))
                {
                    errPropertyName.Add(membername);
                }
            }
            // The name is passed on whether or not the set actually changed.
            base.OnPropertyChanged(membername);
        }

        /// <summary>
        /// プロパティの値のコンボボックスの色を変更する
        /// </summary>
        public virtual void SetPropertyStateColor()
        {
        }


        /// <summary>
        /// プロパティの値のコンボボックスの色を初期状態に戻す
        /// </summary>
        public virtual void InitPropertyState()
        {
        }

        public BaseSegment(string name) : base(name) { }
        /// <summary>
        /// The text produced by ExString.FStr becomes the segment name through the single-argument
        /// constructor.
        /// </summary>
        public BaseSegment(string format, params string[] paramList) : this(ExString.FStr(format, paramList)) { }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~BaseSegment()
        {
            // Calls the virtual remover, so a subclass override runs here as well.
            RemoveProperyChangedHandler();
        }

        /// <summary>
        /// イベントハンドラの追加をここに書く
        /// </summary>
        public virtual void AddPropertyChangedHandler()
        {
            // A new delegate for the same instance method compares equal to this one, which is
            // what lets RemoveProperyChangedHandler detach it.
            this.PropertyChanged += new PropertyChangedEventHandler(BaseSegment_PropertyChanged);
        }

        /// <summary>
        /// イベントハンドラの削除をここに書く
        /// </summary>
        public virtual void RemoveProperyChangedHandler()
        {
            this.PropertyChanged -= new PropertyChangedEventHandler(BaseSegment_PropertyChanged);
        }

        /// <summary>
        /// プロパティ値が変更された場合に呼び出される
        /// 各プロパティのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseSegment_PropertyChanged(object sender, 
            PropertyChangedEventArgs e)
        {
            // The boolean result is ignored, so the state refresh runs whether or not the apply
            // succeeded.
            ApplySettings();

            // プロパティの値のコンボボックスの色を変更する
            SetPropertyStateColor();
        }

        /// <summary>
        /// プロパティの値を機器に設定する
        /// </summary>
        public virtual bool ApplySettings()
        {
            return true;
        }

#region Graph関連
        /// <summary>
        /// グラフを追加する
        /// </summary>
        public void Add(BaseGraph graph)
        {
            // The cast selects the base Add that takes IMeasurement. A graph that does not
            // implement that interface throws InvalidCastException.
            base.Add((IMeasurement)graph);
        }
#endregion

    } // public class BaseSegment : TestConfiguration, IDataErrorInfo
} // namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
