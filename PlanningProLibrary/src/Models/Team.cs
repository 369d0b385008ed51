/*
 * Maps a Team table row to an ID and a name, with no logic.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProLibrary.Models
{
    [Table("Team")]
    public class Team
    {
        public long ID { set; get; }
 
        public string Name { set; get; }


    }
}
