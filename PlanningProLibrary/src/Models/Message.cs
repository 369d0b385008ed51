/*
 * Plain holder for an integer ID and a text, with no Table attribute.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProLibrary.Models
{
    public class Message
    {
        public int ID { set; get; }
        public string Text { set; get; }
    }
}
