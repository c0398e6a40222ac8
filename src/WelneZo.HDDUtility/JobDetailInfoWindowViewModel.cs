/*
 * Builds the rows for the job detail window. The abstract base keeps the job and a list of
 * data-type/value pairs, and each subclass constructor calls the protected Add helpers, so rows
 * appear in exactly the order they are added. Printing, waiting and holding jobs share one
 * in-queue row set. Saved jobs get a shorter set, and history jobs add paper use, end time, job
 * time, total ink use and one row for each ink the printer model knows. Rows are only added during
 * construction; nothing here removes or refreshes them.
 */
using System.Collections.Generic;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// ジョブ詳細情報画面（JobDetailInfoWindow）のビューモデルの基底クラス。
    /// 画面が一覧表示する行（データ種別と値の組）を保持する。
    /// </summary>
    internal abstract class AbstractJobDetailInfoWindowViewModel
    {
        /// <summary>
        /// 表示対象のジョブ情報
        /// </summary>
        private readonly AbstractJobInformation _jobInfo;

        /// <summary>
        /// ジョブ詳細情報の行
        /// </summary>
        private readonly List<DataTypeValuePair> _jobDetailDatas = new List<DataTypeValuePair>();

        /// <summary>
        /// ジョブ詳細情報の行（JobInfomationTypeConverter で項目名、JobInfomationDisplayConverter で値を表示する）
        /// </summary>
        public List<DataTypeValuePair> JobDetailDatas
        {
            // Returns the field itself, not a copy, so any change a caller makes to the list
            // changes the rows shown.
            get { return _jobDetailDatas; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jobInfo">表示対象のジョブ情報</param>
        protected AbstractJobDetailInfoWindowViewModel(AbstractJobInformation jobInfo)
        {
            // This assignment runs before the subclass constructor body, so the Add calls made
            // there can already read _jobInfo; a null jobInfo throws NullReferenceException at the
            // first added row.
            _jobInfo = jobInfo;
        }

        /// <summary>
        /// 行を追加する。
        /// </summary>
        /// <param name="dataType">データ種別</param>
        /// <param name="dataValue">値（種別ごとの型は JobInfomationDisplayConverter に合わせる）</param>
        protected void AddJobDetailData(DefineConstants.JobDataType dataType, object dataValue)
        {
            // PrinterModelName and Status are read once, when the row is added, and the row keeps
            // those values without consulting jobInfo again.
            _jobDetailDatas.Add(new DataTypeValuePair()
            {
                JobDataType = dataType,
                JobDataValue = dataValue,
                TargetPrinterModelName = _jobInfo.PrinterModelName,
                // 印刷中ジョブの処理時間に「印刷中」の表記を付けるためのステータス
                OptionInfo = _jobInfo.Status
            });
        }

        /// <summary>
        /// 全てのジョブ種別に共通の行（ジョブ名、ステータス、ユーザー名、ホスト名、給紙元）を追加する。
        /// </summary>
        protected void AddCommonJobDetailDatas()
        {
            // These five rows come first on every detail screen, because each subclass adds them
            // before its own rows.
            AddJobDetailData(DefineConstants.JobDataType.JobNameData, _jobInfo.JobName);
            AddJobDetailData(DefineConstants.JobDataType.JobStatusData, _jobInfo.StatusString);
            AddJobDetailData(DefineConstants.JobDataType.UserNameData, _jobInfo.UserName);
            AddJobDetailData(DefineConstants.JobDataType.HostNameData, _jobInfo.HostName);
            AddJobDetailData(DefineConstants.JobDataType.PaperSrcData, _jobInfo.PaperSrcString);
        }

        /// <summary>
        /// 処理待ち・処理中ジョブの行（InQueJobInformation の一覧項目）を追加する。
        /// 処理時間は、印刷中のジョブでは残り時間、待機中のジョブでは開始時刻が印刷開始予定時刻となる。
        /// </summary>
        protected void AddInQueJobDetailDatas()
        {
            // The queue set shows requested counts (PageSumRequest, PrintCpyRequest) together with
            // entry, start and expected times.
            AddCommonJobDetailDatas();
            AddJobDetailData(DefineConstants.JobDataType.PaperSizeData, _jobInfo.FrmdPaperSizeString);
            AddJobDetailData(DefineConstants.JobDataType.PaperTypeData, _jobInfo.PaperTypeString);
            AddJobDetailData(DefineConstants.JobDataType.PageNumData, _jobInfo.PageSumRequest);
            AddJobDetailData(DefineConstants.JobDataType.CopyNumData, _jobInfo.PrintCpyRequest);
            AddJobDetailData(DefineConstants.JobDataType.EntryTimeData, _jobInfo.JobEntryTime);
            AddJobDetailData(DefineConstants.JobDataType.StartTimeData, _jobInfo.JobStrtTime);
            AddJobDetailData(DefineConstants.JobDataType.BeJobTimeData, _jobInfo.BeJobTime);
        }
    }

    /// <summary>
    /// 印刷履歴ジョブの詳細情報のビューモデル。
    /// </summary>
    internal class HistoryJobDetailInfoWindowViewModel : AbstractJobDetailInfoWindowViewModel
    {
        /// <summary>
        /// インク使用量を持つインクの最大数（JobDataType.InkUse1～InkUse11）
        /// </summary>
        private const int MAX_INK_NUM = 11;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jobInfo">表示対象のジョブ情報</param>
        public HistoryJobDetailInfoWindowViewModel(AbstractJobInformation jobInfo)
            : base(jobInfo)
        {
            // Unlike the queue set, history rows use PageSum and PrintCpy instead of the Request
            // values, and they add end and elapsed times.
            AddCommonJobDetailDatas();
            AddJobDetailData(DefineConstants.JobDataType.PaperUseData, jobInfo.FrmdPaperUseString);
            AddJobDetailData(DefineConstants.JobDataType.PaperTypeData, jobInfo.PaperTypeString);
            AddJobDetailData(DefineConstants.JobDataType.PageNumData, jobInfo.PageSum);
            AddJobDetailData(DefineConstants.JobDataType.CopyNumData, jobInfo.PrintCpy);
            AddJobDetailData(DefineConstants.JobDataType.StartTimeData, jobInfo.JobStrtTime);
            AddJobDetailData(DefineConstants.JobDataType.EndTimeData, jobInfo.JobEndTime);
            AddJobDetailData(DefineConstants.JobDataType.JobTimeData, jobInfo.JobTime);
            AddJobDetailData(DefineConstants.JobDataType.InkUseTotal, jobInfo.InkUse);

            // インク使用量は、プリンタ機種が持つインク（インク名のあるもの）だけ表示する。
            var printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(jobInfo.PrinterModelName);
            // When the factory returns null for the model name, only the total ink row appears and
            // no per-ink rows are added.
            if (printerModelInfo != null)
            {
                // Index is ink number minus one, so InkUse1 sits at index 0 and InkUse11 at index
                // 10.
                uint[] inkUses =
                {
                    jobInfo.InkUse1, jobInfo.InkUse2, jobInfo.InkUse3, jobInfo.InkUse4, jobInfo.InkUse5, jobInfo.InkUse6,
                    jobInfo.InkUse7, jobInfo.InkUse8, jobInfo.InkUse9, jobInfo.InkUse10, jobInfo.InkUse11
                };
                // Example: if InkNamesDictionary holds keys 1, 2 and 5, rows InkUse1, InkUse2 and
                // InkUse5 are added in that order. Keys above 11 are never checked.
                for (int inkNo = 1; inkNo <= MAX_INK_NUM; inkNo++)
                {
                    if (printerModelInfo.InkNamesDictionary.ContainsKey(inkNo))
                    {
                        // For inkNo 5 the type is InkUse1 + 4 and the value is inkUses[4], which
                        // is InkUse5; this arithmetic requires InkUse1 to InkUse11 to have
                        // consecutive enum values.
                        AddJobDetailData(DefineConstants.JobDataType.InkUse1 + (inkNo - 1), inkUses[inkNo - 1]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// HDD保存ジョブの詳細情報のビューモデル。
    /// </summary>
    internal class SavedJobDetailInfoWindowViewModel : AbstractJobDetailInfoWindowViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jobInfo">表示対象のジョブ情報</param>
        public SavedJobDetailInfoWindowViewModel(AbstractJobInformation jobInfo)
            : base(jobInfo)
        {
            // Saved jobs get no copy count and no entry-time row, and their expected-time row uses
            // BeJobTimePerCpy.
            AddCommonJobDetailDatas();
            AddJobDetailData(DefineConstants.JobDataType.PaperSizeData, jobInfo.FrmdPaperSizeString);
            AddJobDetailData(DefineConstants.JobDataType.PaperTypeData, jobInfo.PaperTypeString);
            AddJobDetailData(DefineConstants.JobDataType.PageNumData, jobInfo.PageSumRequest);
            AddJobDetailData(DefineConstants.JobDataType.StartTimeData, jobInfo.JobStrtTime);
            AddJobDetailData(DefineConstants.JobDataType.BeJobTimeData, jobInfo.BeJobTimePerCpy);
        }
    }

    /// <summary>
    /// 印刷中ジョブの詳細情報のビューモデル。
    /// </summary>
    internal class PrintingJobDetailInfoWindowViewModel : AbstractJobDetailInfoWindowViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jobInfo">表示対象のジョブ情報</param>
        public PrintingJobDetailInfoWindowViewModel(AbstractJobInformation jobInfo)
            : base(jobInfo)
        {
            // Same rows as the waiting and holding screens; only the class differs.
            AddInQueJobDetailDatas();
        }
    }

    /// <summary>
    /// 印刷待機中ジョブの詳細情報のビューモデル。
    /// </summary>
    internal class WaitingJobDetailInfoWindowViewModel : AbstractJobDetailInfoWindowViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jobInfo">表示対象のジョブ情報</param>
        public WaitingJobDetailInfoWindowViewModel(AbstractJobInformation jobInfo)
            : base(jobInfo)
        {
            AddInQueJobDetailDatas();
        }
    }

    /// <summary>
    /// 一時停止中ジョブの詳細情報のビューモデル。
    /// </summary>
    internal class HoldingJobDetailInfoWindowViewModel : AbstractJobDetailInfoWindowViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="jobInfo">表示対象のジョブ情報</param>
        public HoldingJobDetailInfoWindowViewModel(AbstractJobInformation jobInfo)
            : base(jobInfo)
        {
            AddInQueJobDetailDatas();
        }
    }
}
