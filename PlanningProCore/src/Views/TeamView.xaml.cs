/*
 * Window for managing teams: it lists them, adds and deletes them through TeamService, and renames
 * them in place. One constructor loads teams from the service; the other deserializes a JSON array
 * supplied by the caller. Both bind the resulting ObservableCollection to the list box, so
 * successful adds and removes appear immediately. SelectedTeam follows the list box selection and
 * is the team deleted, or saved after a rename. A successful add or save sets AppData.DataReturn
 * to "1".
 */
using Newtonsoft.Json;
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PlanningProCore.Views
{
    /// <summary>
    /// permet de gérer les équipes
    /// </summary>
    public partial class TeamView : Window
    {
        #region VARIABLES / PROPRIETES
        /// <summary>
        /// Bound as the list box's ItemsSource in both constructors; changed only after TeamService
        /// confirms an add or a remove.
        /// </summary>
        ObservableCollection<Team> listTeams;
        /// <summary>
        /// Null until a team is first selected, and again after that team is deleted.
        /// </summary>
        Team SelectedTeam;
        private readonly TeamService teamService;
        #endregion

        #region CONSTRUCTORS
        public TeamView()
        {
            InitializeComponent();
            Translation();
            // The Closed handler is empty, so closing triggers no extra work.
            Closed += TeamView_Closed;
            teamService = new TeamService();
            listTeams = new ObservableCollection<Team>(teamService.GetTeams());
            teamListBox.ItemsSource = listTeams;
        }

        void Translation()
        {
            Title = MessageHelpers.GetText(148, 1); // "Equipes"
            InsertButton.Content = MessageHelpers.GetText(58); // "Nouveau"
            DeleteButton.Content = MessageHelpers.GetText(62); // "Supprimer"
            CloseButton.Content = MessageHelpers.GetText(55); // "Fermer"
        }

        /// <summary>
        /// The teams shown come from the JSON text and are not fetched from the service. The
        /// service is still created because adding, deleting and renaming call it.
        /// </summary>
        public TeamView(string jsonTeam)
        {
            InitializeComponent();
            Translation();
            Closed += TeamView_Closed;
            teamService = new TeamService();
            // The JSON must describe an array of Team objects for Newtonsoft.Json to build the
            // collection.
            listTeams = JsonConvert.DeserializeObject<ObservableCollection<Team>>(jsonTeam);
            teamListBox.ItemsSource = listTeams;
        }
        #endregion

        // CLOSED
        private void TeamView_Closed(object sender, EventArgs e)
        {
        }

        // CLOSE
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CloseButton.IsEnabled = false;
            Close();
        }

        // SELECTCHANGED
        private void TeamListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // récupère l'équipe sélectionnée : c'est un object dynamic, il faut le caster en Team sinon il tombe en erreur lors de l'appel des services avec un Team en argument
            if (teamListBox.SelectedItem != null)
            {
                // Changed only when a new item is selected (or cleared when the team is deleted).
                // An empty selection leaves the previous team in place.
                SelectedTeam = teamListBox.SelectedItem as Team;
            }
        }

        // INSERER
        private void InsertButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Each new team starts with the same fixed name. A null result adds nothing and leaves
            // DataReturn untouched.
            Team insertTeam = teamService.AddTeam("Nouvelle équipe");
            if (insertTeam != null)
            {
                AppData.DataReturn = "1";
                listTeams.Add(insertTeam);
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        // SUPPRIMER
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing without a selection; the cursor reset below still runs.
            if (SelectedTeam != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The team is removed from the list only when the service confirms with true.
                // Nulling SelectedTeam then prevents the same ID from being deleted twice.
                if (teamService.RemoveTeam(SelectedTeam.ID))
                {
                    listTeams.Remove(SelectedTeam);
                    SelectedTeam = null;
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
            // Child 0 of the item's Grid must be the TextBlock and child 1 the TextBox, matching
            // txtblk_MouseDown; otherwise these casts throw.
            TextBlock tb = ((TextBlock)((Grid)((TextBox)sender).Parent).Children[0]);
            tb.Text = ((TextBox)sender).Text;
            tb.Visibility = Visibility.Visible;
            ((TextBox)sender).Visibility = Visibility.Collapsed;

            // The service receives SelectedTeam, not a team read from the edited box. Without a
            // selection the new text is shown but not saved.
            if (SelectedTeam != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (teamService.SetTeam(SelectedTeam))
                {
                    AppData.DataReturn = "1";
                }
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        // KEYUP
        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter commits; other keys keep the TextBox open for editing.
            if (e.Key != Key.Enter)
                return;
            txtbox_LostFocus(sender, e);
        }
    }
}
