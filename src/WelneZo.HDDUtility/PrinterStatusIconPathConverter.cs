/*
 * Chooses a status icon path for an UpdatePrinterStatusEventArgs, using the same parsing, status
 * switch and HDD flag gate as the detail text converter. A failed status read, a parse failure and
 * most error codes share one image. SettingPanel, OtherIFisSelected and Copying use a second
 * image, and any warning uses a third. When no icon applies, the converter returns
 * DependencyProperty.UnsetValue, so the binding falls back instead of receiving an empty path.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using WelneZo.HDDUtility.Properties;

namespace WelneZo.HDDUtility
{
    class PrinterStatusIconPathConverter : IValueConverter
    {


        public object Convert(object value, Type targetType,
                    object parameter, CultureInfo culture)
        {

            var result = string.Empty;

            var item = value as UpdatePrinterStatusEventArgs;

            if (item != null)
            {
                try
                {

                    var deviceInfo2 = (DefineConstants.PrinterDeviceInfo2)Enum.Parse(typeof(DefineConstants.PrinterDeviceInfo2), item.DeviceInfo.ToString(CultureInfo.InvariantCulture));

                    var status = (DefineConstants.PrinterStatusCodes)Enum.Parse(typeof(DefineConstants.PrinterStatusCodes), item.Status.ToString(CultureInfo.InvariantCulture));

                    // All three codes are parsed first, so a bad errCode gives the failure icon
                    // even when the status is not Error.
                    var errCode = (DefineConstants.PrinterErrorCodes)Enum.Parse(typeof(DefineConstants.PrinterErrorCodes), item.ErrCode.ToString(CultureInfo.InvariantCulture));





                    switch (status)
                    {
                        case DefineConstants.PrinterStatusCodes.NoSelectedPrinter:
                            {
                                result = string.Empty;
                                break;
                            }
                        case DefineConstants.PrinterStatusCodes.GetErr:
                            {
                                result = "/LFPHDDUtility;component/res/STA_040_30.png";
                                break;
                            }
                        case DefineConstants.PrinterStatusCodes.Error:
                            {
                                // Only these three error codes get the alternate image. Every
                                // other error code, including ones without detail text, gets the
                                // same image as GetErr.
                                if (errCode == DefineConstants.PrinterErrorCodes.SettingPanel
                                    || errCode == DefineConstants.PrinterErrorCodes.OtherIFisSelected
                                    || errCode == DefineConstants.PrinterErrorCodes.Copying)
                                {
                                    result = "/LFPHDDUtility;component/res/STA_020_30.png";
                                }
                                else
                                {
                                    result = "/LFPHDDUtility;component/res/STA_040_30.png";
                                }
                                break;
                            }
                        default:
                            {
                                //警告
                                if (item.WarnningCode.Count > 0)
                                {
                                    result = "/LFPHDDUtility;component/res/STA_030_30.png";
                                }
                                else 
                                {
                                    result = string.Empty;
                                }
                                break;
                            }
                    }

                    // As in the detail converter, the icon is removed unless the HDDOptionFlag bit
                    // is set, except for GetErr and NoSelectedPrinter.
                    if (status != DefineConstants.PrinterStatusCodes.GetErr
                        && status != DefineConstants.PrinterStatusCodes.NoSelectedPrinter
                        && (deviceInfo2 & DefineConstants.PrinterDeviceInfo2.HDDOptionFlag) != DefineConstants.PrinterDeviceInfo2.HDDOptionFlag)
                    {
                        result = string.Empty;
                    }

                }
                catch (ArgumentException)
                {
                    // A parse failure shows the same image as a failed status read.
                    result = "/LFPHDDUtility;component/res/STA_040_30.png";
                }
                catch (OverflowException)
                {
                    result = "/LFPHDDUtility;component/res/STA_040_30.png";
                }
            }

            object bindingResult;
            // An empty result becomes DependencyProperty.UnsetValue, so the binding uses its
            // fallback or default value instead of loading an empty path.
            if (string.IsNullOrEmpty(result))
            {
                bindingResult = DependencyProperty.UnsetValue;
            }
            else
            {
                bindingResult = result;
            }
            return bindingResult;
        }

        public object ConvertBack(object value, Type targetType,
                    object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
