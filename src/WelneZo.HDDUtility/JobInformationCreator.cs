/*
 * Parses one job record, a run of items each made of a header byte, a size byte and that many
 * content bytes, into a list in the constructor. CreateJobInformation then picks a history, in-HDD
 * or in-queue job object by kind and fills its properties from those items by header value. After
 * the fill it derives an icon path, warning and paper-size sub-objects, the job duration and the
 * total ink. The static EditJobInformationForDisplay later rewrites a built object for display:
 * status text, remaining time, chained expected start times and paper strings. Most lookups
 * resolve the printer model through PrinterModelInformationFactory by the job's model name; when
 * the model can't be resolved, the texts fall back to UnknownText and the times become null.
 */
using System;
using System.Collections.Generic;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// ジョブ情報を作成するクラス
    /// 
    /// 1つのジョブ情報のバイナリーデータからジョブ情報オブジェクトを作成する
    /// </summary>
    internal class JobInformationCreator
    {
        /// <summary>
        /// ジョブ情報の1項目を保持する構造体
        /// </summary>
        struct JobInfoBinary
        {
            /// <summary>
            /// Item type byte; CreateJobInformation switches on it to choose which property the
            /// contents fill.
            /// </summary>
            public byte   haeder;
            /// <summary>
            /// Content length in bytes, 0 to 255; items whose size is 0 are never stored, so a
            /// stored item always has contents.
            /// </summary>
            public byte   size;
            /// <summary>
            /// Copy of the item's content bytes, exactly size long.
            /// </summary>
            public byte[] contents;
        }

        /// <summary>
        /// ジョブ情報の項目のリスト
        /// </summary>
        private List<JobInfoBinary> _jobInfoBinaryList = new List<JobInfoBinary>();

        #region コンストラクタ

        /// <summary>
        /// Splits the record into items and keeps only complete, non-empty ones; parsing stops at
        /// the first item that would run past the end, and any later bytes are ignored. Example:
        /// bytes 05 04 aa bb cc dd give one item with header 05 and four content bytes, and index
        /// ends at 6.
        /// </summary>
        public JobInformationCreator(byte[] binaryData) 
        {
            // index is advanced inside the body by one header byte, one size byte and the content
            // length, so each pass consumes exactly one item.
            for (int index = 0 ; index < binaryData.Length ; )
            {
                JobInfoBinary jobInfoBinary = new JobInfoBinary();

                // ヘッダ情報

                jobInfoBinary.haeder = binaryData[index];
                ++index;
                // A header byte with no size byte after it marks the end of the data and is
                // dropped.
                if (index >= binaryData.Length)
                {
                    break;
                }

                // データサイズ

                jobInfoBinary.size = binaryData[index];
                // Checked before index moves past the size byte: the contents occupy index+1
                // through index+size, so index+size must be a valid position. With length 6, index
                // 1 and size 4, 5 < 6 and the item fits; size 5 would stop the loop.
                if (index + jobInfoBinary.size >= binaryData.Length)
                {
                    break;
                }
                ++index;

                // データ本体

                if (jobInfoBinary.size != 0)
                {
                    // Only non-empty items are copied and stored; a zero-size item leaves index
                    // just past its size byte, and the next pass reads the following header.
                    jobInfoBinary.contents = new byte[jobInfoBinary.size];
                    System.Array.Copy(binaryData, index, jobInfoBinary.contents, 0, jobInfoBinary.size);
                    // Moves index to the next item's header.
                    index += jobInfoBinary.size;

                    // Items keep their record order, which matters when a header repeats: the
                    // later item overwrites the earlier value.
                    _jobInfoBinaryList.Add(jobInfoBinary);
                }
            }
        }

        #endregion

        #region バイナリーデータの編集

        /// <summary>
        /// バイナリーデータを AbstractJobInformation のオブジェクトに編集する
        /// </summary>
        public AbstractJobInformation CreateJobInformation(JobKindValue jobKind, string printerModelName)
        {
            // Stays null for a job kind not covered below, and the method then returns null
            // without reading any item.
            AbstractJobInformation jobInfoObj = null;

            switch (jobKind)
            {
                // ジョブ履歴情報の時

                case JobKindValue.IsJobsHistories:
                    // Each kind gets its concrete class and a matching JobInfoType tag.
                    jobInfoObj = new HistoryJobInformation() { JobInfoType = DefineConstants.JobInformationType.JobInfoTypeHistory };
                    break;

                // プリンタ内ジョブ情報の時

                case JobKindValue.IsJobsInHdd:
                    jobInfoObj = new InHDDJobInformation() { JobInfoType = DefineConstants.JobInformationType.JobInfoTypeInHDD };
                    break;

                // プリントキュー内ジョブ情報の時

                case JobKindValue.IsJobsInQue:
                    jobInfoObj = new InQueJobInformation() { JobInfoType = DefineConstants.JobInformationType.JobInfoTypeInQue };
                    break;
            }

            // Any malformed item, such as contents too short for the conversion or time bytes that
            // are not a valid date, makes the whole job null through the catch blocks rather than
            // leaving a partly filled object.
            try
            {
                if (jobInfoObj != null)
                {
                    // Set first because GetStatusIconPathString below reads it back from the
                    // object.
                    jobInfoObj.PrinterModelName = printerModelName;

                    // Items are applied in record order; a repeated header overwrites the earlier
                    // value, and headers not listed below are ignored.
                    foreach (JobInfoBinary jobInfoBinary in _jobInfoBinaryList)
                    {
                        // ジョブ情報のヘッダ値に基づいて設定する

                        switch (jobInfoBinary.haeder)
                        {
                            // [06h] 抽出情報 総数

                            case 0x06:
                                // BitConverter reads multi-byte values in the machine's byte
                                // order; a two-byte value needs at least two content bytes, or it
                                // throws an ArgumentException.
                                jobInfoObj.NumInFilter = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                break;

                            // [05h] ジョブ ID

                            case 0x05:
                                // A four-byte id, so the item needs at least four content bytes.
                                jobInfoObj.JobId = BitConverter.ToUInt32(jobInfoBinary.contents, 0);
                                break;

                            // [08h] ジョブ名

                            case 0x08:
                                // Text items are decoded as UTF-8 over the whole contents.
                                jobInfoObj.JobName = System.Text.Encoding.UTF8.GetString(jobInfoBinary.contents);
                                break;

                            // [0Ch] ユーザ名

                            case 0x0C:
                                jobInfoObj.UserName = System.Text.Encoding.UTF8.GetString(jobInfoBinary.contents);
                                break;

                            // [0Dh] ホスト名

                            case 0x0D:
                                jobInfoObj.HostName = System.Text.Encoding.UTF8.GetString(jobInfoBinary.contents);
                                break;

                            // [11h] ジョブ状態遷移状態

                            case 0x11:
                                // Only the first content byte is used, even if the item is longer.
                                jobInfoObj.Status = jobInfoBinary.contents[0];
                                break;

                            // [19h] メディア情報

                            case 0x19:
                                jobInfoObj.MediaInfomation = System.Text.Encoding.UTF8.GetString(jobInfoBinary.contents);
                                break;

                            // [1Dh] 給紙元ID

                            case 0x1D:
                                jobInfoObj.PaperSrc = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                break;

                            // [1Eh] 用紙種類ID

                            case 0x1E:
                                jobInfoObj.PaperType = jobInfoBinary.contents[0];
                                break;

                            //[1Fh] 定型用紙サイズID

                            case 0x1F:
                                jobInfoObj.FrmdPaperSize = jobInfoBinary.contents[0];
                                break;

                            //[25h] ページ数

                            case 0x25:
                                jobInfoObj.PageSum = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                break;

                            //[24h] 印刷部数

                            case 0x24:
                                jobInfoObj.PrintCpy = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                break;

                            //[0Fh] 要求印刷部数

                            case 0x0F:
                                jobInfoObj.PrintCpyRequest = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                break;

                            //[10h] 要求ページ数

                            case 0x10:
                                jobInfoObj.PageSumRequest = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                break;


                            //[1Bh] 印刷開始時刻

                            case 0x1B:
                                // Six bytes: year offset from 2000, month, day, hour, minute,
                                // second. An out-of-range value makes the DateTime constructor
                                // throw ArgumentOutOfRangeException, which is caught as an
                                // ArgumentException.
                                jobInfoObj.JobStrtTime = new DateTime(2000 + jobInfoBinary.contents[0], jobInfoBinary.contents[1], jobInfoBinary.contents[2], jobInfoBinary.contents[3], jobInfoBinary.contents[4], jobInfoBinary.contents[5]);
                                break;

                            //[1Ch] 印刷終了時刻

                            case 0x1C:
                                jobInfoObj.JobEndTime = new DateTime(2000 + jobInfoBinary.contents[0], jobInfoBinary.contents[1], jobInfoBinary.contents[2], jobInfoBinary.contents[3], jobInfoBinary.contents[4], jobInfoBinary.contents[5]);
                                break;

                            //[1Ah] ジョブ登録時刻 (状態【遷移】時刻)

                            case 0x1A:
                                jobInfoObj.JobEntryTime = new DateTime(2000 + jobInfoBinary.contents[0], jobInfoBinary.contents[1], jobInfoBinary.contents[2], jobInfoBinary.contents[3], jobInfoBinary.contents[4], jobInfoBinary.contents[5]);
                                break;

                            // [22h] 使用インク量

                            case 0x22:
                                // Up to eleven two-byte values; each one is read only when size
                                // reaches past its offset. Example: size 6 passes the checks for
                                // 0, 2 and 4 and sets InkUse1 to InkUse3, while InkUse4 onward
                                // keep their previous values.
                                if (jobInfoBinary.size > 0)
                                {
                                    jobInfoObj.InkUse1 = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                }
                                if (jobInfoBinary.size > 2)
                                {
                                    jobInfoObj.InkUse2 = BitConverter.ToUInt16(jobInfoBinary.contents, 2);
                                }
                                if (jobInfoBinary.size > 4)
                                {
                                    jobInfoObj.InkUse3 = BitConverter.ToUInt16(jobInfoBinary.contents, 4);
                                }
                                if (jobInfoBinary.size > 6)
                                {
                                    jobInfoObj.InkUse4 = BitConverter.ToUInt16(jobInfoBinary.contents, 6);
                                }
                                if (jobInfoBinary.size > 8)
                                {
                                    jobInfoObj.InkUse5 = BitConverter.ToUInt16(jobInfoBinary.contents, 8);
                                }
                                if (jobInfoBinary.size > 10)
                                {
                                    jobInfoObj.InkUse6 = BitConverter.ToUInt16(jobInfoBinary.contents, 10);
                                }
                                if (jobInfoBinary.size > 12)
                                {
                                    jobInfoObj.InkUse7 = BitConverter.ToUInt16(jobInfoBinary.contents, 12);
                                }
                                if (jobInfoBinary.size > 14)
                                {
                                    jobInfoObj.InkUse8 = BitConverter.ToUInt16(jobInfoBinary.contents, 14);
                                }
                                if (jobInfoBinary.size > 16)
                                {
                                    jobInfoObj.InkUse9 = BitConverter.ToUInt16(jobInfoBinary.contents, 16);
                                }
                                if (jobInfoBinary.size > 18)
                                {
                                    jobInfoObj.InkUse10 = BitConverter.ToUInt16(jobInfoBinary.contents, 18);
                                }
                                if (jobInfoBinary.size > 20)
                                {
                                    jobInfoObj.InkUse11 = BitConverter.ToUInt16(jobInfoBinary.contents, 20);
                                }
                                break;

                            //[23h] 使用用紙サイズ

                            case 0x23:
                                // Width is the first two-byte value and height the second, so the
                                // item needs four bytes.
                                jobInfoObj.PaperUseW = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                jobInfoObj.PaperUseH = BitConverter.ToUInt16(jobInfoBinary.contents, 2);
                                break;

                            //[27h] 入力用紙サイズ(予想入力用紙サイズ)

                            case 0x27:
                                jobInfoObj.BePaperUseW = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                // Height from this item is kept only if none is set yet, while
                                // header 29h below always writes it, so the 29h value is what
                                // remains whichever order the two items come in.
                                if (jobInfoObj.BePaperUseH == 0)
                                {
                                    jobInfoObj.BePaperUseH = BitConverter.ToUInt16(jobInfoBinary.contents, 2);
                                }
                                break;

                            //[16h] ジョブ処理時間

                            case 0x16:
                                {
                                    // The value is taken as minutes: TimeSpan(0, workTime, 0) is
                                    // hours, minutes, seconds, so 90 gives 1 hour 30 minutes.
                                    ushort workTime = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                    jobInfoObj.BeJobTime = new TimeSpan(0, workTime, 0);
                                }
                                break;

                            //[26h]エラー警告通知設定情報

                            case 0x26:
                                // Upper and lower are the first two content bytes; they also feed
                                // the icon choice and JobWarnInfo below.
                                jobInfoObj.ExcWarnningUpper = jobInfoBinary.contents[0];
                                jobInfoObj.ExcWarnningLower = jobInfoBinary.contents[1];
                                break;

                            //[12h]ジョブ処理停止原因

                            case 0x12:
                                // The cause is read at the width the item carries: two bytes as
                                // UInt16, four as UInt32, and any other size clears it to 0
                                // without throwing.
                                if (jobInfoBinary.size == 2)
                                {
                                    jobInfoObj.HoldCause = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                }
                                else if (jobInfoBinary.size == 4)
                                {
                                    jobInfoObj.HoldCause = BitConverter.ToUInt32(jobInfoBinary.contents, 0);
                                }
                                else
                                {
                                    jobInfoObj.HoldCause = 0;
                                }
                                break;

                            //[29h]入力用紙サイズ

                            case 0x29:
                                jobInfoObj.BePaperUseH = BitConverter.ToUInt16(jobInfoBinary.contents, 0);
                                break;
                        }
                    }

                // プロパティの構築

                jobInfoObj.ImagePath = GetStatusIconPathString(status: jobInfoObj.Status, warnningUp: jobInfoObj.ExcWarnningUpper, warnningLo: jobInfoObj.ExcWarnningLower, modelName: jobInfoObj.PrinterModelName);
                // These sub-objects are filled from the fields read above, so they must be built
                // after the item loop.
                jobInfoObj.JobWarnInfo = new JobWarnningInfo()
                {
                    ExcWarnningLower = jobInfoObj.ExcWarnningLower, 
                    ExcWarnningUpper = jobInfoObj.ExcWarnningUpper, 
                    HoldCause        = jobInfoObj.HoldCause,        
                    Status           = jobInfoObj.Status 
                };
                // JobPaperSizeFormatedToString and JobPaperUseFormatedToString later read this
                // object rather than the job's own paper fields.
                jobInfoObj.JobPaperSizeInfoObj = new JobPaperSizeInfo()
                {
                    BePaperUseH = jobInfoObj.BePaperUseH,               
                    BePaperUseW = jobInfoObj.BePaperUseW,               
                    FrmdPaperSize = jobInfoObj.FrmdPaperSize,           
                    PaperSrc = jobInfoObj.PaperSrc,                     
                    PaperUseH = jobInfoObj.PaperUseH,                   
                    PaperUseW = jobInfoObj.PaperUseW                    
                };
                // Duration is derived only when both the 1Bh start and 1Ch end items were present;
                // otherwise JobTime keeps its default.
                if (jobInfoObj.JobEndTime != null && jobInfoObj.JobStrtTime != null)
                {
                    jobInfoObj.JobTime = jobInfoObj.JobEndTime.Value - jobInfoObj.JobStrtTime.Value;
                }
                // Total ink is the plain sum of all eleven values, including those no item set.
                jobInfoObj.InkUse = jobInfoObj.InkUse1 + jobInfoObj.InkUse2 + jobInfoObj.InkUse3 + jobInfoObj.InkUse4 + jobInfoObj.InkUse5 + jobInfoObj.InkUse6 + jobInfoObj.InkUse7 + jobInfoObj.InkUse8 + jobInfoObj.InkUse9 + jobInfoObj.InkUse10 + jobInfoObj.InkUse11;
                }
            }
            catch (ArgumentException)
            {
                // A failed conversion discards the object entirely; callers see null, just as for
                // an unknown job kind.
                jobInfoObj = null;
            }
            catch (IndexOutOfRangeException)
            {
                jobInfoObj = null;
            }

            // Null for an unknown kind or a malformed item, otherwise an object with all derived
            // properties set.
            return jobInfoObj;
        }


        /// <summary>
        /// ステータスを表す画像のファイルパスを取得する
        /// </summary>
        /// <param name="status">ステータスコード</param>
        /// <param name="warnningUp">印刷途中終了の扱い</param>
        /// <param name="warnningLo">用紙切替要求の時の扱い</param>
        /// <param name="modelName">機種名</param>
        /// <returns>ステータスを表す画像のファイルパス</returns>
        private string GetStatusIconPathString(ushort status, byte warnningUp, byte warnningLo, string modelName)
        {
            // Default icon, kept when the model can't be resolved or the status matches none of
            // the model's codes.
            string retImagePath = "/LFPHDDUtility;component/res/JST_050.png";

            // Status codes differ per model, so each comparison uses the resolved model's own code
            // values, and the first match wins.
            AbstractPrinterModelInformation printer = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);
            if (printer != null)
            {
                if (status == printer.JobStatusCodeWaiting)
                {
                    retImagePath = "/LFPHDDUtility;component/res/JST_020.png";
                    // A waiting job with any non-zero upper warning byte gets a different icon
                    // from a plain waiting one; warnningLo is not consulted.
                    if ((warnningUp & 0xFF) != 0)
                    {
                        retImagePath = "/LFPHDDUtility;component/res/JST_030.png";
                    }
                }
                else if (status == printer.JobStatusCodePrinting)
                {
                    retImagePath = "/LFPHDDUtility;component/res/JST_010.png";
                }
                else if (status == printer.JobStatusCodeHolding)
                {
                    retImagePath = "/LFPHDDUtility;component/res/JST_040.png";
                }
                else if (status == printer.JobStatusCodeCompleted)
                {
                    retImagePath = "/LFPHDDUtility;component/res/JST_070.png";
                }
                else if (status == printer.JobStatusCodeCanceled)
                {
                    retImagePath = "/LFPHDDUtility;component/res/JST_080.png";
                }
                else if (status == printer.JobStatusCodeAborted)
                {
                    retImagePath = "/LFPHDDUtility;component/res/JST_090.png";
                }
            }

            
            return retImagePath;
        }
        #endregion //バイナリーデータの編集

        #region 編集済みのジョブ情報の編集

        /// <summary>
        /// ジョブ情報内のプロパティを画面表示用に書き換える
        /// </summary>
        /// <param name="jobInfo">ジョブ情報オブジェクト</param>
        /// <param name="nextWaitingJobPrintStartTime">次の処理待ちジョブの印刷開始予定時刻</param>
        /// <param name="excAdjustJobStrtTime">印刷開始予定時刻調整を実施するかどうか</param>
        public static void EditJobInformationForDisplay(ref AbstractJobInformation jobInfo, ref DateTime? nextWaitingJobPrintStartTime, bool excAdjustJobStrtTime)
        {
            // Changes the UI culture of the calling thread, not just for this call, so the
            // Properties.Resources texts below follow the same culture used for number formatting.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // ステータスを表すテキストの作成

            jobInfo.StatusString = JobStatusToString(status: jobInfo.Status, modelName: jobInfo.PrinterModelName);

            // ジョブ処理時間の書き換え (印刷開始予定時刻は書き換え前の処理時間から求める)

            TimeSpan? requiredTime = jobInfo.BeJobTime;
            // requiredTime holds the full estimate taken before this line, because AdjustBeJobTime
            // may shrink BeJobTime to the remaining time, and the start-time chain needs the whole
            // duration.
            jobInfo.BeJobTime = AdjustBeJobTime(modelName: jobInfo.PrinterModelName, status: jobInfo.Status, jobStartTime: jobInfo.JobStrtTime, beJobTime: jobInfo.BeJobTime);

            // 印刷開始予定時刻の書き換え

            if (excAdjustJobStrtTime == true)
            {
                // nextWaitingJobPrintStartTime is passed by ref through to AdjustJobStrtTime, so
                // calling this for each job in order carries the expected start from one job to
                // the next; the caller holds that running value between calls.
                jobInfo.JobStrtTime = AdjustJobStrtTime(modelName: jobInfo.PrinterModelName, status: jobInfo.Status, jobStartTime: jobInfo.JobStrtTime, nextWaitingJobPrintStartTime: ref nextWaitingJobPrintStartTime, beJobTime: requiredTime);
            }

            // 用紙サイズ、用紙使用サイズ、給紙元、用紙種別の書き換え

            jobInfo.FrmdPaperSizeString = JobPaperSizeFormatedToString(jobPSizeInfo: jobInfo.JobPaperSizeInfoObj, modelName: jobInfo.PrinterModelName);
            // Both paper strings read the JobPaperSizeInfo sub-object built in
            // CreateJobInformation, so a null sub-object gives UnknownText.
            jobInfo.FrmdPaperUseString  = JobPaperUseFormatedToString(jobPSizeInfo: jobInfo.JobPaperSizeInfoObj, modelName: jobInfo.PrinterModelName);
            jobInfo.PaperSrcString      = JobPaperSrcToString(paperSrcId: jobInfo.PaperSrc, modelName: jobInfo.PrinterModelName);
            jobInfo.PaperTypeString     = JobPaperTypeToString(paperTypeId: jobInfo.PaperType, mediaInfo: jobInfo.MediaInfomation, modelName: jobInfo.PrinterModelName);
        }


        /// <summary>
        /// ステータスを表す文字列への翻訳
        /// </summary>
        private static string JobStatusToString(ushort status, string modelName)
        {
            // Falls back to UnknownText when the model can't be resolved or the status matches no
            // code; codes are compared in order, so the first match wins.
            AbstractPrinterModelInformation printer = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

            string str = Properties.Resources.UnknownText;
            if (printer != null)
	        {
                if (status == printer.JobStatusCodeWaiting) // 待機中 
                {
                    str = Properties.Resources.JobStatus1Text;
                }
                else if (status == printer.JobStatusCodePrinting) // 印刷中 
                {
                    str = Properties.Resources.JobStatus2Text;
                }
                else if (status == printer.JobStatusCodeHolding) // 印刷一時停止中 
                {
                    str = Properties.Resources.JobStatus3Text;
                }
                else if (status == printer.JobStatusCodeCompleted) // 印刷完了
                {
                    str = Properties.Resources.JobStatus4Text;
                }
                else if (status == printer.JobStatusCodeCanceled) // 取消し
                {
                    str = Properties.Resources.JobStatus5Text;
                }
                else if (status == printer.JobStatusCodeAborted) // 中止
                {
                    str = Properties.Resources.JobStatus6Text;
                }
                else
                {
                    str = Properties.Resources.UnknownText;
                }
	        }
            

            return str;
        }


        /// <summary>
        /// ジョブ処理時間の修正
        ///     印刷中の時は、残り時間を求める。
        ///         予想時間から現在経過時間を引く
        /// </summary>
        private static TimeSpan? AdjustBeJobTime(string modelName, ushort status, DateTime? jobStartTime, TimeSpan? beJobTime)
        {
            // Starts from the estimate, so every status other than printing returns it unchanged.
            TimeSpan? retTime = beJobTime;

            AbstractPrinterModelInformation printer = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);
            // An unresolved model clears the time entirely rather than keeping the estimate.
            if (printer == null)
            {
                retTime = null;
            }
            else if (status == printer.JobStatusCodePrinting) // 印刷中 
	        {
                bool flagCalc = false;
                TimeSpan elapsedTime = TimeSpan.Zero; // プリンタ現在時刻から印刷開始時刻を引く

                // Elapsed time is measured against the printer's reported current time, not the
                // local clock.
                DateTime? nowTime = PrinterFactory.Instance.PrinterObj.GetPrinterCurrentTime();
                if (nowTime != null && jobStartTime != null)
                {
                    elapsedTime = nowTime.Value - jobStartTime.Value;
                    // A non-positive elapsed time, a missing printer time or start time, or a
                    // missing estimate leaves the estimate as it is.
                    if (elapsedTime.TotalSeconds > 0 && beJobTime != null)
                    {
                        flagCalc = true;
                    }
                }

                if (flagCalc == true)
                {
                    // Example: an estimate of 60 minutes with 45 elapsed leaves 15 minutes; 70
                    // elapsed would give minus 10, which is clamped to zero.
                    TimeSpan estimatedTime = beJobTime.Value - elapsedTime; // 予想時間から現在経過時間を引く
                    if (estimatedTime.TotalSeconds < 0)
                    {
                        retTime = TimeSpan.Zero;
                    }
                    else
                    {
                        retTime = estimatedTime;
                    }
                }
	        }

            return retTime;
        }


        /// <summary>
        /// 印刷開始予定時刻の修正
        ///     待機中の時は、次の処理待ちジョブの印刷開始予定時刻を設定する
        /// </summary>
        private static DateTime? AdjustJobStrtTime(string modelName, ushort status, DateTime? jobStartTime, ref DateTime? nextWaitingJobPrintStartTime, TimeSpan? beJobTime)
        {
            // Statuses other than waiting keep their own start time, and only waiting or printing
            // jobs move the chain.
            DateTime? retTime = jobStartTime;

            AbstractPrinterModelInformation printer = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);
            if (printer == null)
            {
                // An unresolved model also resets the running value, so following waiting jobs get
                // no expected start until a printing job with both a start time and a duration
                // sets it again.
                retTime = null;
                nextWaitingJobPrintStartTime = null;
            }
            else
            {
                // 待機中の時
                if (status == printer.JobStatusCodeWaiting)
	            {
                    // A waiting job takes the running value, which is the expected end of the job
                    // before it; this may be null.
                    retTime = nextWaitingJobPrintStartTime;
	            }
                // 次の印刷開始時刻 ＝ 印刷開始時刻 + ジョブ処理時間 
                if (status == printer.JobStatusCodeWaiting || status == printer.JobStatusCodePrinting)
                {
                    if (retTime != null && beJobTime != null)
                    {
                        // Example: a printing job starting at time T with a 30-minute estimate
                        // sets the running value to T plus 30 minutes; a waiting job after it with
                        // 20 minutes then shows T plus 30 and pushes the value to T plus 50. When
                        // either part is missing, the running value is left as it was.
                        nextWaitingJobPrintStartTime = retTime + beJobTime;
                    }
                }
            }

            return retTime;
        }

        /// <summary>
        /// 用紙サイズを表す文字列への翻訳
        /// </summary>
        public static string JobPaperSizeFormatedToString(JobPaperSizeInfo jobPSizeInfo, string modelName)
        {
            AbstractPrinterModelInformation printer = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

            string formatedPaperSizeString = Properties.Resources.UnknownText;
            if (jobPSizeInfo != null && printer != null)
            {
                // Inch display divides the stored values by MM_TO_INCH_FACTOR and formats them
                // with N2, two decimals in the current culture; otherwise the stored values are
                // shown as they are.
                bool isMetric = true;
                if (jobPSizeInfo.LengthUnitKind == DefineConstants.LengthUnitKind.Item_Inch) //単位系
                {
                    isMetric = false; // インチ
                }

                // 給紙元がロールのとき
                if (jobPSizeInfo.PaperSrc == printer.PaperSrcRoll || jobPSizeInfo.PaperSrc == printer.PaperSrcRoll_2 || jobPSizeInfo.PaperSrc == printer.PaperSrcRollAuto)
                {
                    // ジョブ印刷サイズ
                    if (jobPSizeInfo.BePaperUseH > 0 || jobPSizeInfo.BePaperUseW > 0)
                    {
                        // For a roll source only the job's print size is shown, as width x height;
                        // when both are zero, the text stays UnknownText.
                        if (isMetric)
                        {
                            formatedPaperSizeString = jobPSizeInfo.BePaperUseW.ToString() + "x" + jobPSizeInfo.BePaperUseH.ToString();
                        }
                        else
                        {
                            formatedPaperSizeString = (jobPSizeInfo.BePaperUseW / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2") + "x" + (jobPSizeInfo.BePaperUseH / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2");
                        }
                    }
                }
                // 給紙元がシートのとき
                else if (jobPSizeInfo.PaperSrc == printer.PaperSrcCut || jobPSizeInfo.PaperSrc == printer.PaperSrcCut_2)
                {
                    // For a sheet source a known standard size id wins, shown by its table name
                    // plus a horizontal or vertical suffix; an id missing from the table falls
                    // back to the print size.
                    if (DefineConstants.paperSizeIdToString.ContainsKey(jobPSizeInfo.FrmdPaperSize))
                    {
                        formatedPaperSizeString = DefineConstants.paperSizeIdToString[jobPSizeInfo.FrmdPaperSize];
                        // The table may map an id to null, which is shown as UnknownText before
                        // the suffix is appended.
                        if (formatedPaperSizeString == null)
                        {
                            formatedPaperSizeString = Properties.Resources.UnknownText;
                        }
                        // ジョブ印刷サイズ　表示 
                        if (jobPSizeInfo.BePaperUseH > 0 || jobPSizeInfo.BePaperUseW > 0)
                        {
                            // Orientation comes from the print size: height less than width counts
                            // as horizontal, so 297 wide by 210 high gets the horizontal suffix,
                            // and a square size gets the vertical one.
                            if (jobPSizeInfo.BePaperUseH < jobPSizeInfo.BePaperUseW)
                            {
                                formatedPaperSizeString += Properties.Resources.PaperSizeTextHorizontal;
                            }
                            else
                            {
                                formatedPaperSizeString += Properties.Resources.PaperSizeTextVertical;
                            }
                        }
                    }
                    // ジョブ印刷サイズ　のみ表示 
                    else
                    {
                        if (jobPSizeInfo.BePaperUseH > 0 || jobPSizeInfo.BePaperUseW > 0)
                        {
                            if (isMetric)
                            {
                                formatedPaperSizeString = jobPSizeInfo.BePaperUseW.ToString() + "x" + jobPSizeInfo.BePaperUseH.ToString();
                            }
                            else
                            {
                                formatedPaperSizeString = (jobPSizeInfo.BePaperUseW / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2") + "x" + (jobPSizeInfo.BePaperUseH / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2");
                            }
                        }
                    }
                }
            }

            // Sources that are neither roll nor sheet keep UnknownText.
            return formatedPaperSizeString;
        }

        /// <summary>
        /// 給紙元を表す文字列への翻訳
        /// </summary>
        private static string JobPaperSrcToString(ushort paperSrcId, string modelName)
        {
            AbstractPrinterModelInformation printer = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

            string paperSrcString = Properties.Resources.UnknownText;
            if (printer != null)
            {
                // Ids are compared in this order, so if a model gives two sources the same id, the
                // earlier branch wins, and an id matching none keeps UnknownText.
                if (paperSrcId == printer.PaperSrcCut) //給紙元：シート
                {
                    paperSrcString = Properties.Resources.PaperSrcText1;
                }
                else if (paperSrcId == printer.PaperSrcCut_2) //給紙元：シート2
                {
                    paperSrcString = Properties.Resources.PaperSrcText6;
                }
                else if (paperSrcId == printer.PaperSrcRoll) //ロール1
                {
                    // The first roll gets a different text when the model has only one roll.
                    if (printer.NumOfRolls == 1)
                    {
                        paperSrcString = Properties.Resources.PaperSrcText2;
                    }
                    else
                    {
                        paperSrcString = Properties.Resources.PaperSrcText3;
                    }
                }
                else if (paperSrcId == printer.PaperSrcRoll_2) //給紙元：ロール2
                {
                    paperSrcString = Properties.Resources.PaperSrcText4;
                }
                else if (paperSrcId == printer.PaperSrcRollAuto) //ロール自動
                {
                    paperSrcString = Properties.Resources.PaperSrcText5;
                }
            }

            return paperSrcString;
        }

        /// <summary>
        /// 用紙種別を表す文字列への翻訳
        /// </summary>
        private static string JobPaperTypeToString(ushort paperTypeId, string mediaInfo, string modelName)
        {
            PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

            bool isTranslated = false;
            string paperTypeString = Properties.Resources.UnknownText;

            // Media info from the connected printer object takes precedence; the id table is
            // consulted only when there is no printer object or no media info, so a failed media
            // lookup does not fall back to the table.
            if (PrinterFactory.Instance.PrinterObj != null && mediaInfo != null)
            {
                isTranslated = PrinterFactory.Instance.PrinterObj.GetMediaNameFromMediaInfo(mediaInfo, ref paperTypeString);
            }
            else if (DefineConstants.papertypeIdToString.ContainsKey(paperTypeId))
            {
                paperTypeString = DefineConstants.papertypeIdToString[paperTypeId];
                if (paperTypeString != null)
                {
                    isTranslated = true;
                }
            }
            
            // paperTypeString is passed by ref and the table may hold null, so it is reset to
            // UnknownText whenever no translation succeeded.
            if (!isTranslated)
            {
                paperTypeString = Properties.Resources.UnknownText;
            }
    
            return paperTypeString;
        }

        /// <summary>
        /// 使用用紙を表す文字列への翻訳
        /// </summary>
        public static string JobPaperUseFormatedToString(JobPaperSizeInfo jobPSizeInfo, string modelName)
        {
            AbstractPrinterModelInformation printer = PrinterModelInformationFactory.CreatePrinterModelInformation(modelName);

            string formatedPaperUseString = Properties.Resources.UnknownText;
            // The model must resolve even though only the size object is read here; an unresolved
            // model gives UnknownText.
            if (jobPSizeInfo != null && printer != null)
            {
                bool isMetric = true;
                if (jobPSizeInfo.LengthUnitKind == DefineConstants.LengthUnitKind.Item_Inch) //単位系
                {
                    isMetric = false; // インチ
                }

                // Unlike the paper size text, this ignores the paper source: any non-zero used
                // size is shown, and both zero keeps UnknownText.
                if (jobPSizeInfo.PaperUseH > 0 || jobPSizeInfo.PaperUseW > 0)
                {
                    if (isMetric)
                    {
                        formatedPaperUseString = jobPSizeInfo.PaperUseW.ToString() + "x" + jobPSizeInfo.PaperUseH.ToString();
                    }
                    else
                    {
                        formatedPaperUseString = (jobPSizeInfo.PaperUseW / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2") + "x" + (jobPSizeInfo.PaperUseH / DefineConstants.MM_TO_INCH_FACTOR).ToString("N2");
                    }
                }
            }

            return formatedPaperUseString;
        }
        #endregion //編集済みのジョブ情報の編集

    }
}
