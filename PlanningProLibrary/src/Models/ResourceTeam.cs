/*
 * Maps a Res_Team row that pairs one resource ID with one team ID.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProLibrary.Models
{
    [Table("Res_Team")]
    public class ResourceTeam
    {
        public long IDResource { set; get; }
        public long IDTeam { set; get; }
    }
}
