/*
 * Backs the job list view. It owns the three job kind entries, twelve bindable column header
 * texts, and the enabled and visible flags of the decrease column. The constructor subscribes
 * ChangeColumnHeader to each entry's OnChangeJobKind. When an entry becomes selected, whether from
 * the UI or through ChangeJobKind, the headers are rewritten for that kind, and
 * CurrentJobKindValue and the decrease column flags follow. Until the first selection, the headers
 * keep their field initializers, CurrentJobKindValue holds the enum's default, and both decrease
 * column flags are false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using WelneZo.HDDUtility.Properties;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// Job List ViewModel
    /// </summary>
    class JobKindViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Job種別リスト
        /// </summary>
        private ObservableCollection<JobKind> _jobKinds = new ObservableCollection<JobKind>();

        /// <summary>
        /// Job種別リスト
        /// </summary>
        public ObservableCollection<JobKind> JobKinds
        {
            get { return _jobKinds; }
            // Assigning a new collection raises no PropertyChanged, and its entries have no
            // ChangeColumnHeader subscription unless they were added by the constructor.
            set { _jobKinds = value; }
        }

        /// <summary>
        /// Job List ヘッダ領域１
        /// </summary>
        private string _columnHeader_1 = Properties.Resources.JobNameText;

        /// <summary>
        /// Job List ヘッダ領域１
        /// </summary>
        public string ColumnHeader_1
        {
            get { return _columnHeader_1; }
            set 
            {
                // Every header setter notifies even when the text is unchanged, so each
                // ChangeColumnHeader call that matches a kind raises twelve header notifications.
                this._columnHeader_1 = value;
                this.NotifyPropertyChanged("ColumnHeader_1");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域２
        /// </summary>
        private string _columnHeader_2 = Properties.Resources.StatusText;

        /// <summary>
        /// Job List ヘッダ領域２
        /// </summary>
        public string ColumnHeader_2
        {
            get { return _columnHeader_2; }
            set 
            {
                this._columnHeader_2 = value;
                this.NotifyPropertyChanged("ColumnHeader_2");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域３
        /// </summary>
        private string _columnHeader_3 = Properties.Resources.UserNameText;

        /// <summary>
        /// Job List ヘッダ領域３
        /// </summary>
        public string ColumnHeader_3
        {
            get { return _columnHeader_3; }
            set 
            {
                this._columnHeader_3 = value;
                this.NotifyPropertyChanged("ColumnHeader_3");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域４
        /// </summary>
        private string _columnHeader_4 = Properties.Resources.HostNameText;

        /// <summary>
        /// Job List ヘッダ領域４
        /// </summary>
        public string ColumnHeader_4
        {
            get { return _columnHeader_4; }
            set 
            {
                this._columnHeader_4 = value;
                this.NotifyPropertyChanged("ColumnHeader_4");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域５
        /// </summary>
        private string _columnHeader_5 = Properties.Resources.PaperSrcText;

        /// <summary>
        /// Job List ヘッダ領域５
        /// </summary>
        public string ColumnHeader_5
        {
            get { return _columnHeader_5; }
            set 
            {
                this._columnHeader_5 = value;
                this.NotifyPropertyChanged("ColumnHeader_5");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域６
        /// </summary>
        private string _columnHeader_6 = Properties.Resources.FrmdPaperSizeText;

        /// <summary>
        /// Job List ヘッダ領域６
        /// </summary>
        public string ColumnHeader_6
        {
            get { return _columnHeader_6; }
            set 
            {
                this._columnHeader_6 = value;
                this.NotifyPropertyChanged("ColumnHeader_6");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域７
        /// </summary>
        private string _columnHeader_7 = Properties.Resources.PaperTypeText;

        /// <summary>
        /// Job List ヘッダ領域７
        /// </summary>
        public string ColumnHeader_7
        {
            get { return _columnHeader_7; }
            set 
            {
                this._columnHeader_7 = value;
                this.NotifyPropertyChanged("ColumnHeader_7");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域８
        /// </summary>
        private string _columnHeader_8 = Properties.Resources.PageSumText;

        /// <summary>
        /// Job List ヘッダ領域８
        /// </summary>
        public string ColumnHeader_8
        {
            get { return _columnHeader_8; }
            set 
            {
                this._columnHeader_8 = value;
                this.NotifyPropertyChanged("ColumnHeader_8");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域９
        /// </summary>
        private string _columnHeader_9 = Properties.Resources.PrintCpyText;

        /// <summary>
        /// Job List ヘッダ領域９
        /// </summary>
        public string ColumnHeader_9
        {
            get { return _columnHeader_9; }
            set 
            {
                this._columnHeader_9 = value;
                this.NotifyPropertyChanged("ColumnHeader_9");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域１０
        /// </summary>
        private string _columnHeader_10 = Properties.Resources.JobEntryTimeText;

        /// <summary>
        /// Job List ヘッダ領域１０
        /// </summary>
        public string ColumnHeader_10
        {
            get { return _columnHeader_10; }
            set 
            {
                this._columnHeader_10 = value;
                this.NotifyPropertyChanged("ColumnHeader_10");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域１１
        /// </summary>
        private string _columnHeader_11 = Properties.Resources.JobStrtTimeText;

        /// <summary>
        /// Job List ヘッダ領域１１
        /// </summary>
        public string ColumnHeader_11
        {
            get { return _columnHeader_11; }
            set 
            {
                this._columnHeader_11 = value;
                this.NotifyPropertyChanged("ColumnHeader_11");
            }
        }

        /// <summary>
        /// Job List ヘッダ領域１２
        /// </summary>
        private string _columnHeader_12 = Properties.Resources.JobEndTimeText;

        /// <summary>
        /// Job List ヘッダ領域１２
        /// </summary>
        public string ColumnHeader_12
        {
            // The initializer gives JobEndTimeText, while selecting the queue kind sets
            // JobBeTimeText, so this header changes on the first queue selection.
            get { return _columnHeader_12; }
            set 
            {
                this._columnHeader_12 = value;
                this.NotifyPropertyChanged("ColumnHeader_12");
            }
        }

        /// <summary>
        /// アクティブのJobKindValue
        /// </summary>
        private JobKindValue _currentJobKindValue;

        /// <summary>
        /// アクティブのJobKindValue
        /// </summary>
        public JobKindValue CurrentJobKindValue
        {
            get { return _currentJobKindValue; }
            // Written only by ChangeColumnHeader in this class. The setter raises no notification,
            // so bindings to this property do not refresh when it changes.
            set { _currentJobKindValue = value; }
        }

        /// <summary>
        /// JobKindViewModelのコンストラクタ
        /// </summary>
        /// <param name="jobManager"></param>
        public JobKindViewModel(JobManager jobManager)
        {
            // Entries are added in queue, HDD and history order, which fixes their display order.
            // Each is subscribed before it is added, and none is selected here, so the headers
            // keep their initial values.
            JobKind jk = new JobKind(Properties.Resources.JobKindInQue, JobKindValue.IsJobsInQue, jobManager);
            jk.OnChangeJobKind += new JobKind.ChangeJobKindEventHandler(this.ChangeColumnHeader);
            JobKinds.Add(jk);

            jk = new JobKind(Properties.Resources.JobKindInHDD, JobKindValue.IsJobsInHdd, jobManager);
            jk.OnChangeJobKind += new JobKind.ChangeJobKindEventHandler(this.ChangeColumnHeader);
            JobKinds.Add(jk);

            jk = new JobKind(Properties.Resources.JobKindHistory, JobKindValue.IsJobsHistories, jobManager);
            jk.OnChangeJobKind += new JobKind.ChangeJobKindEventHandler(this.ChangeColumnHeader);
            JobKinds.Add(jk);
        }

        /// <summary>
        /// アクティブのJobKindValue変更処理
        /// </summary>
        /// <param name="kind">JobKindValue</param>
        public void ChangeJobKind(JobKindValue kind)
        {
            // ToList copies the collection, and Find returns the first entry whose value matches,
            // or null, in which case nothing changes. Example: ChangeJobKind(IsJobsInHdd) finds
            // the second entry and its IsSelected turns true. ChangeColumnHeader then blanks
            // headers 11 and 12 and clears both decrease flags, and JobManager.CurJobkind becomes
            // IsJobsInHdd.
            JobKind jk = this.JobKinds.ToList().Find(item => item.JobKindVal == kind);
            if (jk != null)
            {
                // If the entry is already selected, JobKind's guard makes this a no-op and the
                // headers are not rebuilt. Other entries' IsSelected is not touched by this
                // method.
                jk.IsSelected = true;
            }
        }

        /// <summary>
        /// decrease colの活性状態
        /// </summary>
        private bool decreaseColumn_IsEnabled = false;

        /// <summary>
        /// decrease colの活性状態Get,Set
        /// </summary>
        public bool DecreaseColumn_IsEnabled
        {
            get { return this.decreaseColumn_IsEnabled; }
            set
            {
                // Notifies on every assignment, including one that leaves the value unchanged.
                this.decreaseColumn_IsEnabled = value;
                this.NotifyPropertyChanged("DecreaseColumn_IsEnabled");
            }
        }

        /// <summary>
        /// decrease colの表示状態
        /// </summary>
        private bool? decreaseColumn_Visibility = false;

        /// <summary>
        /// decrease colの表示状態GEt,Set
        /// </summary>
        public bool? DecreaseColumn_Visibility
        {
            // Nullable, but this class only ever sets it to true or false.
            get { return this.decreaseColumn_Visibility; }
            set
            {
                this.decreaseColumn_Visibility = value;
                this.NotifyPropertyChanged("DecreaseColumn_Visibility");
            }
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
            // Raises only with a listener attached; a null name is not sent.
            if (PropertyChanged != null && info != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// ヘッダ表示変更
        /// </summary>
        /// <param name="sender">JobKind</param>
        /// <param name="info">EventArgs</param>
        private void ChangeColumnHeader(object sender, EventArgs info)
        {
            // A sender that is not a JobKind fails the cast, and the call then does nothing.
            JobKind jk = sender as JobKind;

            if (jk != null)
            {
                // Headers 1 to 5 and 7 carry the same text for every kind, so they are reset
                // first. Only headers 6 and 8 to 12 vary in the branches below.
                this.ColumnHeader_1 = Properties.Resources.JobNameText;
                this.ColumnHeader_2 = Properties.Resources.StatusText;
                this.ColumnHeader_3 = Properties.Resources.UserNameText;
                this.ColumnHeader_4 = Properties.Resources.HostNameText;
                this.ColumnHeader_5 = Properties.Resources.PaperSrcText;
                this.ColumnHeader_7 = Properties.Resources.PaperTypeText;
                // The branch is chosen by comparing Keyword with the resource strings the
                // constructor used, not by JobKindVal. If Keyword was changed to other text, no
                // branch runs. Only the shared headers are then reset, and CurrentJobKindValue and
                // the decrease flags keep their old values.
                if (jk.Keyword == Properties.Resources.JobKindInQue)
                {
                    this.ColumnHeader_6 = Properties.Resources.FrmdPaperSizeText;
                    this.ColumnHeader_8 = Properties.Resources.PageSumText;
                    this.ColumnHeader_9 = Properties.Resources.PrintCpyText;
                    this.ColumnHeader_10 = Properties.Resources.JobEntryTimeText;                    
                    this.ColumnHeader_11 = Properties.Resources.JobStrtTimeText;
                    // For the queue kind, header 10 shows entry time, 11 start time, and 12
                    // JobBeTimeText.
                    this.ColumnHeader_12 = Properties.Resources.JobBeTimeText;

                    //Job入力キューJob状態変更時に反映させる
                    this.CurrentJobKindValue = JobKindValue.IsJobsInQue;                    
                    // Queue and history both enable and show the decrease column; only the HDD
                    // kind hides it.
                    this.DecreaseColumn_IsEnabled = true;
                    this.DecreaseColumn_Visibility = true;
                }
                else if (jk.Keyword == Properties.Resources.JobKindInHDD)
                {
                    this.ColumnHeader_6 = Properties.Resources.FrmdPaperSizeText;
                    this.ColumnHeader_8 = Properties.Resources.PageSumText;
                    this.ColumnHeader_9 = Properties.Resources.DataCreatedText;
                    this.ColumnHeader_10 = Properties.Resources.JobBeTimeText;
                    // The HDD kind uses ten headers, so the last two are blanked instead of
                    // keeping text from the previous kind.
                    this.ColumnHeader_11 = string.Empty;
                    this.ColumnHeader_12 = string.Empty;

                    // Set here during the event, before JobKind writes the same value into
                    // JobManager.CurJobkind.
                    this.CurrentJobKindValue = JobKindValue.IsJobsInHdd;
                    this.DecreaseColumn_IsEnabled = false;
                    this.DecreaseColumn_Visibility = false;
                }
                else if (jk.Keyword == Properties.Resources.JobKindHistory)
                {
                    // History swaps headers 6 and 8 to other resources and shows start time, end
                    // time and JobTimeText in headers 10 to 12.
                    this.ColumnHeader_6 = Properties.Resources.PaperUse;
                    this.ColumnHeader_8 = Properties.Resources.PageSumText_2;
                    this.ColumnHeader_9 = Properties.Resources.PrintCpyText;
                    this.ColumnHeader_10 = Properties.Resources.JobStrtTimeText;
                    this.ColumnHeader_11 = Properties.Resources.JobEndTimeText;
                    this.ColumnHeader_12 = Properties.Resources.JobTimeText;

                    //Job履歴Job状態変更時に反映させる
                    this.CurrentJobKindValue = JobKindValue.IsJobsHistories;
                    this.DecreaseColumn_IsEnabled = true;
                    this.DecreaseColumn_Visibility = true;
                }
            }
        }
    }
}
