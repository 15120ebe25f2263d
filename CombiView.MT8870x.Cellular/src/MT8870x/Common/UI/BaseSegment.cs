/*
 * Gives measurement segments a way to mark properties as in error for display.
 * SetPropertyStateColor<T> adds a property name to errPropertyName or removes it, then calls
 * OnPropertyChanged with that name. The indexer reports "Error : name" for any listed name. After
 * AddPropertyChangedHandler is called, each PropertyChanged event runs ApplySettings and then the
 * parameterless SetPropertyStateColor, which are both no-op hooks here for subclasses to override.
 * The finalizer detaches that handler.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class BaseSegment : TestConfiguration, IDataErrorInfo
    {
        /// <summary>
        /// エラーがある場合はプロパティウィンドウ等に表示されるメッセージを記述する
        /// </summary>
        /// <empty>すべての場合、Emptyを返す</empty>
        [DoNotDisplay]
        public string Error
        {
            get { return string.Empty;}
        }
        /// <summary>
        /// エラーをチェックしたいプロパティ名を保持しておくコレクション
        /// </summary>
        private Collection<string> errPropertyName = new Collection<string>();
        /// <summary>
        /// プロパティの値に対してエラーをチェックする
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns>プロパティにエラーがある場合は対応したErrorメッセージを返す</returns>
        /// <empty>プロパティ名がエラーになっていない場合はEmpty</empty>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // The scan uses string.Equals, which is ordinal and case-sensitive: with "CellId"
                // listed, this["CellId"] gives "Error : CellId" but this["cellid"] gives empty.
                foreach (string name in this.errPropertyName)
                {
                    if (name.Equals(propertyName))
                    {
                        return "Error : " + propertyName;
                    }
                }
                return string.Empty;
            }
        }

        /// <param name="name"></param>
        public BaseSegment(string name)
            : base(name)
        {
        }
       public BaseSegment(string format, params string[] paramList)
           : this(ExString.FStr(format, paramList))
       {
       }

        ~BaseSegment()
        {
            RemoveProperyChangedHandler();
        }
 
        /// <summary>
        /// プロパティ変更ハンドラを登録する
        /// </summary>
         public virtual void AddPropertyChangedHandler()
         {
            // Delegates are multicast, so calling this twice subscribes the handler twice and each
            // change would then run both hooks twice.
            PropertyChanged += BaseSegment_PropertyChanged;
         }

        /// <summary>
        /// プロパティ変更ハンドラを解除する
        /// </summary>
        public virtual void RemoveProperyChangedHandler()
        {
            PropertyChanged -= BaseSegment_PropertyChanged;
        }

        /// <summary>
        /// プロパティが変更されたときのハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseSegment_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Order matters: settings are applied first, then the state-colour hook runs.
            ApplySettings();
            SetPropertyStateColor();
        }

        /// <summary>
        /// ScpiModuleのBaseSetting/BaseQueryを通じてMBに実際に設定値を反映させる処理
        /// </summary>
        public virtual bool ApplySettings()
        {
            // The base version does nothing and reports success; subclasses override it.
            return true;
        }

        /// <summary>
        /// 引数で指定したプロパティのエラー表示を切り替える
        /// </summary>
        /// <typeparam name="T">プロパティの型を指定</typeparam>
        /// <param name="e">対象のプロパティを選択するラムダ式 () => CellId</param>
        /// <param name="state">falseのときエラー表示にする</param>
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            //プロパティ情報を取得
            MemberExpression memberExpression = (MemberExpression)e.Body;
            // Only the member name is kept. The lambda body must be a plain member access such as
            // () => CellId; any other body makes the cast just above throw InvalidCastException.
            string name = memberExpression.Member.Name;

            //false→プロパティ表示＝赤反転表示 true→デフォルトに戻す
            if (state == false)
            {
                //すでにエラー一覧に吊り下げられてなければ吊り下げる
                if ((errPropertyName.Contains(name) == false))
                {
                    // The Contains guard keeps each name in the list at most once, so one Remove
                    // fully clears the error mark.
                    errPropertyName.Add(name);
                }
            }
            else
            {
                //エラー一覧に吊り下げられている場合ははずす
                if (errPropertyName.Contains(name))
                {
                    errPropertyName.Remove(name);
                }
            }
            //色情報を更新させる
            OnPropertyChanged(name);
        }

        /// <summary>
        /// プロパティの状態色を更新する
        /// </summary>
        public virtual void SetPropertyStateColor() { }

        /// <summary>
        /// Recallされるよりも前に行ってほしい初期化処理を記述する
        /// </summary>
        public virtual void InitPropertyState()
        {
        }

        /// <summary>
        /// Graphを追加する
        /// </summary>
        public void Add(BaseGraph graph)
        {
            // The graph is passed to the base Add as an IMeasurement.
            base.Add((IMeasurement)graph);
        }
    }
}
