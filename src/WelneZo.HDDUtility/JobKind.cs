/*
 * Represents one selectable job kind, shown by its display keyword and carrying a JobKindValue.
 * Turning IsSelected from false to true does three things in order. It raises PropertyChanged,
 * then its own OnChangeJobKind event, then writes its value into the shared JobManager's
 * CurJobkind. Turning it false only raises PropertyChanged. Keyword changes notify bindings, but
 * JobKindVal changes notify nothing.
 */
using System;
using System.ComponentModel;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// JobKind:Job種別情報の格納クラス
    /// </summary>
    class JobKind : INotifyPropertyChanged
    {
        /// <summary>
        /// JodManager変数
        /// </summary>
        private JobManager _jobManager = null;

        /// <summary>
        /// JobKindValue変数
        /// </summary>
        private JobKindValue _jobKindVal;

        /// <summary>
        /// JobKindValue
        /// </summary>
        public JobKindValue JobKindVal
        {
            get { return _jobKindVal; }
            // Replacing the value raises no notification, and it reaches JobManager only the next
            // time IsSelected turns from false to true.
            set { _jobKindVal = value; }
        }

        /// <summary>
        /// Job種別変更通知イベント用デレゲート定義
        /// </summary>
        /// <param name="sender">ChangeJobKindEventを発行したObjectにバインドされた変数</param>
        /// <param name="info">EventArgs</param>
        public delegate void ChangeJobKindEventHandler(Object sender, EventArgs info);

        /// <summary>
        /// Job種別変更通知イベント
        /// </summary>
        public event ChangeJobKindEventHandler OnChangeJobKind;

        /// <summary>
        /// JobKindクラスのコンストラクタ
        /// </summary>
        /// <param name="_title">表示文字列</param>
        /// <param name="kind">JobKindValue</param>
        /// <param name="jobManager">JobManager</param>
        public JobKind(string _title, JobKindValue kind, JobManager jobManager)
        {
            // The backing field is assigned directly, so no PropertyChanged is raised here. The
            // jobManager argument is stored without a null check and is first dereferenced when
            // IsSelected turns true.
            this._keyword = _title;
            this._jobKindVal = kind;
            this._jobManager = jobManager;
        }

        /// <summary>
        /// 通知ハンドラのIFの定義
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 有効な通知先にPropertyChangedの投げる
        /// </summary>
        /// <param name="info">プロパティ名</param>
        private void NotifyPropertyChanged(String info)
        {
            // Raises only when a listener is attached; a null property name is dropped rather than
            // sent.
            if (this.PropertyChanged != null && info != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// 表示文字列
        /// </summary>
        private string _keyword;

        /// <summary>
        /// 表示文字列
        /// </summary>
        public string Keyword
        {
            get { return _keyword; }
            set
            {
                // Equal text is ignored, so assigning the same keyword again sends no
                // notification.
                if (value != this._keyword)
                {
                    this._keyword = value;
                    this.NotifyPropertyChanged("Keyword");
                }
            }
        }

        /// <summary>
        /// アクティブ状態
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// アクティブ状態
        /// </summary>
        public bool IsSelected
        {
            get 
            {
                return this._isSelected; 
            }

            set
            {
                // Because of this guard, setting true on an entry that is already selected does
                // nothing: no PropertyChanged, no OnChangeJobKind and no JobManager update.
                if (this._isSelected != value)
                {
                    this._isSelected = value;
                    this.NotifyPropertyChanged("IsSelected");

                    // falseの場合はイベント発生させない
                    if (this._isSelected == true)
                    {
                        // JOB状態変更イベントハンドラが存在していれば通知する
                        if (this.OnChangeJobKind != null)
                        {
                            // Handlers run before CurJobkind is written below, so during
                            // OnChangeJobKind the JobManager still holds the previous kind.
                            // JobKindViewModel rebuilds its column headers inside this call.
                            this.OnChangeJobKind(this, EventArgs.Empty);
                        }

                        // If the constructor was given a null JobManager, this line throws after
                        // the event has already been raised.
                        this._jobManager.CurJobkind = this._jobKindVal;                        
                    }
                }
            }
        }

        /// <summary>
        ///  表示内容アクセサ
        /// </summary>
        /// <returns>Keyword</returns>
        public override string ToString()
        {
            // Lets a list with no item template show the keyword text.
            return Keyword;
        }
    }
}
