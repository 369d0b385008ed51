/*
 * Window that lists qualifications from QualificationService and lets the user add, delete and
 * rename them in place. The service's list is copied into an ObservableCollection bound to the
 * list box, and items are added or removed only after the service reports success.
 * SelectedQualification follows the list box selection and is the item deleted, or saved after a
 * rename. Renaming swaps a TextBlock for a TextBox inside each item's Grid and saves on focus loss
 * or Enter. A successful add or save sets AppData.DataReturn to "1", and a delete does not.
 */
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PlanningProCore.Views
{
    /// <summary>
    /// Gestion des Qualifications - Views
    /// </summary>
    public partial class QualificationView : Window
    {
        /// <summary>
        /// Bound as the list box's ItemsSource, so Add and Remove on it update the display at once.
        /// </summary>
        ObservableCollection<Qualification> ListQualifications { get; set; }
        /// <summary>
        /// Changed only when a new item is selected or the selected one is deleted. An empty
        /// selection leaves the previous value in place.
        /// </summary>
        Qualification SelectedQualification;
        private readonly QualificationService qualificationService;

        public QualificationView()
        {
            InitializeComponent();
            Translation();
            qualificationService = new QualificationService();
            // Loaded once here; later changes go through the service first and are mirrored in
            // this collection.
            ListQualifications = new ObservableCollection<Qualification>(qualificationService.GetQualifications());
            qualificationListBox.ItemsSource = ListQualifications;
        }

        void Translation()
        {
            Title = MessageHelpers.GetText(441); // "Qualifications");
            InsertButton.Content = MessageHelpers.GetText(58);      // "Nouveau"
            btnDelete.Content = MessageHelpers.GetText(62);      // supprimer
            CloseButton.Content = MessageHelpers.GetText(55);      // "Fermer"
        }

        // CLOSE
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CloseButton.IsEnabled = false;
            Close();
        }

        // SELECTCHANGED
        private void QualifListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // récupère la qualification sélectionnée : c'est un object dynamic, il faut le caster en Qualification sinon il tombe en erreur lors de l'appel des services avec une Qualification en argument
            if (qualificationListBox.SelectedItem != null)
            {
                // The as cast yields null for an item that is not a Qualification.
                SelectedQualification = qualificationListBox.SelectedItem as Qualification;
            }
        }

        // INSERER
        private void InsertButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Every new item gets the same fixed default name. A null result leaves both the list
            // and DataReturn unchanged.
            Qualification insertQualification = qualificationService.AddQualification("Nouvelle Qualification");
            if (insertQualification != null)
            {
                AppData.DataReturn = "1";
                ListQualifications.Add(insertQualification);
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        // SUPPRIMER
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            // Without a selection nothing is deleted, but the cursor is still reset to Arrow
            // below.
            if (SelectedQualification != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The item leaves the list only when the service returns true. Clearing
                // SelectedQualification afterwards stops a second click from sending the same ID
                // again.
                if (qualificationService.RemoveQualification(SelectedQualification.ID))
                {
                    ListQualifications.Remove(SelectedQualification);
                    SelectedQualification = null;
                }
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        // GESTION DU RENOMAGE PAR ENTREE

        // MOUSEDOWN
        protected void txtblk_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((TextBox)((Grid)((TextBlock)sender).Parent).Children[1]).Visibility = Visibility.Visible;
            ((TextBlock)sender).Visibility = Visibility.Collapsed;
        }

        // LOSTFOCUS
        protected void txtbox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Relies on each item's Grid holding the TextBlock at index 0 and the TextBox at index
            // 1, as the mouse-down handler does; any other layout makes these casts throw.
            TextBlock tb = ((TextBlock)((Grid)((TextBox)sender).Parent).Children[0]);
            // The edited text is copied into the TextBlock so it shows once the TextBox is
            // collapsed.
            tb.Text = ((TextBox)sender).Text;
            tb.Visibility = Visibility.Visible;
            ((TextBox)sender).Visibility = Visibility.Collapsed;

            // Saves SelectedQualification, not an item taken from the edited TextBox. With no
            // selection, the new text is displayed but nothing is sent to the service.
            if (SelectedQualification != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (qualificationService.SetQualification(SelectedQualification))
                {
                    AppData.DataReturn = "1";
                }
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        // KEYUP
        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter commits the rename through the same path as losing focus.
            if (e.Key != Key.Enter)
                return;
            txtbox_LostFocus(sender, e);
        }
    }
}
