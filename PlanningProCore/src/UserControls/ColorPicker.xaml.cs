#region Using Directives

using System;
using System.Globalization;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

#endregion

namespace PlanningProCore.UserControls
{
    // <summary>
    // A view-model that represents a named color.
    // </summary>
    public class ColorViewModel
    {
        public Color Color { get; set; }
        /// <summary>
        /// Builds a new SolidColorBrush on every read, so a brush already handed out does not
        /// follow later changes to Color.
        /// </summary>
        public Brush Brush { get { return new SolidColorBrush(Color); } }
        public string Name { get; set; }
    }

    // <summary>
    // An implementation of IValueConverter that converts between Color and Brush.
    // </summary>
    [ValueConversion(typeof(Color), typeof(Brush))]
    public class ColorToBrushConverter : IValueConverter
    {
        // <summary>
        // Converts a Color into a SolidColorBrush.
        // </summary>
        // <param name="value">The color to convert to a brush. Must be a Color, or the result will be null.</param>
        // <param name="targetType">Must be Brush, or the result will be null.</param>
        // <param name="parameter">Not used.</param>
        // <param name="culture">Not used.</param>
        // <returns>A solid color brush for the specified color.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null instead of throwing when the target is not Brush or the value is not a
            // Color, which includes null.
            if (targetType != typeof(Brush))
                return null;
            if (!(value is Color))
                return null;
            return new SolidColorBrush((Color)value);
        }

        // <summary>
        // This method is not implemented.
        // </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is unsupported, so this converter suits one-way bindings only.
            throw new NotImplementedException();
        }
    }
}
