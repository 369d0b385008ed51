using System.Windows;
using System.Windows.Controls;

namespace PlanningProCore.UserControls
{
    /// <summary>
    /// A number in a text box, changed by one with the up and down buttons.
    /// </summary>
    public partial class NumericSpinner : UserControl
    {
        public NumericSpinner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text that is not a number reads as 0.
        /// </summary>
        public decimal Value
        {
            get
            {
                decimal value;
                return decimal.TryParse(ValueText.Text, out value) ? value : 0;
            }
            set { ValueText.Text = value.ToString(); }
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            Value++;
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            Value--;
        }
    }
}
