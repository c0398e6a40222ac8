/*
 * Builds the data behind a print dialog. The constructor looks up model information for the
 * current printer's driver, then reads a media information struct to fill the copy-count list, the
 * paper source list and, for each roll, display text for paper type, width and remaining length.
 * Bindings read these through properties, and only some setters raise PropertyChanged. Setting the
 * selected copy count notifies the print-time text, which is recomputed from the selected jobs on
 * each read. When the model lookup returns null, the lists, job list and roll texts keep their
 * field defaults.
 */
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using WelneZo.HDDUtility.Properties;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// 印刷ウィンドウのビューモデル
    /// </summary>
    internal class PrintWindowViewModel : INotifyPropertyChanged
    {
        #region 定数
        // 印刷部数の最大値
        private static readonly ushort MAX_PRINTCOPY_NUM = 99;
        #endregion

        #region プロパティ
        #region 備考
        /// <summary>
        /// Holds the choosable copy counts 1 through 99, filled by the constructor; replacing the
        /// list raises no change notification.
        /// </summary>
        public List<ushort> NumOfPagesList
        {
            get { return _numOfPages; }
            set { _numOfPages = value; }
        }

        /// <summary>
        /// Paper source choices; the constructor always puts PaperSrcText5 first, then adds roll
        /// entries depending on the roll count and media IDs.
        /// </summary>
        public List<string> PaperSrcList
        {
            get { return paperSrcList; }
            set { paperSrcList = value; }
        }

        /// <summary>
        /// Becomes true only when the model supports move-to-first and reports two rolls.
        /// </summary>
        public bool IsEnablePaperSrcList
        {
            get { return isEnablePaperSrcList; }
            set { isEnablePaperSrcList = value; }
        }
        #endregion
        #region 印刷部数
        /// <summary>
        /// 選択された印刷部数
        /// </summary>
        public ushort IsSelectedCopyNum
        {
            get { return isSelectedCopyNum; }
            set
            {
                // Notifies BePrintTimeText rather than this property, because the time text
                // depends on the copy count and must be re-read by the view.
                isSelectedCopyNum = value;
                OnPropertyChanged("BePrintTimeText");
            }
        }
        #endregion
        #region 給紙元
        /// <summary>
        /// 選択された給紙元
        /// </summary>
        public string IsSelectedPaperSrc
        {
            // Defaults to PaperSrcText5, the same text the constructor places first in the source
            // list.
            get { return isSelectedPaperSrc; }
            set { isSelectedPaperSrc = value; }
        }
        #endregion
        #region 優先印刷
        /// <summary>
        /// 選択された優先印刷
        /// </summary>
        public bool IsSelectedPrimaryPrint
        {
            // Set to true by the constructor only when the model supports move-to-first.
            get { return isSelectedPrimaryPrint; }
            set { isSelectedPrimaryPrint = value; }
        }

        /// <summary>
        /// 優先印刷選択の有効・無効
        /// </summary>
        public bool IsEnabledPrimaryPrint
        {
            get { return isEnabledPrimaryPrint; }
            set { isEnabledPrimaryPrint = value; }
        }
        #endregion
        #region ロール数
        public ushort NumOfRolls
        {
            // Set to 1 or 2 by the constructor; it bounds the per-roll loop, whose display arrays
            // hold exactly two entries.
            get { return numOfRolls; }
            set { numOfRolls = value; }
        }
        #endregion
        #region 単位
        /// <summary>
        /// 単位
        /// </summary>
        public bool IsUnitMm
        {
            get { return isUnitMm; }
            set { isUnitMm = value; }
        }
        #endregion
        #region 表示ロールの紙種
        /// <summary>
        /// 表示ロールの紙種
        /// </summary>
        public string[] DisplayPaperType
        {
            get { return displayPaperType; }
            set
            {
                // Replacing the whole array notifies; the constructor writes single elements,
                // which raises nothing.
                displayPaperType = value;
                OnPropertyChanged("DisplayPaperType");
            }
        }
        #endregion
        #region 表示ロールの装着状態
        /// <summary>
        /// 表示ロール1の装着状態
        /// </summary>
        public bool? ExistsRoll1
        {
            get { return existsRoll1; }
            set { existsRoll1 = value; }
        }

        /// <summary>
        /// 表示ロール2の装着状態
        /// </summary>
        public bool? ExistsRoll2
        {
            get { return existsRoll2; }
            set { existsRoll2 = value; }
        }

        /// <summary>
        /// ロールの区切り装着状態
        /// </summary>
        public bool? ExistsSeparator
        {
            get
            {
                // Derived on every read: null only when both roll states are null, otherwise true.
                // The backing field is overwritten here, so a value given to the setter is lost on
                // the next read.
                if (existsRoll1 == null && existsRoll2 == null)
                {
                    existsSeparator = null;
                }
                else
                {
                    existsSeparator = true;
                }

                return existsSeparator;
            }
            set { existsSeparator = value; }
        }
        #endregion
        #region 表示ロールの用紙幅
        /// <summary>
        /// 表示ロールの用紙幅
        /// </summary>
        public string[] DisplayPaperWidth
        {
            get { return displayPaperWidth; }
            set
            {
                displayPaperWidth = value;
                OnPropertyChanged("DisplayPaperWidth");
            }
        }
        #endregion
        #region 表示ロールの紙残量
        /// <summary>
        /// 表示ロールの紙残量
        /// </summary>
        public string[] DisplayPaperRemain
        {
            get { return displayPaperRemain; }
            set
            {
                displayPaperRemain = value;
                OnPropertyChanged("DisplayPaperRemain");
            }
        }
        #endregion
        #region OKボタンがクリック
        /// <summary>
        /// OKボタンがクリック
        /// </summary>
        public bool IsOkClose
        {
            get { return _isOkClose; }
            set { _isOkClose = value; }
        }
        #endregion
        #region 印刷時間
        /// <summary>
        /// 印刷時間
        /// </summary>
        public string BePrintTimeText
        {
            get
            {
                // Each job's minutes are scaled by the selected copy count over the job's
                // requested copies, with the integer division rounded up. Example: 10 minutes, 3
                // copies selected, PrintCpyRequest 2 gives (10*3 + 1) / 2 = 15. TotalMinutes is
                // truncated to whole minutes before scaling.
                int bePrintTimeTextMin = 0;
                foreach (AbstractJobInformation jobInfo in _selectedJobList)
                {
                    //複数ジョブ選択時の合計時刻を設定
                    bePrintTimeTextMin = bePrintTimeTextMin + (((int)jobInfo.BeJobTime.Value.TotalMinutes * this.isSelectedCopyNum + (jobInfo.PrintCpyRequest - 1)) / jobInfo.PrintCpyRequest);
                }
                // Only whole minutes are tracked, so seconds always read 00; 15 minutes becomes
                // 15'00" using invariant digits.
                string bePrintTimeText = (bePrintTimeTextMin).ToString(CultureInfo.InvariantCulture) + "'00\"";
                return bePrintTimeText;
            }
        }
        #endregion
        #endregion

        #region フィールド
        // 選択されたジョブ
        private List<AbstractJobInformation> _selectedJobList;

        // 備考
        private List<ushort> _numOfPages;
        /// <summary>
        /// Always starts with PaperSrcText5; roll sources are appended by the constructor.
        /// </summary>
        private List<string> paperSrcList;
        private bool isEnablePaperSrcList;

        // 印刷部数
        private ushort isSelectedCopyNum = 1;

        // 給紙元
        private string isSelectedPaperSrc = Resources.PaperSrcText5;

        // 優先印刷
        private bool isSelectedPrimaryPrint = false;
        private bool isEnabledPrimaryPrint = false;
        // ロール数
        private ushort numOfRolls;

        // 単位
        private bool isUnitMm = true;

        // 表示ロールの種類
        // 配列0にロール1、配列1にロール2の情報を格納する。
        private string[] displayPaperType = new string[2];

        // 表示ロールの装着状態
        private bool? existsRoll1 = null;
        /// <summary>
        /// Both roll states stay null unless the model supports move-to-first, which keeps
        /// ExistsSeparator null as well.
        /// </summary>
        private bool? existsRoll2 = null;
        private bool? existsSeparator = null;

        //表示ロールの用紙幅
        private string[] displayPaperWidth = new string[2];

        // 表示ロールの紙残量
        private string[] displayPaperRemain = new string[2];

        // OKボタンクリック
        private bool _isOkClose;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mis">メディア情報</param>
        public PrintWindowViewModel(MediaInformationStruct mis, bool isMm, List<AbstractJobInformation> jobList)
        {
            // Model capabilities are looked up from the driver name of the current printer object;
            // every later step depends on this result.
            AbstractPrinterModelInformation pmi = PrinterModelInformationFactory.CreatePrinterModelInformation(PrinterFactory.Instance.PrinterObj.DriverName);

            // 優先印刷の有効(無効)　一連の処理
            if (pmi != null)
            {
                // Move-to-first support is what enables the priority option and marks roll 1 as
                // mounted; roll 2 and the source list also need a two-roll model.
                if (pmi.IsSupportingMoveToFirst)
                {
                    IsEnabledPrimaryPrint = true;
                    ExistsRoll1 = true;

                    if (pmi.NumOfRolls == 2)
                    {
                        IsEnablePaperSrcList = true;
                        ExistsRoll2 = true;
                    }
                }

                // The job list is stored only on this path, so BePrintTimeText has jobs to sum
                // only when model information was found.
                _selectedJobList = jobList;

                //枚数リストを設定
                _numOfPages = new List<ushort>();
                // A ushort counter gives 99 entries, from 1 through MAX_PRINTCOPY_NUM.
                for (ushort count = 1; count <= MAX_PRINTCOPY_NUM; count++)
                {
                    _numOfPages.Add(count);
                }

                #region 二種類の給紙元リストを設定
                // 給紙元のDDLの値を取得する
                paperSrcList = new List<string>();
                paperSrcList.Add(Resources.PaperSrcText5);

                if ( pmi.NumOfRolls == 2 )
                {
                    NumOfRolls = 2;

                    // mediaID holds two values per roll, a kind at index*2 and an ID at index*2+1;
                    // indexes 1 and 3 are the IDs of roll 1 and roll 2, and a zero ID leaves that
                    // roll out of the list.
                    if (mis.mediaID[1] != 0x00)
                    {
                        paperSrcList.Add(Resources.PaperSrcText3);
                    }

                    if (mis.mediaID[3] != 0x00)
                    {
                        paperSrcList.Add(Resources.PaperSrcText4);
                    }
                }
                else
                {
                    NumOfRolls = 1;
                    // A one-roll model always gets this single roll entry, with no media ID check.
                    paperSrcList.Add(Resources.PaperSrcText1);
                }
                #endregion

                #region 各ロールの表示情報初期化
                // Type, width and remaining text start as unknown or empty and are filled per
                // roll; with one roll, the second array slot stays null.
                for (int index = 0; index < NumOfRolls; index++)
                {
                    // 紙種の表示を初期化
                    this.DisplayPaperType[index] = Resources.UnknownText;

                    // Kind 1 maps the ID through the paper type table, and kind 2 shows the custom
                    // paper text followed by the ID number; any other kind, or an ID missing from
                    // the table, leaves the text unknown.
                    switch (mis.mediaID[index * 2])
                    {
                        case 1:
                            if (DefineConstants.papertypeIdToString.ContainsKey(mis.mediaID[index * 2 + 1]))
                            {
                                this.DisplayPaperType[index] = DefineConstants.papertypeIdToString[mis.mediaID[index * 2 + 1]];
                            }
                            break;

                        case 2:
                            // Accepts IDs from 1 through 0xff, so a zero custom ID stays unknown.
                            if (mis.mediaID[index * 2 + 1] >= 0x01 && mis.mediaID[index * 2 + 1] <= 0xff)
                            {
                                this.DisplayPaperType[index] = Resources.CustomPaperText + " " + mis.mediaID[index * 2 + 1];
                            }
                            break;
                    }

                    // 用紙サイズの表示を初期化
                    double mediawidth = (double)mis.mediaWidth[index] / (double)pmi.PaperWidthUnitForStatusReply;
                    double mediaWidthMm = 0.0;
                    double mediaWidthInch = 0.0;

                    mediaWidthMm  = mediawidth * DefineConstants.MM_TO_INCH_FACTOR;       // mm算出式
                    mediaWidthInch = mediawidth;

                    // A zero width in either unit shows unknown instead of 0 mm / 0 Inch.
                    if(mediaWidthMm != 0.00 && mediaWidthInch != 0.00 )
                    {
                        #region mm算出式
                        // Millimetres use Math.Round's default to-even rounding to a whole number,
                        // while inches round to one decimal away from zero; both strings use the
                        // current culture.
                        double roundedWidthMm = System.Math.Round(mediaWidthMm);
                        string paperWidthText = roundedWidthMm.ToString()
                            + " mm / "
                            + System.Math.Round(mediaWidthInch, 1, System.MidpointRounding.AwayFromZero).ToString()
                            + " Inch";
                        #endregion
                        this.DisplayPaperWidth[index] = paperWidthText;
                    }
                    else
                    {
                        this.DisplayPaperWidth[index] = Resources.UnknownText;
                    }

                    //残り長さの表示を初期化
                    double mediaRemaining = mis.mediaRemaining[index];
                    double mediaRemainingMeter = 0.0;
                    double mediaRemainingFeet = 0.0;

                    // Unit 0 means centimetres and 1 means feet. Example: 1500 cm gives 15.0 m and
                    // 1500 * 0.03281 = 49.215, shown as 49.2 ft.
                    if (mis.mediaLengthUnit == 0)
                    {//cm
                        mediaRemainingMeter = mediaRemaining * 0.01;         // m算出式
                        mediaRemainingFeet = mediaRemaining * 0.03281;       // feet算出式
                    }
                    else if (mis.mediaLengthUnit == 1)
                    {//フィート
                        mediaRemainingMeter = mediaRemaining * 0.3048;       // m算出式
                        mediaRemainingFeet = mediaRemaining;
                    }
                    else
                    {
                        // Zeroing the raw value routes any other unit code to the unknown text
                        // below.
                        mediaRemaining = 0.0;   // cmかフィートの単位でなければ"Unknow"とする
                    }

                    if(mediaRemaining != 0.00 )
                    {
                        #region 残り長さのメートル算出式
                        double roundedRemainingMeter = System.Math.Round(mediaRemainingMeter, 1, System.MidpointRounding.AwayFromZero);
                        string mediaRemainingText = roundedRemainingMeter.ToString()
                            + " m / "
                            + System.Math.Round(mediaRemainingFeet, 1, System.MidpointRounding.AwayFromZero).ToString()
                            + " ft.";
                        #endregion
                        this.DisplayPaperRemain[index] = mediaRemainingText;
                    }
                    else
                    {
                        this.DisplayPaperRemain[index] = Resources.UnknownText;
                    }

                    // When neither width nor remaining length could be shown, the paper type is
                    // also forced to unknown, even if its ID was decoded.
                    if(this.DisplayPaperWidth[index] == Resources.UnknownText && this.DisplayPaperRemain[index] == Resources.UnknownText)
                    {
                        this.DisplayPaperType[index] = Resources.UnknownText;
                    }

                }

                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Raised by the paper display setters and by the copy-count setter, which raises it under
        /// BePrintTimeText.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Raising is skipped when nothing is subscribed, so setters called from the
            // constructor before binding are harmless.
            if (propertyName != null && PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
