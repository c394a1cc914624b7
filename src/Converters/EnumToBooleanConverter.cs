/*
 * Maps a bound value to true when it equals the converter parameter, the usual way to bind one
 * radio button per enum member.
 */
using System;
using System.Windows.Data;

namespace Autodesk.DataManagement.Addin.UI.Converters
{
    public class EnumToBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value throws here and is caught, which yields false.
                return value.Equals(parameter);
            }
            catch (Exception)
            {                
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a true check writes the parameter back. False returns Binding.DoNothing, so
            // clearing a button leaves the source unchanged.
            return value.Equals(true) ? parameter : Binding.DoNothing;
        } 

        #endregion
    }
}
