/*
 * A one-way binding converter that shows the ModelName of an UpdatePrinterStatusEventArgs.
 * Anything else, null included, comes out as an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using WelneZo.HDDUtility.Properties;

namespace WelneZo.HDDUtility
{
    class PrinterModelNameConverter : IValueConverter
    {

        public object Convert(object value, Type targetType,
                    object parameter, CultureInfo culture)
        {
            var result = string.Empty;

            // Using as instead of a direct cast means a source of another type gives null here,
            // and the empty default is returned.
            var item = value as UpdatePrinterStatusEventArgs;

            if (item != null)
            {
                result = item.ModelName;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType,
                    object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
