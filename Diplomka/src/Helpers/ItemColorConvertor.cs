using Windows.UI;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace Diplomka.Helpers
{
    public class ItemColorConvertor : IValueConverter
    {
        Brush FalseValue = new SolidColorBrush(Colors.Gray);
        public Brush TrueValue = new SolidColorBrush(Colors.Green);
        public object Convert(object value, System.Type targetType, object parameter, string language)
        {
            // The value must be a boxed int; any other type throws. Status 4 is grey and every
            // other status is green.
            if ((int)value == 4) return FalseValue;
            return TrueValue;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, string language)
        {
            // Status 4 gives false; otherwise true only when the value equals the green brush
            // instance, the value the binding hands back.
            if (value is int && (int) value == 4)
            {
                return false;
            } 
           return value.Equals(TrueValue);
        }
    }
}
