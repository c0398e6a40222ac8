/*
 * WPF one-way value converter that picks a status icon resource path for a job's warning data.
 * Only items whose kind is WarnnningDatas and whose value is a JobWarnningInfo are examined. Their
 * Status is compared with the waiting, printing and holding codes of the printer model's
 * information. Waiting jobs with any upper warning bit, printing jobs and some holding causes each
 * map to one of two image paths. When nothing matches, the result is DependencyProperty.UnsetValue
 * instead of a string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WelneZo.Cymbal
{
    class JobInfomationWarnningIconConverter : IValueConverter
    {
        #region IValueConverter メンバ

        /// <summary>
        /// WarnningDataからJOB ICON番号を取得する
        /// </summary>
        /// <param name="value">データ型とデータ値を格納したコンテナクラス（DataTypeValuePairクラスのインスタンスを想定）</param>
        /// <param name="targetType">ターゲットの型（未使用）</param>
        /// <param name="parameter">パラメータ（未使用）</param>
        /// <param name="culture">カルチャー情報（未使用）</param>
        /// <returns>　JOB ICON番号</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An empty path means no icon; it is turned into UnsetValue at the end.
            string ret = string.Empty;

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

                        // The factory must return model information for this model name, because
                        // its status codes are read without a null check.
                        if (warnninginfo.Status == printerModelInfo.JobStatusCodeWaiting)
                        {
                            // Masking with 0xFF is non-zero whenever any of the eight upper
                            // warning bits is set.
                            if (((warnninginfo.ExcWarnningUpper & 0xFF) != 0))
                            {
                               // jobWarnningMessage_1;	お知らせ
                               ret = "/LFPHDDUtility;component/res/STA_030_30.png";
                            }
                        }
                        else if (warnninginfo.Status == printerModelInfo.JobStatusCodePrinting)
                        {
                            // A printing job always gets this image, regardless of its warning
                            // bits.
                            ret = "/LFPHDDUtility;component/res/STA_020_30.png";
                        }
                        else if (warnninginfo.Status == printerModelInfo.JobStatusCodeHolding)
                        {
                            // 処理中断
                            if ((warnninginfo.HoldCauseUpper & 0x01) == 1)
                            {
                                // Bit 0 of the upper hold cause is tested first, so HoldCauseUpper
                                // 0x03 still yields this image even though bit 1 is also set.
                                ret = "/LFPHDDUtility;component/res/STA_020_30.png";
                            }
                            else if ((warnninginfo.HoldCauseUpper & 0xFE) != 0 || (warnninginfo.HoldCauseLower & 0x3F) != 0)
                            {
                                // Any of upper bits 1–7 or lower bits 0–5 selects the other image;
                                // a holding job with none of these bits set gets no icon.
                                ret = "/LFPHDDUtility;component/res/STA_030_30.png";
                            }
                        }
                    }
                }
            }

            // UnsetValue makes the binding fall back to its FallbackValue or the property default,
            // instead of trying to load an empty image path.
            object objectRet = System.Windows.DependencyProperty.UnsetValue;
            if (string.IsNullOrEmpty(ret) == false)
            {
                objectRet = ret;
            }

            return objectRet;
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
            // Icons are display-only; writing back throws.
            throw new NotSupportedException();
        }
        #endregion
    }
}
