/*
 * Converts between an enum-valued binding source and a boolean, which is true when the source
 * equals the enum member named by the converter parameter.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace WelneZo.HDDUtility
{
    internal class EnumBooleanConverter : IValueConverter
    {

        #region IValueConverter メンバ

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string parameterString = parameter as string;

            if (parameterString == null || value == null)
            {
                return DependencyProperty.UnsetValue;
            }

            bool isDefined = Enum.IsDefined(value.GetType(), value);
            if (!isDefined)
            {
                return DependencyProperty.UnsetValue;
            }

            // Enum.Parse throws if the parameter names no member. For example, with value
            // Color.Red and parameter "Red" the result is true; with "Blue" it is false.
            object parameterValue = Enum.Parse(value.GetType(), parameterString);

            return parameterValue.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return DependencyProperty.UnsetValue;
            }
            string parameterString = parameter as string;
            // Only true maps back, to the member named by the parameter; false returns UnsetValue
            // rather than a member.
            if (parameterString == null || value.Equals(false))
            {
                return DependencyProperty.UnsetValue;
            }
            return Enum.Parse(targetType, parameterString);
        }
        #endregion
    }
}
