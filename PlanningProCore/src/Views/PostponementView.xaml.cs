/*
 * Dialog that collects a postponement request (number of days, an optional deadline, and whether
 * it covers all users) and passes it to PostponementService. OkButton_Click builds a
 * PostponeContract from the controls and from AppData (IDUser, DateStart). It then picks one of
 * four service calls from two tests: whether a deadline is selected, and whether the user id is
 * positive. Afterwards it sets AppData.DataReturn to "1" and closes the window. The date picker's
 * empty-state watermark is set to the translated no-limit text when the picker loads and again
 * whenever its date is cleared.
 */
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Contracts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace PlanningProCore.Views
{
    /// <summary>
    /// Report un projet suivant le numéro donné
    /// </summary>
    public partial class PostponementView : Window
    {
        /// <summary>
        /// Watermark part of the deadline picker's inner text box, found once in DatePicker_Loaded
        /// and reused by DatePicker_SelectedDateChanged when the date is cleared.
        /// </summary>
        ContentControl watermark;
        /// <summary>
        /// Translated text shown in the watermark whenever no deadline is chosen; filled by
        /// Translation.
        /// </summary>
        string NoLimitText;
        private readonly PostponementService postponementService;

        public PostponementView()
        {
            InitializeComponent();
            // Runs in the constructor, before any Loaded event, so NoLimitText is already filled
            // when DatePicker_Loaded writes it into the watermark.
            Translation();
            postponementService = new PostponementService();
        }

        void Translation()
        {
            Title = MessageHelpers.GetText(66, 1); // tâche en retard
            labelDays.Text = MessageHelpers.GetText(76, 0) + " :";    // jours
            // Unlike the days label, the separator here is passed to GetText instead of being
            // appended.
            labelLimit.Text = MessageHelpers.GetText(96, 0, " :");   // limite
            chkUser.Content = MessageHelpers.GetText(384, 0);    // tous
            OkButton.Content = MessageHelpers.GetText(508, 0);      // ok
            CancelButton.Content = MessageHelpers.GetText(55, 0);       // annuler
            NoLimitText = MessageHelpers.GetText(97, 0);        // Pas de date limite
        }

        /// <summary>
        /// Clic sur le bouton OK
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // postpone task
            if (chkUser.IsChecked.Value)
            {
                // Ticking "all" overwrites the shared AppData.IDUser with 0 before the contract is
                // built, so the id sent is 0, the branches below take their all-user path, and the
                // 0 stays in AppData after the dialog closes.
                AppData.IDUser = 0;
            }
            PostponeContract postponeContract = new PostponeContract()
            {
                DeadLineDate = dpDeadLine.SelectedDate,
                AllUser = chkUser.IsChecked.Value,
                NumberOfDays = (int) DaysNumber.Value,
                IDUser = AppData.IDUser,
                DateFrom = AppData.DateStart};

            // Deadline set: UpdateJustDeadLine for IDUser > 0, otherwise UpdateAllUser. No
            // deadline: UpdateNoDeadLine for IDUser > 0, otherwise UpdateNoDeadLineAllUser.
            if (dpDeadLine.SelectedDate.HasValue)
            {
                if (AppData.IDUser > 0)
                {
                    postponementService.UpdateJustDeadLine(postponeContract);
                }
                else
                {   // qq membres
                    postponementService.UpdateAllUser(postponeContract);
                }
            }
            else
            {
                if (AppData.IDUser > 0)
                {
                    postponementService.UpdateNoDeadLine(postponeContract);
                }
                else
                {   // qq membres
                    postponementService.UpdateNoDeadLineAllUser(postponeContract);
                }
            }
            // Set after any of the four calls; their return values are not read.
            AppData.DataReturn = "1";
            Close();
        }

        /// <summary>
        /// Datepicker loaded
        /// </summary>
        private void DatePicker_Loaded(object sender, RoutedEventArgs e)
        {
            DatePicker datePicker = sender as DatePicker;
            if (datePicker != null)
            {
                // The watermark lives in the template of the picker's DatePickerTextBox, so the
                // box is first located by searching the picker's visual tree.
                DatePickerTextBox datePickerTextBox = FindVisualChild<DatePickerTextBox>(datePicker);
                if (datePickerTextBox != null)
                {
                    watermark = datePickerTextBox.Template.FindName("PART_Watermark", datePickerTextBox) as ContentControl;
                    if (watermark != null)
                        watermark.Content = NoLimitText; // "No Limit TimeLine"
                }
            }
        }

        /// <summary>
        /// Depth-first search: each child is tested against T before its own children are searched,
        /// so the first match in that order is returned; null when the start is null or nothing
        /// matches.
        /// </summary>
        private T FindVisualChild<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);

                    // Example: for picker → Border → Grid → DatePickerTextBox, the Border and Grid
                    // fail the cast and are recursed into until the text box matches.
                    var result = (child as T) ?? FindVisualChild<T>(child);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Dpicker has been modified
        /// </summary>
        private void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var dp = sender as DatePicker;
            var date = dp.SelectedDate;
            // Clearing the date puts the no-limit text back in the watermark; choosing a date
            // writes it, in the current culture's short format, into the window title instead.
            if (!date.HasValue)
            {
                watermark.Content = NoLimitText; // "No Limit TimeLine";
                return;
            }
            Title = date.Value.ToShortDateString();
        }
    }
}
