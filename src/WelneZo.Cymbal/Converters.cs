/*
 * WPF value converters that turn one UpdatePrinterStatusEventArgs into display values for a
 * printer status panel: a localized detail message, an icon resource path, and the model name,
 * serial number and firmware version. The detail and icon converters parse the raw numeric device
 * info, status and error fields into enums. Each picks a result by status first, then by error or
 * warning codes, and blanks it when the printer does not report itself print-ready. The other
 * three converters pass one field through unchanged. No converter keeps state, and a bound value
 * of any other type yields an empty string or, for the icon, an unset value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using WelneZo.PrintDataSetHelper;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// プリンターステータスを対応する文字列に変換
    /// </summary>
    internal class PrinterStatusDetailConverter : IValueConverter
    {
        /// <summary>
        /// プリンターステータスを対応する文字列に変換
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Empty remains the result for a value of another type, for NoSelectedPrinter, for an
            // Error code with no case below, and for a non-error status with no displayable
            // warnings.
            string viewText = string.Empty;
            // The binding supplies the whole event-args object. Any other value, including null,
            // skips all parsing and yields an empty string.
            UpdatePrinterStatusEventArgs eventArgs = value as UpdatePrinterStatusEventArgs;
            if (eventArgs != null)
            {
                // Both catch clauses below cover every Enum.Parse call, including the one for each
                // warning code. One unparseable field replaces the whole message with UnknownText
                // rather than showing a partial message.
                try
                {
                    // Each raw numeric field is turned into an invariant-culture string and parsed
                    // back as an enum. Enum.Parse accepts any number within range of the enum's
                    // underlying type, even one with no named member, so an unknown code does not
                    // throw here and falls to a default branch below. OverflowException arises
                    // from a number outside that range.
                    var deviceInfo = (DefineConstants.PrinterDeviceInfo2)Enum.Parse(typeof(DefineConstants.PrinterDeviceInfo2), eventArgs.DeviceInfo.ToString(CultureInfo.InvariantCulture));
                    var statusCode = (DefineConstants.PrinterStatusCodes)Enum.Parse(typeof(DefineConstants.PrinterStatusCodes), eventArgs.Status.ToString(CultureInfo.InvariantCulture));
                    var errCode = (DefineConstants.PrinterErrorCodes)Enum.Parse(typeof(DefineConstants.PrinterErrorCodes), eventArgs.ErrCode.ToString(CultureInfo.InvariantCulture));

                    // Status picks the branch. GetErr and Error map to fixed resource texts,
                    // NoSelectedPrinter maps to nothing, and every other status, undefined ones
                    // included, builds a warning list.
                    switch (statusCode)
                    {
                        case DefineConstants.PrinterStatusCodes.GetErr:
                            viewText = Properties.Resources.PrinterDStatus_0;
                            break;

                        case DefineConstants.PrinterStatusCodes.Error:
                            // Within Error, each error code maps to one resource text, and several
                            // codes share a text. For example, FrontCoverOpen, InkCoverOpen and
                            // MenteBoxCoverOpen all give PrinterDStatus_2. A code with no case
                            // leaves the empty string.
                            switch (errCode)
                            {
                                case DefineConstants.PrinterErrorCodes.GetErr:
                                    viewText = Properties.Resources.PrinterDStatus_0;
                                    break;
                                case DefineConstants.PrinterErrorCodes.Fatal:
                                    viewText = Properties.Resources.PrinterDStatus_1;
                                    break;
                                case DefineConstants.PrinterErrorCodes.FrontCoverOpen:
                                    viewText = Properties.Resources.PrinterDStatus_2;
                                    break;
                                case DefineConstants.PrinterErrorCodes.PaperJam:
                                    viewText = Properties.Resources.PrinterDStatus_3;
                                    break;
                                case DefineConstants.PrinterErrorCodes.InkErr:
                                    viewText = Properties.Resources.PrinterDStatus_4;
                                    break;
                                case DefineConstants.PrinterErrorCodes.PaperOut:
                                    viewText = Properties.Resources.PrinterDStatus_5;
                                    break;
                                case DefineConstants.PrinterErrorCodes.SettingPanel:
                                    viewText = Properties.Resources.PrinterDStatus_6;
                                    break;
                                // These three codes and the four in the next group all resolve to
                                // PrinterDStatus_7. They sit in two case groups but behave the
                                // same.
                                case DefineConstants.PrinterErrorCodes.PaperSrcError:
                                case DefineConstants.PrinterErrorCodes.CutPaperSizeError:
                                case DefineConstants.PrinterErrorCodes.CutPaperEjectError:
                                    viewText = Properties.Resources.PrinterDStatus_7;
                                    break;
                                case DefineConstants.PrinterErrorCodes.PaperCutError:
                                case DefineConstants.PrinterErrorCodes.PaperLeverError:
                                case DefineConstants.PrinterErrorCodes.PaperRecognizedError:
                                case DefineConstants.PrinterErrorCodes.PaperFeedError:
                                    viewText = Properties.Resources.PrinterDStatus_7;
                                    break;
                                case DefineConstants.PrinterErrorCodes.MenteBoxLeftFull:
                                case DefineConstants.PrinterErrorCodes.MenteBoxRightFull:
                                    viewText = Properties.Resources.PrinterDStatus_8;
                                    break;
                                case DefineConstants.PrinterErrorCodes.InkCoverOpen:
                                    viewText = Properties.Resources.PrinterDStatus_2;
                                    break;
                                case DefineConstants.PrinterErrorCodes.InkCartridgeError:
                                    viewText = Properties.Resources.PrinterDStatus_4;
                                    break;
                                case DefineConstants.PrinterErrorCodes.MenteBoxLeftOut:
                                case DefineConstants.PrinterErrorCodes.MenteBoxRightOut:
                                    viewText = Properties.Resources.PrinterDStatus_10;
                                    break;
                                case DefineConstants.PrinterErrorCodes.MenteBoxOutOfCap:
                                    viewText = Properties.Resources.PrinterDStatus_9;
                                    break;
                                case DefineConstants.PrinterErrorCodes.InkCartridgeNotEnough:
                                    viewText = Properties.Resources.PrinterDStatus_11;
                                    break;
                                case DefineConstants.PrinterErrorCodes.CommandError:
                                case DefineConstants.PrinterErrorCodes.InkMarkSensorError:
                                case DefineConstants.PrinterErrorCodes.AutoAdjustError:
                                case DefineConstants.PrinterErrorCodes.PaperTakingUpError:
                                case DefineConstants.PrinterErrorCodes.PaperRemoveWaitError:
                                    viewText = Properties.Resources.PrinterDStatus_1;
                                    break;
                                case DefineConstants.PrinterErrorCodes.TakingUpDeviceError:
                                    viewText = Properties.Resources.PrinterDStatus_12;
                                    break;
                                case DefineConstants.PrinterErrorCodes.MenteBoxCoverOpen:
                                    viewText = Properties.Resources.PrinterDStatus_2;
                                    break;
                                case DefineConstants.PrinterErrorCodes.StrageDeviceError:
                                    viewText = Properties.Resources.PrinterDStatus_13;
                                    break;
                                case DefineConstants.PrinterErrorCodes.OutOfMemoryError:
                                    viewText = Properties.Resources.PrinterDStatus_14;
                                    break;
                                // OtherIFisSelected and Copying arrive under Error status but show
                                // no text. The icon converter gives them the same icon as
                                // SettingPanel.
                                case DefineConstants.PrinterErrorCodes.OtherIFisSelected:
                                    viewText = string.Empty;
                                    break;
                                case DefineConstants.PrinterErrorCodes.Copying:
                                    viewText = string.Empty;
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case DefineConstants.PrinterStatusCodes.NoSelectedPrinter:
                            viewText = string.Empty;
                            break;

                        // Any status other than GetErr, Error or NoSelectedPrinter lands here, and
                        // the text is assembled one block per warning group, each line ended by
                        // AppendLine. With no warnings, or only warnings matched by none of the
                        // tests below, the result is an empty string.
                        default:
                            // The capacity of 100 is only a starting size, and the builder grows
                            // as needed.
                            StringBuilder formatText = new StringBuilder(100);
                            // Warnings are parsed up front so that membership can be tested with
                            // Contains. One warning that fails to parse sends control to the catch
                            // and discards everything built so far.
                            List<DefineConstants.PrinterWarnningCodes> warns = new List<DefineConstants.PrinterWarnningCodes>();
                            foreach (var e in eventArgs.WarnningCode)
                            {
                                warns.Add((DefineConstants.PrinterWarnningCodes)Enum.Parse(typeof(DefineConstants.PrinterWarnningCodes), e.ToString(CultureInfo.InvariantCulture)));
                            }
                            // The factory result is used only to name inks and maintenance boxes.
                            // It is fetched even when neither group is present. When it is null,
                            // the group headers are still written but the bracketed name lines are
                            // left out.
                            var printer = PrinterModelInformationFactory.CreatePrinterModelInformation(eventArgs.ModelName);
                            // The ink header is written once if any of the five ink-low codes is
                            // present, however many there are.
                            if (warns.Any(e => e == DefineConstants.PrinterWarnningCodes.InkLow1 || e == DefineConstants.PrinterWarnningCodes.InkLow2 || e == DefineConstants.PrinterWarnningCodes.InkLow3
                                                                                        || e == DefineConstants.PrinterWarnningCodes.InkLow4 || e == DefineConstants.PrinterWarnningCodes.InkLow5))
                            {// インク系印刷ヘッドの場合
                                formatText.AppendLine(Properties.Resources.PrinterWarnning_0);
                                string inkName;
                                if (printer != null)
                                {
                                    formatText.Append("[");
                                    bool isAdd = false;
                                    // InkLowN is looked up under key N in the model's ink name
                                    // table, and a code whose key is missing is skipped. For
                                    // example, InkLow1 and InkLow3 with names A and C append A/C/
                                    // after the opening bracket.
                                    if (warns.Contains(DefineConstants.PrinterWarnningCodes.InkLow1) && printer.InkNamesDictionary.TryGetValue(1, out inkName))
                                    {
                                        formatText.Append(inkName + "/");
                                        isAdd = true;
                                    }
                                    if (warns.Contains(DefineConstants.PrinterWarnningCodes.InkLow2) && printer.InkNamesDictionary.TryGetValue(2, out inkName))
                                    {
                                        formatText.Append(inkName + "/");
                                        isAdd = true;
                                    }
                                    if (warns.Contains(DefineConstants.PrinterWarnningCodes.InkLow3) && printer.InkNamesDictionary.TryGetValue(3, out inkName))
                                    {
                                        formatText.Append(inkName + "/");
                                        isAdd = true;
                                    }
                                    if (warns.Contains(DefineConstants.PrinterWarnningCodes.InkLow4) && printer.InkNamesDictionary.TryGetValue(4, out inkName))
                                    {
                                        formatText.Append(inkName + "/");
                                        isAdd = true;
                                    }
                                    if (warns.Contains(DefineConstants.PrinterWarnningCodes.InkLow5) && printer.InkNamesDictionary.TryGetValue(5, out inkName))
                                    {
                                        formatText.Append(inkName + "/");
                                        isAdd = true;
                                    }
                                    // Drops the trailing slash left by the last name, so the
                                    // example becomes [A/C]. If no name matched, nothing is
                                    // removed and the line reads [].
                                    if (isAdd)
                                    {
                                        formatText.Remove(formatText.Length - 1, 1);
                                    }
                                    formatText.AppendLine("]");
                                }
                            }
                            // Paper near end adds a single line with no name list.
                            if (warns.Contains(DefineConstants.PrinterWarnningCodes.PaperNearEnd))
                            {
                                formatText.AppendLine(Properties.Resources.PrinterWarnning_1);
                            }
                            // Maintenance boxes follow the ink pattern: left maps to key 1 and
                            // right to key 2 in the model's box name table, joined with a slash
                            // and bracketed on their own line.
                            if (warns.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxLeftNearFull) || warns.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxRightNearFull))
                            {
                                formatText.AppendLine(Properties.Resources.PrinterWarnning_2);
                                string mBoxName;
                                if (printer != null)
                                {
                                    formatText.Append("[");
                                    bool isAdd = false;
                                    if (warns.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxLeftNearFull) && printer.MenteBoxNamesDictionary.TryGetValue(1, out mBoxName))
                                    {
                                        formatText.Append(mBoxName + "/");
                                        isAdd = true;
                                    }
                                    if (warns.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxRightNearFull) && printer.MenteBoxNamesDictionary.TryGetValue(2, out mBoxName))
                                    {
                                        formatText.Append(mBoxName + "/");
                                        isAdd = true;
                                    }
                                    if (isAdd)
                                    {
                                        formatText.Remove(formatText.Length - 1, 1);
                                    }
                                    formatText.AppendLine("]");
                                }
                            }
                            // Maintenance request (PrinterWarnning_4) is appended before cutter
                            // maintenance (PrinterWarnning_3). The output order follows this code,
                            // not the resource numbering.
                            if (warns.Contains(DefineConstants.PrinterWarnningCodes.MentenanceRequest))
                            {
                                formatText.AppendLine(Properties.Resources.PrinterWarnning_4);
                            }
                            if (warns.Contains(DefineConstants.PrinterWarnningCodes.CuterMentenanceWarnning))
                            {
                                formatText.AppendLine(Properties.Resources.PrinterWarnning_3);
                            }
                            viewText = formatText.ToString();
                            break;
                    }

                    // Runs after the switch and overrides its result. Unless status is GetErr or
                    // NoSelectedPrinter, text survives only when every bit of PrintReady is set in
                    // deviceInfo. For example, Error with PaperJam while deviceInfo lacks
                    // PrintReady yields an empty string, not PrinterDStatus_3.
                    if (statusCode != DefineConstants.PrinterStatusCodes.GetErr && statusCode != DefineConstants.PrinterStatusCodes.NoSelectedPrinter && (deviceInfo & DefineConstants.PrinterDeviceInfo2.PrintReady) != DefineConstants.PrinterDeviceInfo2.PrintReady)
                    {
                        viewText = string.Empty;
                    }
                }
                catch (ArgumentException)
                {
                    // A parse failure throws before the print-ready check is reached, so
                    // UnknownText is shown whatever the device info says.
                    viewText = Properties.Resources.UnknownText;
                }
                catch (OverflowException)
                {
                    viewText = Properties.Resources.UnknownText;
                }
            }
            return viewText;
        }

        /// <summary>
        /// 逆変換メソッド (未実装)
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// プリンターステータスを対応するアイコンパスに変換
    /// </summary>
    internal class PrinterStatusIconPathConverter : IValueConverter
    {
        /// <summary>
        /// プリンターステータスを対応するアイコンパスに変換
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Holds a component resource path for the chosen icon and stays empty when no icon
            // should be shown.
            String viewText = string.Empty;
            UpdatePrinterStatusEventArgs eventArgs = value as UpdatePrinterStatusEventArgs;
            if (eventArgs != null)
            {
                try
                {
                    // The enum parsing matches the detail converter, with the same behaviour for
                    // undefined and out-of-range values.
                    var deviceInfo = (DefineConstants.PrinterDeviceInfo2)Enum.Parse(typeof(DefineConstants.PrinterDeviceInfo2), eventArgs.DeviceInfo.ToString(CultureInfo.InvariantCulture));
                    var statusCode = (DefineConstants.PrinterStatusCodes)Enum.Parse(typeof(DefineConstants.PrinterStatusCodes), eventArgs.Status.ToString(CultureInfo.InvariantCulture));
                    var errCode = (DefineConstants.PrinterErrorCodes)Enum.Parse(typeof(DefineConstants.PrinterErrorCodes), eventArgs.ErrCode.ToString(CultureInfo.InvariantCulture));

                    // Three icon paths are used. One covers GetErr, most Error codes and parse
                    // failures. One covers SettingPanel, OtherIFisSelected and Copying. One covers
                    // any warning.
                    switch (statusCode)
                    {
                        case DefineConstants.PrinterStatusCodes.GetErr:
                            viewText = @"/LFPHDDUtility;component/res/STA_040_30.png";
                            break;

                        case DefineConstants.PrinterStatusCodes.Error:
                            if (errCode == DefineConstants.PrinterErrorCodes.SettingPanel || errCode == DefineConstants.PrinterErrorCodes.OtherIFisSelected || errCode == DefineConstants.PrinterErrorCodes.Copying)
                            {
                                viewText = @"/LFPHDDUtility;component/res/STA_020_30.png";
                            }
                            else
                            {
                                viewText = @"/LFPHDDUtility;component/res/STA_040_30.png";
                            }
                            break;

                        case DefineConstants.PrinterStatusCodes.NoSelectedPrinter:
                            viewText = string.Empty;
                            break;

                        default:
                            // Tests only the raw warning count and never parses the codes. Any
                            // warning, including those the detail converter writes no text for,
                            // therefore gets the warning icon, and no warnings means no icon.
                            if (eventArgs.WarnningCode.Count > 0)
                            {
                                viewText = @"/LFPHDDUtility;component/res/STA_030_30.png";
                            }
                            else
                            {
                                viewText = string.Empty;
                            }
                            break;
                    }
                    // This print-ready gate uses the same conditions as the detail converter's, so
                    // the icon is cleared whenever the detail text is cleared by that gate.
                    if (statusCode != DefineConstants.PrinterStatusCodes.GetErr && statusCode != DefineConstants.PrinterStatusCodes.NoSelectedPrinter && (deviceInfo & DefineConstants.PrinterDeviceInfo2.PrintReady) != DefineConstants.PrinterDeviceInfo2.PrintReady)
                    {
                        viewText = string.Empty;
                    }
                }
                catch (ArgumentException)
                {
                    // A parse failure shows the same icon as GetErr rather than no icon, and it
                    // bypasses the print-ready gate.
                    viewText = @"/LFPHDDUtility;component/res/STA_040_30.png";
                }
                catch (OverflowException)
                {
                    viewText = @"/LFPHDDUtility;component/res/STA_040_30.png";
                }
            }

            // An empty path becomes DependencyProperty.UnsetValue, so WPF uses the binding's
            // FallbackValue or the target property's default instead of an empty image source. A
            // bound value of another type also ends here as UnsetValue.
            return string.IsNullOrEmpty(viewText) ? DependencyProperty.UnsetValue : (object)viewText;
        }

        /// <summary>
        /// 逆変換メソッド (未実装)
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// プリンターステータスを対応するモデル名に変換
    /// </summary>
    internal class PrinterModelNameConverter : IValueConverter
    {
        /// <summary>
        /// プリンターステータスを対応するモデル名に変換
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the model name as held in the event args, with no parsing, so bad status
            // codes cannot affect it. A bound value of another type gives an empty string.
            String viewText = string.Empty;
            UpdatePrinterStatusEventArgs eventArgs = value as UpdatePrinterStatusEventArgs;
            if (eventArgs != null)
            {
                viewText = eventArgs.ModelName;
            }
            return viewText;
        }

        /// <summary>
        /// 逆変換メソッド (未実装)
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// プリンターステータスを対応するシリアル番号に変換
    /// </summary>
    internal class PrinterSerialNumberConverter : IValueConverter
    {
        /// <summary>
        /// プリンターステータスを対応するシリアル番号に変換
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Passes the serial number through unchanged. A bound value of another type yields an
            // empty string.
            String viewText = string.Empty;
            UpdatePrinterStatusEventArgs eventArgs = value as UpdatePrinterStatusEventArgs;
            if (eventArgs != null)
            {
                viewText = eventArgs.Serial;
            }

            return viewText;
        }

        /// <summary>
        /// 逆変換メソッド (未実装)
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// プリンターステータスを対応するファームウェアバージョンに変換
    /// </summary>
    internal class PrinterFirmwereVersionConverter : IValueConverter
    {
        /// <summary>
        /// プリンターステータスを対応するファームウェアバージョンに変換
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Passes the firmware version string through unchanged. A bound value of another type
            // yields an empty string.
            String viewText = string.Empty;
            UpdatePrinterStatusEventArgs eventArgs = value as UpdatePrinterStatusEventArgs;
            if (eventArgs != null)
            {
                viewText = eventArgs.FwVersion;
            }
            return viewText;
        }

        /// <summary>
        /// 逆変換メソッド (未実装)
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <param name="targetType">変換後の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns>変換後の値</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
