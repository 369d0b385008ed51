/*
 * Maps a Qualification table row to an ID and a name, with no logic.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProLibrary.Models
{
    [Table("Qualification")]
    public class Qualification
    {
        public long ID { set; get; }
        public string Name { set; get; }
    }
}
