/*
 * Converts a bound value to Visibility by parsing its text as a Boolean: true shows the element,
 * and false collapses it out of layout.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Autodesk.DataManagement.Addin.UI.Converters
{
    public class BooleanToCollapsedVisibility : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility result = Visibility.Visible;

            try
            {
                // Null, or any text other than true or false in any letter case, throws inside the
                // try and is swallowed, which leaves the element Visible.
                if (Boolean.Parse(value.ToString()))
                {
                    result = Visibility.Visible;
                }
                else
                {
                    result = Visibility.Collapsed;
                }
            }
            catch (Exception)
            {                
            }

            return result;
        }

        /// <summary>
        /// Returns the value unchanged, so a two-way binding writes the Visibility back rather than
        /// a Boolean.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        } 

        #endregion
    }
}
