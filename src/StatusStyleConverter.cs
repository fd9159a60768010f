/*
 * Turns a row's status text into a brush for a WPF binding: parameter "FGR" asks for the text
 * colour and "BGR" for the background. The status strings must match those TraverseTree writes,
 * leading and trailing spaces included. Any other text, such as an error row's, falls through to
 * the last return of its branch.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace TranslitRenamer.V2
{
    public class StatusStyleConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {           
            // An error row carries no status (null); it is compared as an empty string.
            if (value == null) value = string.Empty;
            // For the text colour, only " Переименован в " is set apart, in dark green; every
            // other status is black.
            if (parameter != null && parameter.ToString() == "FGR")
            {
                if (value.ToString() == " Не будет переименован ") return new SolidColorBrush(Colors.Black);
                if (value.ToString() == " Будет переименован в ") return new SolidColorBrush(Colors.Black);
                if (value.ToString() == " Переименован в ") return new SolidColorBrush(Colors.DarkGreen);
                if (value.ToString() == " Не переименован ") return new SolidColorBrush(Colors.Black);
                return new SolidColorBrush(Colors.Black);
            }
            // For the background, " Будет переименован в " gives yellow, " Не переименован " red
            // and " Не будет переименован " light pink. Text that matches none of them gets gray.
            if (parameter != null && parameter.ToString() == "BGR")
            {
                if (value.ToString() == " Не будет переименован ") return new SolidColorBrush(Colors.LightPink);
                if (value.ToString() == " Будет переименован в ") return new SolidColorBrush(Colors.Yellow);
                if (value.ToString() == " Переименован в ") return new SolidColorBrush(Colors.LightGreen);
                if (value.ToString() == " Не переименован ") return new SolidColorBrush(Colors.Red);
                return new SolidColorBrush(Colors.Gray);
            }
            // A parameter other than "FGR" or "BGR" yields null, so this converter supplies no
            // brush.
            return null;
        }
        /// <summary>
        /// One-way only: returning DependencyProperty.UnsetValue tells WPF that there is nothing to
        /// write back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
