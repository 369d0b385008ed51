/*
 * Holds an ID and a user name, with no logic.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProLibrary.Models
{
    public class DeleteReponse
    {
        public long ID { get; set; }

        public string NameUser { get; set; }
    }
}
