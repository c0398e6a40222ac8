/*
 * Turns an UpdatePrinterStatusEventArgs bound from the UI into a localized status string. Convert
 * parses the event's device info, status and error code into enums via their invariant text. It
 * picks a resource string by status, using the error code only for the Error status. It then
 * overrides that choice with PrinterStatus_SP when the device info lacks the HDD option flag,
 * except for the GetErr and NoSelectedPrinter statuses. Any other input type or parse failure
 * yields UnknownText, and ConvertBack throws, so the converter only serves one-way bindings.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;
using WelneZo.HDDUtility.Properties;

namespace WelneZo.HDDUtility
{
	/// <summary>
	/// This class converts a printer status code to string according to our rule/spec.
	/// </summary>
	internal class PrinterStatusConverter : IValueConverter
	{
        #region IValueConverter members
        /// <summary>
        /// Convert a printer status to string
        /// </summary>
        /// <param name="value">convert from</param>
        /// <param name="targetType">convert to</param>
        /// <param name="parameter">other data related to conversion</param>
        /// <param name="culture">culture info</param>
        /// <returns>succeeded in converting...string expression of printer status
        /// failed...Unknown</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Stays the result for null input, any non-event-args value, and a parsed status that
            // matches no case below.
            string result = WelneZo.HDDUtility.Properties.Resources.UnknownText;
            
            // The as cast yields null instead of throwing for a null value or a different type,
            // which skips all conversion.
            UpdatePrinterStatusEventArgs eventArgs = value as UpdatePrinterStatusEventArgs;  // Convert kind from Object to eventArgs
            if (eventArgs != null)
            {
                try
                {
					// Enum.Parse accepts numeric text even when the number is not a defined
					// member, so an undefined status reaches the switch, matches no case and keeps
					// UnknownText. A number outside an enum's underlying range throws
					// OverflowException, and invalid text throws ArgumentException; both are
					// caught below.
					var deviceInfo2 = (DefineConstants.PrinterDeviceInfo2)Enum.Parse(typeof(DefineConstants.PrinterDeviceInfo2), eventArgs.DeviceInfo.ToString(CultureInfo.InvariantCulture));
                    var printerStatus = (DefineConstants.PrinterStatusCodes)Enum.Parse(typeof(DefineConstants.PrinterStatusCodes), eventArgs.Status.ToString(CultureInfo.InvariantCulture));
                    var errCode = (DefineConstants.PrinterErrorCodes)Enum.Parse(typeof(DefineConstants.PrinterErrorCodes), eventArgs.ErrCode.ToString(CultureInfo.InvariantCulture));
					
                    // Several statuses share a string: Busy, Wait, DisabledPrinting, DryingInk and
                    // Cleaning all map to PrinterStatus_2, and the paper or printer initializing
                    // and black ink change statuses all map to PrinterStatus_1.
                    switch (printerStatus)  // Check printer status
                    {
                        case DefineConstants.PrinterStatusCodes.NoSelectedPrinter:
                            result = Properties.Resources.PrinterStatus_NoSelected;
                            break;
                        case DefineConstants.PrinterStatusCodes.GetErr:
                            result = Properties.Resources.PrinterStatus_0;
                            break;
                        case DefineConstants.PrinterStatusCodes.Error:
                            // Error is split: OtherIFisSelected and Copying are shown like the
                            // busy states with PrinterStatus_2, and every other error code is
                            // shown like GetErr with PrinterStatus_0.
                            if (errCode == DefineConstants.PrinterErrorCodes.OtherIFisSelected || errCode == DefineConstants.PrinterErrorCodes.Copying)
                            {
                                result = Properties.Resources.PrinterStatus_2;
                            }
                            else
                            {
                                result = Properties.Resources.PrinterStatus_0;
                            }
                            break;
                        case DefineConstants.PrinterStatusCodes.Busy:
                            result = Properties.Resources.PrinterStatus_2;
                            break;
                        case DefineConstants.PrinterStatusCodes.Wait:
                            result = Properties.Resources.PrinterStatus_2;
                            break;
                        case DefineConstants.PrinterStatusCodes.Idle:
                            result = Properties.Resources.PrinterStatus_3;
                            break;
                        case DefineConstants.PrinterStatusCodes.DisabledPrinting:
                            result = Properties.Resources.PrinterStatus_2;
                            break;
                        case DefineConstants.PrinterStatusCodes.DryingInk:
                            result = Properties.Resources.PrinterStatus_2;
                            break;
                        case DefineConstants.PrinterStatusCodes.Cleaning:
                            result = Properties.Resources.PrinterStatus_2;
                            break;
                        case DefineConstants.PrinterStatusCodes.WaitingPaperInitializing:
                            result = Properties.Resources.PrinterStatus_1;
                            break;
                        case DefineConstants.PrinterStatusCodes.PaperInitializing:
                            result = Properties.Resources.PrinterStatus_1;
                            break;
                        case DefineConstants.PrinterStatusCodes.ChangingBlackInk:
                            result = Properties.Resources.PrinterStatus_1;
                            break;
                        case DefineConstants.PrinterStatusCodes.PrinterInitializing:
                            result = Properties.Resources.PrinterStatus_1;
                            break;
                        case DefineConstants.PrinterStatusCodes.NWStandby:
                            result = Properties.Resources.PrinterStatus_4;
                            break;
                    }
                    // Runs after the switch, so it overrides any text chosen above, including
                    // UnknownText for an undefined status. The mask test is true when not every
                    // bit of HDDOptionFlag is set. For example, Idle first gives PrinterStatus_3,
                    // but if deviceInfo2 lacks the flag the result becomes PrinterStatus_SP.
                    if(printerStatus != DefineConstants.PrinterStatusCodes.GetErr &&
                        printerStatus != DefineConstants.PrinterStatusCodes.NoSelectedPrinter &&
                        ((deviceInfo2 & DefineConstants.PrinterDeviceInfo2.HDDOptionFlag) != DefineConstants.PrinterDeviceInfo2.HDDOptionFlag))
                    {
                        result = Properties.Resources.PrinterStatus_SP;
                    }
                }
                catch (ArgumentException ex)
                {
                    // Only the three Enum.Parse calls throw here, and they run before any result
                    // is chosen, so the output falls back to UnknownText.
                    Debug.WriteLine(ex.StackTrace);
                    result = Properties.Resources.UnknownText;
                }
                catch (OverflowException ex)
                {
                    // Raised when a parsed number exceeds the enum's underlying type range; the
                    // handling is the same as for ArgumentException.
                    Debug.WriteLine(ex.StackTrace);
                    result = Properties.Resources.UnknownText;
                }
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Status text cannot be mapped back to an event, so a two-way binding through this
            // converter throws when the target changes.
            throw new NotSupportedException();
        }
        #endregion
    }
}
