/*
 * Holds the state behind a delete screen: team and resource lists, the current selections and a
 * date range. Only replacing either list raises PropertyChanged; the other properties raise
 * nothing when set.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PlanningProLibrary.Models;

namespace PlanningProCore.ViewModels
{
    public class DeleteViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<Team> _collectionTeam;
        /// <summary>
        /// These auto-properties raise no change notification, so a binding target won't see values
        /// set from code.
        /// </summary>
        public Team SelectedTeam { get; set; }
        public DeleteReponse SelectedResource { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int SelectedTeamIndex { get; set; }
        public int SelectedResourceIndex { get; set; }
        private ObservableCollection<DeleteReponse> _collectionResources;
        public ObservableCollection<Team> CollectionTeams { 
            get{ 
                return _collectionTeam;
            }
            set {
                // The check is by reference, so assigning the same collection instance again
                // raises no event.
                if (value != _collectionTeam) { 
                    _collectionTeam = value;
                    OnPropertyChanged("CollectionTeams");
                } 
            } 
        }
        public ObservableCollection<DeleteReponse> CollectionResources { 
            get{ 
                return _collectionResources;
            }
            set {
                if (value != _collectionResources) { 
                    _collectionResources = value;
                    OnPropertyChanged("CollectionResources");
                } 
            } 
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the caller's name when no argument is given; the setters here
        /// pass names explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Both collections stay null until assigned.
        /// </summary>
        public DeleteViewModel()
        {
      
        }
    }
}
