/*
 * WPF value converter that returns one of two configurable objects for a bool source; it suits
 * one-way bindings only, since converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// Converts true/false to the specified values.
    /// </summary>
    public class BooleanToValue : IValueConverter
    {
        private object trueResult;
        private object falseResult;

        public object TrueResult { get { return this.trueResult; } set { this.trueResult = value; } }
        public object FalseResult { get { return this.falseResult; } set { this.falseResult = value; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing to bool throws for null or any non-bool value, so the bound source must be
            // a bool.
            if ((bool)value)
                return this.TrueResult;

            return this.FalseResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
