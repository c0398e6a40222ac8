/*
 * WPF one-way value converter that builds the warning or status text for a job from its
 * JobWarnningInfo. Status is compared with the printer model's codes. A waiting job's upper
 * warning byte is decoded by CreateWarnningStringForWaitingJob, a printing job gets a fixed
 * message, and a holding job's cause bytes go to CreateWarnningStringForHoldingJob. Both helpers
 * list ink names, maintenance box names and paper items in brackets, taken from the model
 * information's dictionaries. A non-null string parameter turns on isDisplayStatus, which adds
 * plain status text where no warning applies and enables the completed, canceled and aborted
 * texts. In every other case the result is an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace WelneZo.Cymbal
{
    class JobInfomationWarnningStringConverter : IValueConverter
    {
        #region IValueConverter メンバ

        /// <summary>
        /// WarnningDataから表示文字を算出する
        /// </summary>
        /// <param name="value">データ型とデータ値を格納したコンテナクラス（DataTypeValuePairクラスのインスタンスを想定）</param>
        /// <param name="targetType">ターゲットの型（未使用）</param>
        /// <param name="parameter">パラメータ（文字列指定時はステータスも表示する）</param>
        /// <param name="culture">カルチャー情報（未使用）</param>
        /// <returns>　表示文字</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Empty is returned for non-pair input, other data kinds, missing warning info or
            // statuses with no text.
            string ret = string.Empty;

            bool isDisplayStatus = false;
            string paramString = parameter as string;

            // Only the presence of a string matters, not its content; even an empty string
            // parameter turns status display on.
            if (paramString != null)
            {
                isDisplayStatus = true;
            }

            DataTypeValuePair dataTypeValuePair = value as DataTypeValuePair;

            if (dataTypeValuePair != null)
            {
                if (dataTypeValuePair.JobDataType == DefineConstants.JobDataType.WarnnningDatas)
                {
                    JobWarnningInfo warnninginfo = dataTypeValuePair.JobDataValue as JobWarnningInfo;
                    if (warnninginfo != null)
                    {
                        // インク情報取得
                        AbstractPrinterModelInformation printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(dataTypeValuePair.TargetPrinterModelName);

                        // Model information must be available for this model name, since its
                        // status codes are read without a null check.
                        if (warnninginfo.Status == printerModelInfo.JobStatusCodeWaiting)
                        {
                            // 処理待ち状態のジョブID
                            ret = CreateWarnningStringForWaitingJob(warnninginfo.ExcWarnningUpper, warnninginfo.ExcWarnningLower, printerModelInfo, isDisplayStatus);
                        }
                        // プリンタにて印刷中
                        else if (warnninginfo.Status == printerModelInfo.JobStatusCodePrinting)
                        {
                            // A printing job shows one fixed message, with its warning bits
                            // ignored.
                            ret = Properties.Resources.JobExcMessage_1;
                        }
                        //　待ち状態かつユーザ指定で待ち状態であるジョブID
                        else if (warnninginfo.Status == printerModelInfo.JobStatusCodeHolding)
                        {
                            //中断状態のジョブのステータスの判定
                            ret = CreateWarnningStringForHoldingJob(warnninginfo.HoldCauseUpper, warnninginfo.HoldCauseLower, printerModelInfo, isDisplayStatus);
                        }
                        // 正常終了であるジョブID
                        else if (isDisplayStatus)
                        {
                            // Final states only produce text when status display was requested;
                            // without the parameter they stay empty.
                            if (warnninginfo.Status == printerModelInfo.JobStatusCodeCompleted)
                            {
                                ret = Properties.Resources.JobStatus4Text;
                            }
                            else if (warnninginfo.Status == printerModelInfo.JobStatusCodeCanceled)
                            {
                                ret = Properties.Resources.JobStatus5Text;
                            }
                            else if (warnninginfo.Status == printerModelInfo.JobStatusCodeAborted)
                            {
                                ret = Properties.Resources.JobStatus6Text;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 処理待ち状態のジョブIDのメッセージ作成
        /// </summary>
        /// <param name="hiByte">待ちの原因のHi Byte</param>
        /// <param name="loByte">待ちの原因のLow Byte</param>
        /// <param name="printerModelInfo">プリンタのタイプ</param>
        /// <returns>（例）「お知らせ   [M0/M1/M2/M3/M4/RB1/RB2用紙]」</returns>
        private string CreateWarnningStringForWaitingJob(byte hiByte, byte loByte, AbstractPrinterModelInformation printerModelInfo, Boolean isDisplayStatus)
        {
            // 100 is only the initial capacity; the builder grows if the list is longer.
            StringBuilder textbuilder = new StringBuilder(100);

            // 処理待ち状態のジョブID
            if ((hiByte & (byte)0xFF) != 0)
            {
                // jobWarnningMessage_1;	お知らせ
                textbuilder.Append(Properties.Resources.JobWarnningMessage_1);
                // The bracket is opened before the items are known, so a set bit whose name is
                // missing still yields empty brackets.
                textbuilder.Append("[");

                //インク名を取得する
                String inkName;
                // Tracks whether any "item/" was appended, so that only a real trailing slash is
                // removed.
                bool isIncSet = false;

                // Upper bits 0–4 map to ink keys 1–5. TryGetValue skips a name the model does not
                // define instead of throwing.
                if (((hiByte & (byte)0x01) == 1) && (printerModelInfo.InkNamesDictionary.TryGetValue(1, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x02) == 2) && (printerModelInfo.InkNamesDictionary.TryGetValue(2, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x04) == 4) && (printerModelInfo.InkNamesDictionary.TryGetValue(3, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x08) == 8) && (printerModelInfo.InkNamesDictionary.TryGetValue(4, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x10) == 16) && (printerModelInfo.InkNamesDictionary.TryGetValue(5, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }

                //メンテナンスボックスのモデル名を取得する
                String mentemodelName;
                // Bits 5 and 6 map to maintenance box keys 1 and 2; for example, hiByte 0x85 lists
                // ink 1, ink 3 and paper.
                if (((hiByte & (byte)0x20) == 32) && (printerModelInfo.MenteBoxNamesDictionary.TryGetValue(1, out mentemodelName)))
                {
                    textbuilder.Append(mentemodelName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x40) == 64) && (printerModelInfo.MenteBoxNamesDictionary.TryGetValue(2, out mentemodelName)))
                {
                    textbuilder.Append(mentemodelName + "/");
                    isIncSet = true;
                }

                //	jobWarnningMessage_2;	用紙
                if ((hiByte & (byte)0x80) == 128)
                {
                    // Bit 7 always adds the paper text, since it needs no dictionary lookup.
                    textbuilder.Append(Properties.Resources.Paper_Text + "/");
                    isIncSet = true;
                }

                // Without this guard, Remove would delete the opening bracket whenever no item was
                // appended.
                if (isIncSet)
                {
                    // 最後の"/"を取り除く
                    textbuilder.Remove(textbuilder.Length - 1, 1);
                }

                // With the slash removed, the example above reads as the message followed by
                // [ink1/ink3/paper text].
                textbuilder.Append("]");
            }
            else
            {
                // With no warning bits set, plain waiting status text appears only on request;
                // otherwise the result is empty.
                if (isDisplayStatus)
                {
                    textbuilder.Append(Properties.Resources.JobStatus1Text);
                }
            }

            return textbuilder.ToString();
        }
        /// <summary>
        /// 待ち状態ジョブの原因待ちジョブのメッセージ作成
        /// </summary>
        /// <param name="hiByte">待ちの原因のHi Byte</param>
        /// <param name="loByte">待ちの原因のLow Byte</param>
        /// <param name="printerModelInfo">プリンタのタイプ</param>
        /// <returns>（例）「中断  [Kcインク/紙]」「実行中ジョブのウォッチング中  」</returns>
        private string CreateWarnningStringForHoldingJob(byte hiByte, byte loByte, AbstractPrinterModelInformation printerModelInfo, Boolean isDisplayStatus)
        {
            // The branches below are tested in priority order, so only the first matching reason
            // is shown.
            StringBuilder textbuilder = new StringBuilder(100);

            // ユーザ指定で待ち状態ジョブ「実行中ジョブのウォッチング中」
            if (((loByte & (byte)0x10) == 16) || ((loByte & (byte)0x20) == 32))
            {
                // "実行中ジョブのウォッチング中";
                textbuilder.Append(Properties.Resources.HoldReason_1);
            }
            // ジョブの原因で待ち状態のウォッチング中ジョブ「中断」
            else if (((hiByte & (byte)0xFE) != 0) || ((loByte & (byte)0x01) != 0))
            {
                // jobHoldMessage_1;	中断
                textbuilder.Append(Properties.Resources.HoldReason_2);
                // Opened before the items are known; if the names are missing, the result can be
                // the reason followed by empty brackets.
                textbuilder.Append("[");

                //インク名を取得する
                String inkName;
                // Same trailing-slash tracking as in the waiting case.
                bool isIncSet = false;

                // In the holding cause, ink keys 1–5 sit on upper bits 1–5, one position higher
                // than in the waiting warning byte, because bit 0 here means a user pause.
                if (((hiByte & (byte)0x02) == 2) && (printerModelInfo.InkNamesDictionary.TryGetValue(1, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x04) == 4) && (printerModelInfo.InkNamesDictionary.TryGetValue(2, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x08) == 8) && (printerModelInfo.InkNamesDictionary.TryGetValue(3, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x10) == 16) && (printerModelInfo.InkNamesDictionary.TryGetValue(4, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }
                if (((hiByte & (byte)0x20) == 32) && (printerModelInfo.InkNamesDictionary.TryGetValue(5, out inkName)))
                {
                    textbuilder.Append(inkName + "/");
                    isIncSet = true;
                }

                //メンテナンスボックスのモデル名を取得する
                String mentemodelName;
                // Upper bits 6 and 7 map to maintenance box keys 1 and 2.
                if (((hiByte & (byte)0x40) == 64) && (printerModelInfo.MenteBoxNamesDictionary.TryGetValue(1, out mentemodelName)))
                {
                    textbuilder.Append(mentemodelName + "/");
                    isIncSet = true;
                }

                if (((hiByte & (byte)0x80) == 128) && (printerModelInfo.MenteBoxNamesDictionary.TryGetValue(2, out mentemodelName)))
                {
                    textbuilder.Append(mentemodelName + "/");
                    isIncSet = true;
                }

                //	jobHoldMessage_5;	用紙
                if ((loByte & (byte)0x01) == 1)
                {
                    // Lower bit 0 adds the paper text. It also makes this branch match on its own,
                    // so loByte 0x01 gives the reason followed by [paper text].
                    textbuilder.Append(Properties.Resources.Paper_Text + "/");
                    isIncSet = true;
                }

                // Guards the opening bracket as above, for the case where only unnamed items were
                // set.
                if (isIncSet)
                {
                    // 最後の"/"を取り除く
                    textbuilder.Remove(textbuilder.Length - 1, 1);
                }

                textbuilder.Append("]");
            }
            // 「用紙不足」「用紙の種類」「用紙カセット」「定形外用紙サイズ」
            else if ((loByte & (byte)0x0E) != 0)
            {
                // jobHoldMessage_3;	用紙不足
                textbuilder.Append(Properties.Resources.HoldReason_3);
                // Paper mismatch list: lower bits 1–3 add paper type, paper source and
                // non-standard size; loByte 0x06 gives [type/source].
                textbuilder.Append("[");
                // Every branch that reaches here sets at least one item, since the mask 0x0E
                // matched, but the guard is kept consistent with the other lists.
                bool isIncSet = false;
                //	jobHoldMessage_9;	用紙の種類
                if ((loByte & (byte)0x02) == 2)
                {
                    textbuilder.Append(Properties.Resources.PaperTypeText + "/");
                    isIncSet = true;
                }
                //	jobHoldMessage_10;	用紙カセット
                if ((loByte & (byte)0x04) == 4)
                {
                    textbuilder.Append(Properties.Resources.PaperSrcText + "/");
                    isIncSet = true;
                }
                //	jobHoldMessage_11;	定形外用紙サイズ
                if ((loByte & (byte)0x08) == 8)
                {
                    textbuilder.Append(Properties.Resources.FrmdPaperSizeText + "/");
                    isIncSet = true;
                }

                if (isIncSet)
                {
                    // 最後の"/"を取り除く
                    textbuilder.Remove(textbuilder.Length - 1, 1);
                }

                // Closes the paper-details list after the trailing slash is removed.
                textbuilder.Append("]");
            }
            else if ((hiByte & (byte)0x01) == 1)
            {
                // jobHoldMessage_4;	ユーザ指定で一時停止中
                textbuilder.Append(Properties.Resources.HoldReason_4);
            }
            else
            {
                // Reached only when upper bit 0 is clear and no other cause bit checked above is
                // set. Generic holding status text is added only on request; otherwise the result
                // is empty.
                if (isDisplayStatus)
                {
                    textbuilder.Append(Properties.Resources.JobStatus3Text);
                }
            }

            return textbuilder.ToString();
        }

        /// <summary>
        /// 逆変換（未対応）
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Warning text is display-only; writing back throws.
            throw new NotSupportedException();
        }
        #endregion
    }
}
