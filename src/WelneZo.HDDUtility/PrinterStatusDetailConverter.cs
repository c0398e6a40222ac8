/*
 * Builds the detail text shown for one printer status snapshot. It parses the snapshot's device
 * info, status and error code into enums and picks text by status. For an error it maps the error
 * code to a shared resource string. Any other status builds a multi-line warning summary, with ink
 * and maintenance box names in brackets when the model's information is available. A final check
 * blanks the text for printers without the HDD option flag, and parse failures turn the text into
 * UnknownText.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;
using WelneZo.HDDUtility.Properties;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// A binding converter from an UpdatePrinterStatusEventArgs to a display string. It is one-way
    /// only and keeps no state between calls.
    /// </summary>
    class PrinterStatusDetailConverter : IValueConverter
    {
        /// <summary>
        /// Returns a string in every case: empty for null or foreign input, for no-text codes and
        /// for printers that fail the HDD flag check; UnknownText on a parse failure; otherwise a
        /// resource message or the warning summary.
        /// </summary>
        public object Convert(object value, Type targetType,
                    object parameter, CultureInfo culture)
        {
            // The empty default is what a null or foreign value gets, and what every error code
            // without its own text leaves in place.
            var result = string.Empty;

            var item = value as UpdatePrinterStatusEventArgs;

            if (item != null)
            {
                // The try wraps every parse and the whole switch, so one bad code anywhere aborts
                // the conversion to UnknownText instead of leaving partial text.
                try
                {

                    // Enum.Parse accepts the invariant-culture text of the raw number. A number
                    // inside the underlying range that matches no named member still parses
                    // without error, while one outside the range throws OverflowException, which
                    // is caught below.
                    var deviceInfo2 = (DefineConstants.PrinterDeviceInfo2)Enum.Parse(typeof(DefineConstants.PrinterDeviceInfo2), item.DeviceInfo.ToString(CultureInfo.InvariantCulture));

                    // All three codes are parsed before the switch. An unparsable errCode
                    // therefore yields UnknownText even when the status is not Error and the error
                    // code would never be looked at.
                    var status = (DefineConstants.PrinterStatusCodes)Enum.Parse(typeof(DefineConstants.PrinterStatusCodes), item.Status.ToString(CultureInfo.InvariantCulture));

                    var errCode = (DefineConstants.PrinterErrorCodes)Enum.Parse(typeof(DefineConstants.PrinterErrorCodes), item.ErrCode.ToString(CultureInfo.InvariantCulture));





                    // Only NoSelectedPrinter, GetErr and Error have their own branches. Every
                    // other status goes to the warning branch in default, including a number that
                    // parsed but matches no named member.
                    switch (status)
                    {
                        // With no printer selected the text stays empty. The HDD flag check after
                        // the switch also exempts this status.
                        case DefineConstants.PrinterStatusCodes.NoSelectedPrinter:
                            {
                                result = string.Empty;
                                break;
                            }
                        // A failed status read shows PrinterDStatus_0. The HDD flag check below
                        // skips this status, so the text shows whether or not the flag is set.
                        case DefineConstants.PrinterStatusCodes.GetErr:
                            {
                                result = Resources.PrinterDStatus_0;
                                break;
                            }
                        // In the Error status only the error code picks the text. Warning codes
                        // are ignored here.
                        case DefineConstants.PrinterStatusCodes.Error:
                            {
                                switch (errCode)
                                {
                                    // This group, which includes every Reserved member, only
                                    // breaks and assigns nothing, so the result stays the empty
                                    // string set at the start. An errCode number that parsed but
                                    // matches no case ends the same way.
                                    case DefineConstants.PrinterErrorCodes.None:
                                    case DefineConstants.PrinterErrorCodes.Reserved0:
                                    case DefineConstants.PrinterErrorCodes.Reserved1:
                                    case DefineConstants.PrinterErrorCodes.VentilationFanAvtive:
                                    case DefineConstants.PrinterErrorCodes.VentilationFanStop:
                                    case DefineConstants.PrinterErrorCodes.UnknownDevice:
                                    case DefineConstants.PrinterErrorCodes.UnknownModel:
                                    case DefineConstants.PrinterErrorCodes.BlackInkPickerStop:
                                    case DefineConstants.PrinterErrorCodes.Reserved2:
                                    case DefineConstants.PrinterErrorCodes.NotConnected2:
                                    case DefineConstants.PrinterErrorCodes.PaperWidthError:
                                    case DefineConstants.PrinterErrorCodes.Reserved3:
                                    case DefineConstants.PrinterErrorCodes.RemoteControl:
                                    case DefineConstants.PrinterErrorCodes.KeepOutTemp:
                                    case DefineConstants.PrinterErrorCodes.Reserved4:
                                    case DefineConstants.PrinterErrorCodes.AlocationError:
                                    case DefineConstants.PrinterErrorCodes.StrageInitializeError:
                                    case DefineConstants.PrinterErrorCodes.StrageInitializeError2:
                                    case DefineConstants.PrinterErrorCodes.Reserved5:
                                    case DefineConstants.PrinterErrorCodes.DataDiscoveryError:
                                    case DefineConstants.PrinterErrorCodes.Reserved6:
                                    case DefineConstants.PrinterErrorCodes.OutOfService:
                                    case DefineConstants.PrinterErrorCodes.Reserved7:
                                    case DefineConstants.PrinterErrorCodes.Reserved8:
                                    case DefineConstants.PrinterErrorCodes.RollingError5:
                                    case DefineConstants.PrinterErrorCodes.Reserved9:
                                    case DefineConstants.PrinterErrorCodes.Reserved10:
                                    case DefineConstants.PrinterErrorCodes.Reserved11:
                                    case DefineConstants.PrinterErrorCodes.RollingError6:
                                    case DefineConstants.PrinterErrorCodes.RollingError7:
                                    case DefineConstants.PrinterErrorCodes.Reserved12:
                                    case DefineConstants.PrinterErrorCodes.SyustemDoesntSupportType:
                                    case DefineConstants.PrinterErrorCodes.Reserved13:
                                    case DefineConstants.PrinterErrorCodes.Reserved14:
                                    case DefineConstants.PrinterErrorCodes.Reserved15:
                                    case DefineConstants.PrinterErrorCodes.DataPreparationError:
                                        {
                                            break;
                                        }
                                    // An error code of GetErr reuses PrinterDStatus_0, the same
                                    // text as the status-level GetErr case.
                                    case DefineConstants.PrinterErrorCodes.GetErr:
                                        {
                                            result = Resources.PrinterDStatus_0;
                                            break;
                                        }
                                    // PrinterDStatus_1 is shared by Fatal, CommandError,
                                    // InkMarkSensorError and AutoAdjustError.
                                    case DefineConstants.PrinterErrorCodes.Fatal:
                                        {
                                            result = Resources.PrinterDStatus_1;
                                            break;
                                        }
                                    // OtherIFisSelected sets empty text explicitly, which gives
                                    // the same result as the group without text above.
                                    case DefineConstants.PrinterErrorCodes.OtherIFisSelected:
                                        {
                                            result = string.Empty;
                                            break;
                                        }
                                    // PrinterDStatus_2 is shared by FrontCoverOpen, InkCoverOpen
                                    // and MenteBoxCoverOpen.
                                    case DefineConstants.PrinterErrorCodes.FrontCoverOpen:
                                        {
                                            result = Resources.PrinterDStatus_2;
                                            break;
                                        }
                                    // PrinterDStatus_3 is shared by PaperJam and
                                    // PaperRemoveWaitError.
                                    case DefineConstants.PrinterErrorCodes.PaperJam:
                                        {
                                            result = Resources.PrinterDStatus_3;
                                            break;
                                        }
                                    // PrinterDStatus_4 is shared by InkErr, InkCartridgeError and
                                    // BlackInkMismatchError.
                                    case DefineConstants.PrinterErrorCodes.InkErr:
                                        {
                                            result = Resources.PrinterDStatus_4;
                                            break;
                                        }
                                    // PaperOut is the only code mapped to PrinterDStatus_5.
                                    case DefineConstants.PrinterErrorCodes.PaperOut:
                                        {
                                            result = Resources.PrinterDStatus_5;
                                            break;
                                        }
                                    // SettingPanel gets its own text, PrinterDStatus_6. The icon
                                    // converter puts it in the same icon group as
                                    // OtherIFisSelected and Copying.
                                    case DefineConstants.PrinterErrorCodes.SettingPanel:
                                        {
                                            result = Resources.PrinterDStatus_6;
                                            break;
                                        }
                                    // PrinterDStatus_7 is shared by eight codes: PaperSrcError,
                                    // CutPaperSizeError, CutPaperEjectError, PaperCutError,
                                    // PaperLeverError, PaperRecognizedError, PaperFeedError and
                                    // PaperTakingUpError.
                                    case DefineConstants.PrinterErrorCodes.PaperSrcError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.CutPaperSizeError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.CutPaperEjectError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    // The three MenteBox...Full error codes share
                                    // PrinterDStatus_8. The matching near-full warnings are
                                    // handled separately in the default branch.
                                    case DefineConstants.PrinterErrorCodes.MenteBoxLeftFull:
                                        {
                                            result = Resources.PrinterDStatus_8;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.MenteBoxRightFull:
                                        {
                                            result = Resources.PrinterDStatus_8;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.MenteBoxCenterFull:
                                        {
                                            result = Resources.PrinterDStatus_8;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.PaperCutError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.PaperLeverError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.PaperRecognizedError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.PaperFeedError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    // The second use of PrinterDStatus_2 for a cover being open.
                                    case DefineConstants.PrinterErrorCodes.InkCoverOpen:
                                        {
                                            result = Resources.PrinterDStatus_2;
                                            break;
                                        }
                                    // InkCartridgeError and BlackInkMismatchError reuse the InkErr
                                    // text, PrinterDStatus_4.
                                    case DefineConstants.PrinterErrorCodes.InkCartridgeError:
                                        {
                                            result = Resources.PrinterDStatus_4;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.BlackInkMismatchError:
                                        {
                                            result = Resources.PrinterDStatus_4;
                                            break;
                                        }
                                    // The three MenteBox...Out codes share PrinterDStatus_10.
                                    case DefineConstants.PrinterErrorCodes.MenteBoxLeftOut:
                                        {
                                            result = Resources.PrinterDStatus_10;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.MenteBoxRightOut:
                                        {
                                            result = Resources.PrinterDStatus_10;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.MenteBoxCenterOut:
                                        {
                                            result = Resources.PrinterDStatus_10;
                                            break;
                                        }
                                    // CommandError and the two sensor and adjustment errors after
                                    // it fall back to the same PrinterDStatus_1 text as Fatal.
                                    case DefineConstants.PrinterErrorCodes.CommandError:
                                        {
                                            result = Resources.PrinterDStatus_1;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.InkMarkSensorError:
                                        {
                                            result = Resources.PrinterDStatus_1;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.AutoAdjustError:
                                        {
                                            result = Resources.PrinterDStatus_1;
                                            break;
                                        }
                                    // Third use of PrinterDStatus_2, shared with the front and ink
                                    // cover cases.
                                    case DefineConstants.PrinterErrorCodes.MenteBoxCoverOpen:
                                        {
                                            result = Resources.PrinterDStatus_2;
                                            break;
                                        }
                                    // MenteBoxOutOfCap is the only code mapped to
                                    // PrinterDStatus_9.
                                    case DefineConstants.PrinterErrorCodes.MenteBoxOutOfCap:
                                        {
                                            result = Resources.PrinterDStatus_9;
                                            break;
                                        }
                                    // InkCartridgeNotEnough is the only code mapped to
                                    // PrinterDStatus_11.
                                    case DefineConstants.PrinterErrorCodes.InkCartridgeNotEnough:
                                        {
                                            result = Resources.PrinterDStatus_11;
                                            break;
                                        }
                                    // PaperTakingUpError is the last of the eight codes sharing
                                    // PrinterDStatus_7.
                                    case DefineConstants.PrinterErrorCodes.PaperTakingUpError:
                                        {
                                            result = Resources.PrinterDStatus_7;
                                            break;
                                        }
                                    // PaperRemoveWaitError reuses the PaperJam text,
                                    // PrinterDStatus_3.
                                    case DefineConstants.PrinterErrorCodes.PaperRemoveWaitError:
                                        {
                                            result = Resources.PrinterDStatus_3;
                                            break;
                                        }
                                    // MeasurementError, TakingUpDeviceError, OutOfMemoryError and
                                    // StrageDeviceError each get their own resource: 15, 12, 14
                                    // and 13 in that order.
                                    case DefineConstants.PrinterErrorCodes.MeasurementError:
                                        {
                                            result = Resources.PrinterDStatus_15;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.TakingUpDeviceError:
                                        {
                                            result = Resources.PrinterDStatus_12;
                                            break;
                                        }
                                    case DefineConstants.PrinterErrorCodes.OutOfMemoryError:
                                        {
                                            result = Resources.PrinterDStatus_14;
                                            break;
                                        }
                                    // Copying gives empty text, like OtherIFisSelected.
                                    case DefineConstants.PrinterErrorCodes.Copying:
                                        {
                                            result = string.Empty;
                                            break;
                                        }
                                    // StrageDeviceError is the last mapped code and uses
                                    // PrinterDStatus_13.
                                    case DefineConstants.PrinterErrorCodes.StrageDeviceError:

                                        {
                                            result = Resources.PrinterDStatus_13;
                                            break;
                                        }

                                }
                                // Ends the Error branch. The HDD flag check after the switch can
                                // still blank whatever was chosen.
                                break;
                            }
                        // Any status other than the three above is treated as a possible warning
                        // state. The text is built only from the warning codes, and the result is
                        // empty if none of the checked warnings is present.
                        default:
                            {
                                //警告
                                var warnInfo = new StringBuilder(100);

                                // Every raw warning is parsed, even those none of the checks below
                                // look for. A single unparsable entry therefore aborts the whole
                                // conversion to UnknownText. Duplicate entries are harmless
                                // because the checks only use Any and Contains.
                                var warningCodes = new List<DefineConstants.PrinterWarnningCodes>();
                                foreach (var info in item.WarnningCode)
                                {
                                    warningCodes.Add((DefineConstants.PrinterWarnningCodes)Enum.Parse(typeof(DefineConstants.PrinterWarnningCodes), info.ToString(CultureInfo.InvariantCulture)));
                                }

                                // The model information may be null, as the checks below allow.
                                // When it is null, only the header lines are written and the
                                // bracketed name lists are left out.
                                var printerInfo = PrinterModelInformationFactory.CreatePrinterModelInformation(item.ModelName);

                                //インク情報
                                if (warningCodes.Any(e => (e == DefineConstants.PrinterWarnningCodes.InkLow1
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow2
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow3
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow4
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow5
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow6
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow7
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow8
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow9
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow10
                                                            || e == DefineConstants.PrinterWarnningCodes.InkLow11)))
                                {
                                    // The ink header line is written once, however many ink
                                    // warnings are present.
                                    warnInfo.AppendLine(Resources.PrinterWarnning_0);

                                    if (printerInfo != null)
                                    {
                                        // The names are collected into a single bracketed line
                                        // such as "[X/Y]", with a slash after each name until the
                                        // last one is trimmed.
                                        warnInfo.Append("[");
                                        // This flag records whether any slash was written, so the
                                        // trim below removes a character only when one was added.
                                        var isAdded = false;
                                        string val;
                                        // InkLow1 to InkLow11 map to keys 1 to 11 in
                                        // InkNamesDictionary. A warning whose key has no name for
                                        // this model is skipped, so the bracket can list fewer
                                        // names than there are warnings.
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow1) && printerInfo.InkNamesDictionary.TryGetValue(1, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        // The checks run in key order 1 to 11, so names always
                                        // appear in that order, whatever the order of
                                        // WarnningCode.
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow2) && printerInfo.InkNamesDictionary.TryGetValue(2, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow3) && printerInfo.InkNamesDictionary.TryGetValue(3, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow4) && printerInfo.InkNamesDictionary.TryGetValue(4, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow5) && printerInfo.InkNamesDictionary.TryGetValue(5, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow6) && printerInfo.InkNamesDictionary.TryGetValue(6, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow7) && printerInfo.InkNamesDictionary.TryGetValue(7, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow8) && printerInfo.InkNamesDictionary.TryGetValue(8, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow9) && printerInfo.InkNamesDictionary.TryGetValue(9, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow10) && printerInfo.InkNamesDictionary.TryGetValue(10, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.InkLow11) && printerInfo.InkNamesDictionary.TryGetValue(11, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        // For example, if keys 2 and 5 map to X and Y, the builder
                                        // holds "[X/Y/" and trimming gives "[X/Y]". If no name was
                                        // found, nothing is trimmed and the line is "[]".
                                        if (isAdded)
                                        {
                                            // This removes only the last character, which is the
                                            // trailing slash written after the final name.
                                            warnInfo.Remove(warnInfo.Length - 1, 1);
                                        }
                                        // AppendLine ends the bracket line, so the next warning
                                        // starts on its own line.
                                        warnInfo.AppendLine("]");
                                    }
                                }

                                //用紙情報
                                if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.PaperNearEnd))
                                {
                                    // The paper warning is a single line with no name list.
                                    warnInfo.AppendLine(Resources.PrinterWarnning_1);
                                }

                                //メンテナンスボックス情報
                                if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxLeftNearFull) || warningCodes.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxRightNearFull) || warningCodes.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxCenterNearFull))
                                {
                                    // One header line covers any of the three near-full
                                    // maintenance box warnings.
                                    warnInfo.AppendLine(Resources.PrinterWarnning_2);

                                    if (printerInfo != null)
                                    {
                                        // The same bracket and trailing-slash pattern as the ink
                                        // list, using a separate isAdded and val in this block.
                                        warnInfo.Append("[");
                                        var isAdded = false;
                                        string val;
                                        // Left, Right and Center map to keys 1, 2 and 3 in
                                        // MenteBoxNamesDictionary. A missing key skips that box
                                        // without error.
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxLeftNearFull) && printerInfo.MenteBoxNamesDictionary.TryGetValue(1, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxRightNearFull) && printerInfo.MenteBoxNamesDictionary.TryGetValue(2, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.MenteBoxCenterNearFull) && printerInfo.MenteBoxNamesDictionary.TryGetValue(3, out val))
                                        {
                                            warnInfo.Append(val + "/");
                                            isAdded = true;
                                        }
                                        // For example, with Left and Center named L and C, "[L/C/"
                                        // is trimmed to "[L/C]".
                                        if (isAdded)
                                        {
                                            warnInfo.Remove(warnInfo.Length - 1, 1);
                                        }
                                        warnInfo.AppendLine("]");
                                    }
                                }

                                //メンテナンスボックスメンテナンス要求情報
                                if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.MentenanceRequest))
                                {
                                    // The maintenance request line, PrinterWarnning_4, is written
                                    // before the cutter line, PrinterWarnning_3. The output order
                                    // follows these checks, not the resource numbering.
                                    warnInfo.AppendLine(Resources.PrinterWarnning_4);
                                }

                                //カッターメンテナンス警告
                                if (warningCodes.Contains(DefineConstants.PrinterWarnningCodes.CuterMentenanceWarnning))
                                {
                                    warnInfo.AppendLine(Resources.PrinterWarnning_3);
                                }

                                // Every appended part ends with a line break, so a non-empty
                                // warning summary always ends in a newline. A status with none of
                                // the checked warnings gives an empty string.
                                result = warnInfo.ToString();
                                break;
                            }
                    }

                    // This check runs after the switch on purpose, so it overrides whatever text
                    // was chosen. Any status except GetErr and NoSelectedPrinter is blanked when
                    // the HDDOptionFlag bit is clear in deviceInfo2. For example, status Error
                    // with PaperJam first gives PrinterDStatus_3, then becomes empty if the bit is
                    // not set.
                    if (status != DefineConstants.PrinterStatusCodes.GetErr
                        && status != DefineConstants.PrinterStatusCodes.NoSelectedPrinter
                        && (deviceInfo2 & DefineConstants.PrinterDeviceInfo2.HDDOptionFlag) != DefineConstants.PrinterDeviceInfo2.HDDOptionFlag)
                    {
                        result = string.Empty;
                    }
                }
                catch (ArgumentException)
                {
                    // Enum.Parse throws ArgumentException for text that is neither a member name
                    // nor a number. Any such failure inside the try shows UnknownText, even if
                    // some text had already been chosen.
                    result = Resources.UnknownText;
                }
                catch (OverflowException)
                {
                    // A raw value outside an enum's underlying range also ends in UnknownText.
                    result = Resources.UnknownText;
                }
            }

            // Unlike the icon converter, this always returns a string and never
            // DependencyProperty.UnsetValue.
            return result;
        }

        public object ConvertBack(object value, Type targetType,
                    object parameter, CultureInfo culture)
        {
            // The converter is display-only, so converting back is rejected with
            // NotSupportedException.
            throw new NotSupportedException();
        }

    }
}
