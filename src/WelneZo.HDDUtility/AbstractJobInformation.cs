/*
 * Holds one print job's data for a job list: raw codes next to their display strings, page and
 * copy counts, ink counters, entry, start and end times, paper sizes and warning objects. Setters
 * of displayed values pass their own property name to the abstract OnRelaytedPropertyChanged. Each
 * subclass maps that name to the ColumnItem_n slots that read it and raises PropertyChanged for
 * them through OnPropertyChanged, so bindings on ColumnItem_n refresh. The ColumnItem_n getters
 * build a fresh DataTypeValuePair from the current fields on every read. Jobs order by JobId
 * through both CompareTo overloads, and the event accessors add and remove handlers with a
 * compare-and-swap loop instead of a lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows;

namespace WelneZo.HDDUtility
{
    /**
     * ジョブ情報を保持するクラスの基底クラス
     */
    internal abstract class AbstractJobInformation : INotifyPropertyChanged, IComparable, IComparable<AbstractJobInformation>
    {
        /// <summary>
        /// Backing delegate for PropertyChanged. It is changed by the compare-and-swap accessors
        /// below and invoked by OnPropertyChanged. ShallowClone copies this reference, so a clone
        /// starts with the same subscribers as its source.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        #region PrivateMenbers

        //ジョブのフィルタ済み、対して連番
        private ushort _numInFilter;
        //ジョブID
        private uint _jobId;
        //ジョブ名
        private string _jobName;
        //ジョブステータス
        private ushort _status;
        //ジョブステータス（文言に変換された状態）
        private string _statusString;
        //ユーザー名
        private string _userName;
        //ホスト名
        private string _hostName;
        //給紙トレイ
        private ushort _papersrc;
        //給紙文言
        private string _papersrcString;
        //ジョブ情報の種類
        private DefineConstants.JobInformationType _jobInfoType;
        //用紙タイプ
        private ushort _paperType;
        /// <summary>
        /// Stored exactly as assigned; its setter raises no notification.
        /// </summary>
        private string _mediaInfomation;
        //用紙タイプ（文言に変換された状態）
        private string _paperTypeString;
        //生成用紙サイズ
        private ushort _frmdPaperSize;
        //生成用紙サイズ（文言に変換された状態）
        private string _frmdPaperSizeString;
        //使用する用紙をラベル値＋OffSet値からすべて導出した文言
        private string _frmdPaperUseString;
        //印刷中のページ数
        private ushort _pageSum;
        //印刷中の部数
        private ushort _printCpy;
        //印刷要求されたページ数
        private ushort _pageSumRequest;
        //印刷要求された部数
        private ushort _printCpyRequest;
        //インク使用量（合計値)
        private uint _inkUse;
        //インク使用量
        private uint _inkUse1;
        //インク使用量
        private uint _inkUse2;
        //インク使用量
        private uint _inkUse3;
        //インク使用量
        private uint _inkUse4;
        //インク使用量
        private uint _inkUse5;
        //インク使用量
        private uint _inkUse6;
        //インク使用量
        private uint _inkUse7;
        //インク使用量
        private uint _inkUse8;
        //インク使用量
        private uint _inkUse9;
        //インク使用量
        private uint _inkUse10;
        //インク使用量
        private uint _inkUse11;
        //代表ページのイメージ
        private string _imagepath;
        //使用する内容用紙の幅
        private ushort _paperUseW;
        //使用する内容用紙の高さ
        private ushort _paperUseH;
        //使用する背景紙の幅
        private ushort _bePaperUseW;
        //使用する背景紙の高さ
        private ushort _bePaperUseH;
        //印刷中または印刷待機中のジョブにおいて
        //ジョブ登録時間（ジョブ登録時間＝印刷開始時間が入っている状態のとき、印刷開始時間と同じ時間）
        private DateTime? _jobEntryTime = null;
        //印刷中または印刷待機中のジョブにおいて
        //印刷開始時間（ジョブ登録時間＝印刷開始時間が入っている状態のとき、ジョブ登録時間と同じ時間）
        private DateTime? _jobStrtTime = null;
        //印刷中のジョブにおいて
        //印刷終了時間（印刷終了時間が不定の時はnull）
        private DateTime? _jobEndTime = null;
        //ジョブが印刷を要した時間（終了時間が不定であるときはnull）
        private TimeSpan? _jobTime = null;
        /// <summary>
        /// These three values are kept exactly as assigned. Their setters raise no notification, so
        /// a bound view does not refresh when they change.
        /// </summary>
        private byte _excWarnningUpper;
        private byte _excWarnningLower;
        private uint _holdCause;
        //印刷時間（部数考慮後、余時間繰り上げ後）
        private TimeSpan? _beJobTime = null;
        //用紙関連の警告情報Obj
        private JobPaperSizeInfo _jobPaperSizeInfoObj = new JobPaperSizeInfo();
        //UI表示用の項目選択中かどうか
        private bool _isItemSelected;
        private string _printerModelName;
        /// <summary>
        /// Starts as a new instance, so JobWarnninngDatas has a value to wrap before any warning
        /// data is assigned.
        /// </summary>
        private JobWarnningInfo _jobWarnInfo = new JobWarnningInfo();

        #endregion PrivateMenbers

        #region InstanceMethod

        /// <summary>
        /// Thirteen display slots, one per list column. Each subclass decides which field fills
        /// each slot and with which JobDataType tag. Its OnRelaytedPropertyChanged must raise the
        /// matching ColumnItem_n name when that field changes, or the column keeps showing the old
        /// value.
        /// </summary>
        public abstract DataTypeValuePair ColumnItem_1{get;}

        public abstract DataTypeValuePair ColumnItem_2 { get; }

        public abstract DataTypeValuePair ColumnItem_3 { get; }

        public abstract DataTypeValuePair ColumnItem_4 { get; }

        public abstract DataTypeValuePair ColumnItem_5 { get; }

        public abstract DataTypeValuePair ColumnItem_6 { get; }

        public abstract DataTypeValuePair ColumnItem_7 { get; }

        public abstract DataTypeValuePair ColumnItem_8 { get; }

        public abstract DataTypeValuePair ColumnItem_9 { get; }

        public abstract DataTypeValuePair ColumnItem_10 { get; }

        public abstract DataTypeValuePair ColumnItem_11 { get; }

        public abstract DataTypeValuePair ColumnItem_12 { get; }

        public abstract DataTypeValuePair ColumnItem_13 { get; }

        /// <summary>
        /// Called by the setters with their own property name, for example JobName. The subclass
        /// translates that name into the ColumnItem_n or JobWarnninngDatas names it exposes; names
        /// it does not recognise raise nothing.
        /// </summary>
        public abstract void OnRelaytedPropertyChanged(string propertyName);
        
        /// <summary>
        /// Add and remove are written as lock-free loops, so handlers can be attached or detached
        /// from several threads without losing a concurrent change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Take a snapshot of the current list, build the combined list, then swap it in
                // only if the field still holds the snapshot. CompareExchange returns the value it
                // found; a mismatch means another thread changed the list in between, so the loop
                // retries from that newer value.
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler compare;
                do
                {
                    compare = handler;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)
                    System.Delegate.Combine(compare, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _propertyChanged, combined, compare);
                }
                while ((object)handler != (object)compare);
            }
            remove
            {
                // Same compare-and-swap loop as add. Delegate.Remove drops the last occurrence of
                // the handler, and removing a handler that was never added leaves the list
                // unchanged.
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler compare;
                do
                {
                    compare = handler;
                    PropertyChangedEventHandler removed = (PropertyChangedEventHandler)
                    System.Delegate.Remove(compare, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _propertyChanged, removed, compare);
                }
                while ((object)handler != (object)compare);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name; a null name or no subscribers raises
        /// nothing. Subclasses route every column notification through here, and IsItemSelected
        /// calls it directly.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (propertyName != null && _propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #region IComparable<AbstractJobInformation> メンバ

        /// <summary>
        /// Orders by JobId alone, so two jobs with equal ids compare as 0 even when their other
        /// fields or runtime types differ. A null argument throws ArgumentException rather than
        /// sorting first.
        /// </summary>
        public int CompareTo(AbstractJobInformation other)
        {
            if (other == null)
            {
                throw new ArgumentException();
            }
            return this.JobId.CompareTo(other.JobId);
        }

        #endregion IComparable<AbstractJobInformation> メンバ
        #region IComparable メンバ

        public int CompareTo(Object obj)
        {
            if (obj == null)
            {
                throw new ArgumentException();
            }
            // The non-generic overload demands the exact same runtime type. Comparing a
            // HistoryJobInformation with an InQueJobInformation therefore throws here, although
            // the generic overload accepts that pair.
            if (this.GetType() != obj.GetType())
            {
                throw new ArgumentException();
            }
            // The type check above guarantees the cast succeeds, so this always reaches the JobId
            // comparison with a non-null argument.
            return this.CompareTo(obj as AbstractJobInformation);
        }

        #endregion IComparable メンバ

        #endregion InstanceMethod

        #region PublicProperties

        /// <summary>
        /// Wraps JobWarnInfo for the warning display, tagged WarnnningDatas and carrying
        /// PrinterModelName, and builds a new pair on each read. Subclasses raise this name when
        /// JobWarnInfo is replaced; changes made inside the existing JobWarnInfo object raise
        /// nothing.
        /// </summary>
        public DataTypeValuePair JobWarnninngDatas
        {
            get
            {
                return new DataTypeValuePair()
                {
                    JobDataType = DefineConstants.JobDataType.WarnnningDatas,
                    JobDataValue = this.JobWarnInfo,
                    TargetPrinterModelName = this.PrinterModelName
                };
            }
        }
        /**
         * ジョブのフィルタ済み、対して連番のGetter/Setter
         */
        public ushort NumInFilter
        {
            get
            {
                return this._numInFilter;
            }
            set
            {
                // Stored without notification, so a view showing this number does not refresh when
                // it changes.
                this._numInFilter = value;
            }
        }

        /**
         * ジョブIDのGetter/Setter
         */
        public uint JobId
        {
            get
            {
                return this._jobId;
            }
            set
            {
                // JobId is the only sort key used by CompareTo. Changing it alters the job's place
                // in any later sort, and it raises no notification.
                this._jobId = value;
            }
        }

        /**
         * ジョブ名のGetter/Setter
         */
        public string JobName
        {
            get
            {
                return this._jobName;
            }
            set
            {
                // The setter relays JobName on every assignment, even when the value is unchanged.
                this._jobName = value;
                this.OnRelaytedPropertyChanged("JobName");
            }
        }
        /**
         * ジョブステータスのGetter/Setter
         */
        public ushort Status
        {
            get
            {
                return this._status;
            }
            set
            {
                // Raw status code, stored without notification. InHDDJobInformation and
                // InQueJobInformation pass it as OptionInfo in a time column and refresh that
                // column only when StatusString is set, so assign Status before StatusString.
                this._status = value;
            }
        }
        /**
         * ジョブステータス（文言に変換された状態）のGetter/Setter
         */
        public string StatusString
        {
            get
            {
                return this._statusString;
            }
            set
            {
                this._statusString = value;
                // Besides the status column, this name lets InHDDJobInformation and
                // InQueJobInformation refresh the time column that carries Status.
                this.OnRelaytedPropertyChanged("StatusString");
            }
        }
        /**
         * ユーザー名のGetter/Setter
         */
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
                this.OnRelaytedPropertyChanged("UserName");
            }
        }
        /**
         * ホスト名のGetter/Setter
         */
        public string HostName
        {
            get
            {
                return this._hostName;
            }
            set
            {
                this._hostName = value;
                this.OnRelaytedPropertyChanged("HostName");
            }
        }

        /**
         * 給紙トレイのGetter/Setter
         */
        public ushort PaperSrc
        {
            get
            {
                return this._papersrc;
            }
            set
            {
                // Raw tray code with no notification; only PaperSrcString is relayed and shown,
                // and the code derives neither value from the other.
                this._papersrc = value;
            }
        }
        /**
         * 給紙文言のGetter/Setter
         */
        public string PaperSrcString
        {
            get
            {
                return this._papersrcString;
            }
            set
            {
                this._papersrcString = value;
                this.OnRelaytedPropertyChanged("PaperSrcString");
            }
        }
        /**
         * ジョブ情報の種類のGetter/Setter
         */
        public DefineConstants.JobInformationType JobInfoType
        {
            get
            {
                return this._jobInfoType;
            }
            set
            {
                this._jobInfoType = value;
            }
        }
        /**
         * 用紙タイプのGetter/Setter
         */
        public ushort PaperType
        {
            get
            {
                return this._paperType;
            }
            set
            {
                // Raw paper type code with no notification; the column reads PaperTypeString,
                // which is set separately.
                this._paperType = value;
            }
        }
        public string MediaInfomation
        {
            get
            {
                return this._mediaInfomation;
            }
            set
            {
                this._mediaInfomation = value;
            }
        }
        /**
         * 用紙タイプ（文言に変換された状態）のGetter/Setter
         */
        public string PaperTypeString
        {
            get
            {
                return this._paperTypeString;
            }
            set
            {
                this._paperTypeString = value;
                this.OnRelaytedPropertyChanged("PaperTypeString");
            }
        }
        /**
         * 生成用紙サイズのGetter/Setter
         */
        public ushort FrmdPaperSize
        {
            get
            {
                return this._frmdPaperSize;
            }
            set
            {
                // Raw size code with no notification; the column reads FrmdPaperSizeString, which
                // is set separately.
                this._frmdPaperSize = value;
            }
        }
        /**
         * 　生成用紙サイズ（文言に変換された状態）のGetter/Setter
         */
        public string FrmdPaperSizeString
        {
            get
            {
                return this._frmdPaperSizeString;
            }
            set
            {
                this._frmdPaperSizeString = value;
                // InHDDJobInformation and InQueJobInformation show this string in ColumnItem_7.
                // HistoryJobInformation shows FrmdPaperUseString in that slot and ignores this
                // name.
                this.OnRelaytedPropertyChanged("FrmdPaperSizeString");
            }
        }
        /**
         * 　使用する用紙をラベル値＋OffSet値からすべて導出した文言のGetter/Setter
         */
        public string FrmdPaperUseString
        {
            get
            {
                return this._frmdPaperUseString;
            }
            set
            {
                this._frmdPaperUseString = value;
                // Relayed for HistoryJobInformation's ColumnItem_7; the other two subclasses
                // ignore this name.
                this.OnRelaytedPropertyChanged("FrmdPaperUseString");
            }
        }
        /**
         * 　印刷中のページ数のGetter/Setter
         */
        public ushort PageSum
        {
            get
            {
                return this._pageSum;
            }
            set
            {
                this._pageSum = value;
                // PageSum and PrintCpy are the printed counts shown by HistoryJobInformation. The
                // other subclasses display the requested counts instead.
                this.OnRelaytedPropertyChanged("PageSum");
            }
        }
        /**
         * 　印刷中の部数のGetter/Setter
         */
        public ushort PrintCpy
        {
            get
            {
                return this._printCpy;
            }
            set
            {
                this._printCpy = value;
                this.OnRelaytedPropertyChanged("PrintCpy");
            }
        }
        /**
         * 　印刷要求されたページ数のGetter/Setter
         */
        public ushort PageSumRequest
        {
            get
            {
                return this._pageSumRequest;
            }
            set
            {
                this._pageSumRequest = value;
                // PageSumRequest fills ColumnItem_9 in InHDDJobInformation and
                // InQueJobInformation.
                this.OnRelaytedPropertyChanged("PageSumRequest");
            }
        }
        /**
         * 　印刷要求された部数のGetter/Setter
         */
        public ushort PrintCpyRequest
        {
            get
            {
                return this._printCpyRequest;
            }
            set
            {
                this._printCpyRequest = value;
                // PrintCpyRequest is also the divisor in BeJobTimePerCpy, which is why
                // InHDDJobInformation refreshes its per-copy time column on this name.
                this.OnRelaytedPropertyChanged("PrintCpyRequest");
            }
        }
        /**
         * 印刷待機中のジョブにおける　ジョブ登録時間のGetter/Setter
         */
        public DateTime? JobEntryTime
        {
            get
            {
                return this._jobEntryTime;
            }
            set
            {
                this._jobEntryTime = value;
                // Only InQueJobInformation displays the entry time; the other subclasses raise
                // nothing for this name.
                this.OnRelaytedPropertyChanged("JobEntryTime");
            }
        }

        /**
         * 印刷中または印刷待機中のジョブにおける　印刷開始時間のGetter/Setter
         * なお、印刷中のジョブについて印刷開始時間と、印刷終了時間の差分を
         * 印刷要求時間としたい。印刷要求時間は計算値であるが、ジョブ一覧の表示に
         * 合わせて値を変更することにしたので、取得に計算付きのプロパティは使用しない
         * Setter部分でオブジェクトを利用するユーザに値を知らせることとする。
         */
        public DateTime? JobStrtTime
        {
            get
            {
                return this._jobStrtTime;
            }
            set
            {
                this._jobStrtTime = value;
                // Start and end times are stored as given. JobTime is not recalculated from them
                // here, so callers assign it separately.
                this.OnRelaytedPropertyChanged("JobStrtTime");
            }
        }
        /**
         * 印刷中のジョブにおける　印刷終了時間（印刷終了時間が不定の時はnull）のGetter/Setter
         */
        public DateTime? JobEndTime
        {
            get
            {
                return this._jobEndTime;
            }
            set
            {
                this._jobEndTime = value;
                this.OnRelaytedPropertyChanged("JobEndTime");
            }
        }
        /**
         * ジョブが印刷を要した時間（終了時間が不定であるときはnull）のGetter/Setter
         */
        public TimeSpan? JobTime
        {
            get
            {
                return this._jobTime;
            }
            set
            {
                this._jobTime = value;
                // Only HistoryJobInformation shows JobTime, in ColumnItem_13.
                this.OnRelaytedPropertyChanged("JobTime");
            }
        }
        /**
         * 印刷時間（部数考慮後、余時間繰り上げ後）のGetter/Setter
         */
        public TimeSpan? BeJobTime
        {
            get
            {
                return this._beJobTime;
            }
            set
            {
                this._beJobTime = value;
                // Total time for all copies. BeJobTimePerCpy divides it by PrintCpyRequest, so
                // this name also feeds InHDDJobInformation's ColumnItem_11.
                this.OnRelaytedPropertyChanged("BeJobTime");
            }
        }

        /// <summary>
        /// Per-copy time computed on each read, with no backing field or setter. It refreshes in a
        /// view only when a subclass raises the column that reads it.
        /// </summary>
        public TimeSpan? BeJobTimePerCpy
        {
            get
            {
                // Returns null when the copy count is zero or BeJobTime is null, which also keeps
                // the division below from dividing by zero.
                if (this._printCpyRequest == 0 || !this._beJobTime.HasValue)
                {
                    return null;
                }
                // Adding copies minus one before the integer division rounds the quotient up to a
                // whole minute, and the int cast first drops any fractional minutes. Example: 10.5
                // minutes for 3 copies gives (int)(10.5 + 2) = 12, and 12 / 3 = 4 minutes. 9
                // minutes for 3 copies gives (int)(11) / 3 = 3.
                int optTimeMinutesPerCpy = (int)(this._beJobTime.Value.TotalMinutes + (this._printCpyRequest - 1)) / this._printCpyRequest;
                // Only whole minutes are kept; the seconds part is zero.
                return new TimeSpan(0, optTimeMinutesPerCpy, 0);
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse
        {
            get
            {
                return this._inkUse;
            }
            set
            {
                // The total is stored as assigned and is not derived from InkUse1 to InkUse11.
                // None of the ink setters raises a notification.
                this._inkUse = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse1
        {
            get
            {
                return this._inkUse1;
            }
            set
            {
                this._inkUse1 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse2
        {
            get
            {
                return this._inkUse2;
            }
            set
            {
                this._inkUse2 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse3
        {
            get
            {
                return this._inkUse3;
            }
            set
            {
                this._inkUse3 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse4
        {
            get
            {
                return this._inkUse4;
            }
            set
            {
                this._inkUse4 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse5
        {
            get
            {
                return this._inkUse5;
            }
            set
            {
                this._inkUse5 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse6
        {
            get
            {
                return this._inkUse6;
            }
            set
            {
                this._inkUse6 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse7
        {
            get
            {
                return this._inkUse7;
            }
            set
            {
                this._inkUse7 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse8
        {
            get
            {
                return this._inkUse8;
            }
            set
            {
                this._inkUse8 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse9
        {
            get
            {
                return this._inkUse9;
            }
            set
            {
                this._inkUse9 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse10
        {
            get
            {
                return this._inkUse10;
            }
            set
            {
                this._inkUse10 = value;
            }
        }
        /**
         * インク使用量のGetter/Setter
         */
        public uint InkUse11
        {
            get
            {
                return this._inkUse11;
            }
            set
            {
                this._inkUse11 = value;
            }
        }
        /**
         * 代表ページのイメージのGetter/Setter
         */
        public string ImagePath
        {
            get
            {
                return this._imagepath;
            }
            set
            {
                // ImagePath fills ColumnItem_1 as IconData in all three subclasses.
                this._imagepath = value;
                this.OnRelaytedPropertyChanged("ImagePath");
            }
        }
        /**
         * 使用する内容用紙の幅のGetter/Setter
         */
        public ushort PaperUseW
        {
            get
            {
                return this._paperUseW;
            }
            set
            {
                this._paperUseW = value;
            }
        }
        /**
         * 使用する内容用紙の高さのGetter/Setter
         */
        public ushort PaperUseH
        {
            get
            {
                return this._paperUseH;
            }
            set
            {
                this._paperUseH = value;
            }
        }
        /**
         * 使用する背景紙の幅のGetter/Setter
         */
        public ushort BePaperUseW
        {
            get
            {
                return this._bePaperUseW;
            }
            set
            {
                this._bePaperUseW = value;
            }
        }
        /**
         * 使用する背景紙の高さのGetter/Setter
         */
        public ushort BePaperUseH
        {
            get
            {
                return this._bePaperUseH;
            }
            set
            {
                this._bePaperUseH = value;
            }
        }
        public byte ExcWarnningUpper
        {
            get
            {
                return this._excWarnningUpper;
            }
            set
            {
                this._excWarnningUpper = value;
            }
        }
        public byte ExcWarnningLower
        {
            get
            {
                return this._excWarnningLower;
            }
            set
            {
                this._excWarnningLower = value;
            }
        }
        public uint HoldCause
        {
            get
            {
                return this._holdCause;
            }
            set
            {
                this._holdCause = value;
            }
        }
        /**
         * 用紙関連の警告情報のGetter/Setter
         */
        public JobPaperSizeInfo JobPaperSizeInfoObj
        {
            get
            {
                return this._jobPaperSizeInfoObj;
            }
            set
            {
                // Replacing the object raises no notification.
                this._jobPaperSizeInfoObj = value;
            }
        }
        /**
         * ジョブ一覧の選択状態のGetter/Setter
         */
        public bool IsItemSelected
        {
            get
            {
                return this._isItemSelected;
            }
            set
            {
                this._isItemSelected = value;
                // Raised under its own name rather than relayed, so a binding on IsItemSelected
                // refreshes directly in every subclass.
                this.OnPropertyChanged("IsItemSelected");
            }
        }
        public string PrinterModelName
        {
            get
            {
                return this._printerModelName;
            }
            set
            {
                // Every column pair copies PrinterModelName when it is read, but setting it raises
                // nothing. Assign it before the columns are first read, or before another relayed
                // setter runs.
                this._printerModelName = value;
            }
        }

        public JobWarnningInfo JobWarnInfo
        {
            get
            {
                return this._jobWarnInfo;
            }
            set
            {
                // Replacing the object relays JobWarnInfo, which each subclass turns into a
                // JobWarnninngDatas notification.
                this._jobWarnInfo = value;
                this.OnRelaytedPropertyChanged("JobWarnInfo");
            }
        }
        #endregion PublicProperties

        #region Constractor

        /// <summary>
        /// Nothing to set up beyond the field initialisers: the times start null and the two info
        /// objects start as new instances.
        /// </summary>
        public AbstractJobInformation()
        {
        }
        /// <summary>
        /// MemberwiseClone copies each field as it stands. Reference-type fields and the
        /// PropertyChanged subscriber list are therefore shared with the original rather than
        /// duplicated.
        /// </summary>
        public AbstractJobInformation ShallowClone()
        {
            return (AbstractJobInformation)this.MemberwiseClone();
        }
        #endregion Constractor
    }
}
