/*
 * WPF one-way value converter that supplies the caption for a job data item. It ignores
 * JobDataValue and maps JobDataType to a localized resource string. The five per-ink usage kinds
 * append the printer model's ink name in brackets. That name comes from the model information
 * PrinterModelInformationFactory returns for TargetPrinterModelName. IconData, unknown kinds and
 * input that is not a DataTypeValuePair keep the UnknownText default. ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// ジョブ情報用コンバータ
    /// </summary>
    class JobInfomationTypeConverter : IValueConverter
    {
        #region IValueConverter メンバ

        /// <summary>
        /// データ型定義を元に表示する文字列を取得する。
        /// </summary>
        /// <param name="value">データ型とデータ値を格納したコンテナクラス（DataTypeValuePairクラスのインスタンスを想定）</param>
        /// <param name="targetType">バインドプロパティの型</param>
        /// <param name="parameter">変換パラメータ（未使用）</param>
        /// <param name="culture">変換時のカルチャー情報（未使用）</param>
        /// <returns>データ型定義を元に表示する文字列</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Default caption, kept for non-pair input, IconData and unmatched kinds.
            string ret = Properties.Resources.UnknownText;

            // The as cast gives null for other input types, leaving the default caption in place.
            DataTypeValuePair dataTypeValuePair = value as DataTypeValuePair;

            if (dataTypeValuePair != null)
            {
                // インク情報取得
                AbstractPrinterModelInformation printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(dataTypeValuePair.TargetPrinterModelName);

                // Only the ink cases below read the model information, although it is fetched for
                // every kind.
                switch (dataTypeValuePair.JobDataType)
                {
                    // The icon column has no caption text, so UnknownText is kept deliberately by
                    // breaking without assignment.
                    case DefineConstants.JobDataType.IconData:
                        {
                            break;
                        }
                    case DefineConstants.JobDataType.BeJobTimeData:
                        {
                            ret = Properties.Resources.JobBeTimeText;

                            break;
                        }
                    case DefineConstants.JobDataType.CopyNumData:
                        {
                            ret = Properties.Resources.PrintCpyText;

                            break;
                        }
                    case DefineConstants.JobDataType.EndTimeData:
                        {
                            ret = Properties.Resources.JobEndTimeText;

                            break;
                        }
                    case DefineConstants.JobDataType.EntryTimeData:
                        {
                            ret = Properties.Resources.JobEntryTimeText;

                            break;
                        }
                    case DefineConstants.JobDataType.HostNameData:
                        {
                            ret = Properties.Resources.HostNameText;

                            break;
                        }
                    case DefineConstants.JobDataType.JobNameData:
                        {
                            ret = Properties.Resources.JobNameText;

                            break;
                        }
                    case DefineConstants.JobDataType.JobStatusData:
                        {
                            ret = Properties.Resources.StatusText;

                            break;
                        }
                    case DefineConstants.JobDataType.JobTimeData:
                        {
                            ret = Properties.Resources.JobTimeText;

                            break;
                        }
                    case DefineConstants.JobDataType.PageNumData:
                        {
                            ret = Properties.Resources.PageSumText;

                            break;
                        }
                    case DefineConstants.JobDataType.PaperSizeData:
                        {
                            ret = Properties.Resources.FrmdPaperSizeText;

                            break;
                        }
                    case DefineConstants.JobDataType.PaperSrcData:
                        {
                            ret = Properties.Resources.PaperSrcText;

                            break;
                        }
                    case DefineConstants.JobDataType.PaperTypeData:
                        {
                            ret = Properties.Resources.PaperTypeText;

                            break;
                        }
                    case DefineConstants.JobDataType.StartTimeData:
                        {
                            ret = Properties.Resources.JobStrtTimeText;

                            break;
                        }
                    case DefineConstants.JobDataType.UserNameData:
                        {
                            ret = Properties.Resources.UserNameText;

                            break;
                        }
                    // The total has no ink name, so only the plain label is used.
                    case DefineConstants.JobDataType.InkUseTotal:
                        {
                            ret = Properties.Resources.InkUseText;

                            break;
                        }
                    case DefineConstants.JobDataType.InkUse1:
                        {
                            // Here the model information must be non-null and InkNamesDictionary
                            // must contain key 1; the indexer throws when the key is absent. Label
                            // "Ink use" with name "K" would give Ink use[K], with no space before
                            // the bracket.
                            ret = Properties.Resources.InkUseText + "[" + printerModelInfo.InkNamesDictionary[1] + "]";

                            break;
                        }
                    case DefineConstants.JobDataType.InkUse2:
                        {
                            // InkUse2 reads key 2; each InkUse n maps to dictionary key n in the
                            // same way.
                            ret = Properties.Resources.InkUseText + "[" + printerModelInfo.InkNamesDictionary[2] + "]";

                            break;
                        }
                    case DefineConstants.JobDataType.InkUse3:
                        {
                            // Key 3 must exist for this model.
                            ret = Properties.Resources.InkUseText + "[" + printerModelInfo.InkNamesDictionary[3] + "]";

                            break;
                        }
                    case DefineConstants.JobDataType.InkUse4:
                        {
                            // Key 4 must exist for this model.
                            ret = Properties.Resources.InkUseText + "[" + printerModelInfo.InkNamesDictionary[4] + "]";

                            break;
                        }
                    case DefineConstants.JobDataType.InkUse5:
                        {
                            // Key 5 must exist for this model.
                            ret = Properties.Resources.InkUseText + "[" + printerModelInfo.InkNamesDictionary[5] + "]";

                            break;
                        }
                    // Unknown kinds keep the default caption.
                    default:
                        {
                            break;
                        }
                }
            }

            return ret;
        }

        /// <summary>
        /// 逆変換（未対応）
        /// </summary>
        /// <param name="value">変換対象の値（未使用）</param>
        /// <param name="targetType">バインドプロパティの型（未使用）</param>
        /// <param name="parameter">変換パラメータ（未使用）</param>
        /// <param name="culture">変換時のカルチャー情報（未使用）</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Captions are display-only; writing back throws.
            throw new NotSupportedException();
        }

        #endregion

    }
}
