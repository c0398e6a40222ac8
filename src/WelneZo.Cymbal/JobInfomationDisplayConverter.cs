/*
 * WPF one-way value converter that turns a DataTypeValuePair, a job data kind plus its value, into
 * what is shown for that value. Convert switches on JobDataType. Durations become minutes'seconds"
 * text, and timestamps become current-culture general date and time. Ink-usage counts are scaled
 * by INKUSEBIN_TO_ML_FACTOR and shown with two decimals. Most other kinds pass the raw value
 * through untouched. For BeJobTimeData the formatted time goes on to EditBeJobTimeString, which
 * asks PrinterModelInformationFactory for the model's information and may prefix a label. Input
 * that is not a DataTypeValuePair, or a kind with no case, yields the UnknownText resource, while
 * a missing time value yields ValueNAString.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// ジョブ情報表示用コンバータ
    /// </summary>
    class JobInfomationDisplayConverter : IValueConverter
    {
        #region IValueConverter メンバ

        /// <summary>
        ///  JobInfoを変換する。
        /// </summary>
        /// <remarks>
        /// OverView:<br/>
        ///  JobInfoを元に表示する文字列を作成する。<br/>
        /// </remarks>
        /// <param name="value">データ型とデータ値を格納したコンテナクラス（DataTypeValuePairクラスのインスタンスを想定）</param>
        /// <param name="targetType">バインドプロパティの型</param>
        /// <param name="parameter">変換パラメータ（未使用）</param>
        /// <param name="culture">変換時のカルチャー情報</param>
        /// <returns>Job情報をバインドできる形式に変換したデータ</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Default result; it survives when the input is not a DataTypeValuePair or when the
            // kind falls to the default branch, for example WarnnningDatas, which has no case
            // here.
            object ret = Properties.Resources.UnknownText;

            // The as cast yields null for any other type instead of throwing, so a wrong binding
            // shows UnknownText rather than failing.
            DataTypeValuePair dataTypeValuePair = value as DataTypeValuePair;

            if (dataTypeValuePair != null)
            {
                switch (dataTypeValuePair.JobDataType)
                {
                    case DefineConstants.JobDataType.BeJobTimeData:
                        {
                            // Null when JobDataValue is null or is not a TimeSpan; either case is
                            // shown as ValueNAString.
                            TimeSpan? bejobtimevalue = dataTypeValuePair.JobDataValue as TimeSpan?;

                            if (bejobtimevalue != null)
                            {
                                // Minutes are taken from TotalSeconds, so hours fold into the
                                // minute count and fractions are truncated: 1 h 5 min 7.9 s is
                                // 3907.9 s, giving 65 minutes and 7 seconds.
                                int minutespart = (int)(((TimeSpan)bejobtimevalue).TotalSeconds / 60);
                                int secondpart = (int)(((TimeSpan)bejobtimevalue).TotalSeconds % 60);

                                // D2 pads the seconds to two digits and the invariant culture
                                // fixes the digits, so the example above renders as 65'07".
                                string timeText = minutespart.ToString(CultureInfo.InvariantCulture) + "'" + (secondpart.ToString("D2", CultureInfo.InvariantCulture) + "\"");

                                // The pair is passed along so that its printer model name and
                                // OptionInfo can decide whether a prefix is added.
                                ret = EditBeJobTimeString(dataTypeValuePair, timeText);
                            }
                            else
                            {
                                // No TimeSpan available, so the not-applicable text is shown
                                // instead of a zero duration.
                                ret = Properties.Resources.ValueNAString;
                            }

                            break;
                        }
                    case DefineConstants.JobDataType.CopyNumData:
                        {
                            // The raw value is returned as is, so its formatting is left to the
                            // binding target; the same holds for the other pass-through kinds
                            // below.
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.EndTimeData:
                        {
                            DateTime? endtimevalue = dataTypeValuePair.JobDataValue as DateTime?;

                            if (endtimevalue != null)
                            {
                                // The "G" pattern of the current culture is its short date
                                // followed by its long time, so the text follows the user's
                                // regional settings rather than a fixed layout.
                                ret = ((DateTime)endtimevalue).ToString("G", DateTimeFormatInfo.CurrentInfo);
                            }
                            else
                            {
                                // A missing or non-DateTime end time is shown as not applicable;
                                // the entry and start time cases below follow the same rule.
                                ret = Properties.Resources.ValueNAString;
                            }

                            break;
                        }
                    case DefineConstants.JobDataType.EntryTimeData:
                        {
                            DateTime? entrytimevalue = dataTypeValuePair.JobDataValue as DateTime?;

                            if (entrytimevalue != null)
                            {
                                ret = ((DateTime)entrytimevalue).ToString("G", DateTimeFormatInfo.CurrentInfo);
                            }
                            else
                            {
                                ret = Properties.Resources.ValueNAString;
                            }

                            break;
                        }
                    case DefineConstants.JobDataType.HostNameData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.IconData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.JobNameData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.JobStatusData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    // Same minutes'seconds formatting as BeJobTimeData, but without the
                    // model-dependent prefix.
                    case DefineConstants.JobDataType.JobTimeData:
                        {
                            TimeSpan? jobtimevalue = dataTypeValuePair.JobDataValue as TimeSpan?;

                            if (jobtimevalue != null)
                            {
                                int minutespart = (int)(((TimeSpan)jobtimevalue).TotalSeconds / 60);
                                int secondpart = (int)(((TimeSpan)jobtimevalue).TotalSeconds % 60);

                                ret = minutespart.ToString(CultureInfo.InvariantCulture) + "'" + (secondpart.ToString("D2", CultureInfo.InvariantCulture) + "\"");
                            }
                            else
                            {
                                ret = Properties.Resources.ValueNAString;
                            }

                            break;
                        }
                    case DefineConstants.JobDataType.PageNumData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.PaperSizeData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.PaperSrcData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.PaperTypeData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    case DefineConstants.JobDataType.StartTimeData:
                        {
                            DateTime? starttimevalue = dataTypeValuePair.JobDataValue as DateTime?;

                            if (starttimevalue != null)
                            {
                                ret = ((DateTime)starttimevalue).ToString("G", DateTimeFormatInfo.CurrentInfo);
                            }
                            else
                            {
                                ret = Properties.Resources.ValueNAString;
                            }

                            break;
                        }
                    case DefineConstants.JobDataType.UserNameData:
                        {
                            ret = dataTypeValuePair.JobDataValue;

                            break;
                        }
                    // All six ink-usage kinds share one conversion; only the caption, produced
                    // elsewhere, tells them apart.
                    case DefineConstants.JobDataType.InkUseTotal:
                    case DefineConstants.JobDataType.InkUse1:
                    case DefineConstants.JobDataType.InkUse2:
                    case DefineConstants.JobDataType.InkUse3:
                    case DefineConstants.JobDataType.InkUse4:
                    case DefineConstants.JobDataType.InkUse5:
                        {
                            // JobDataValue must be a boxed uint here, since unboxing any other
                            // type or null throws. The count is multiplied by the conversion
                            // factor in double precision.
                            double result = ((uint)dataTypeValuePair.JobDataValue * DefineConstants.INKUSEBIN_TO_ML_FACTOR);
                            // N2 rounds to two decimals and adds group separators using the
                            // current thread culture, because no culture is passed; 1234.567
                            // becomes 1,234.57 under a comma-grouping culture.
                            ret = result.ToString("N2");//"F2"にすると0.001を四捨五入 → 整数,小数第一位表示
                                             //"N2"は0.001 → 整数,小数第一位,小数第二位
                            break;
                        }
                    // Unhandled kinds keep UnknownText.
                    default:
                        {
                            break;
                        }

                }
            }

            return ret;
        }
		/// <summary>
        /// BeJobTime修正処理
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="src"></param>
        /// <returns>JobInfo.BeJobTimeを元に表示する文字列</returns>
        private string EditBeJobTimeString(DataTypeValuePair dataSource, string src)
        {
            // By default the formatted time is returned unchanged.
            string ret = src;
            // The model information is looked up by the pair's printer model name; a null result
            // simply skips the prefix.
            AbstractPrinterModelInformation printerModelInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(dataSource.TargetPrinterModelName);
            // The prefix is considered only when OptionInfo holds a boxed ushort status code and
            // model information was found.
            if ((dataSource.OptionInfo != null) && (printerModelInfo != null) && (dataSource.OptionInfo is ushort))
            {
                // Only a job whose status equals the model's printing code gets the prefix.
                if ((ushort)dataSource.OptionInfo == printerModelInfo.JobStatusCodePrinting)
                {
                    // For example, the PrintingBeJobTimeAddText resource, a space and 65'07" are
                    // joined into one string.
                    ret = Properties.Resources.PrintingBeJobTimeAddText + " " + src;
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
            // The conversion is display-only, so any attempt to write back through the binding
            // throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
