/*
 * Finds a loaded message by ID and returns one section of its text, with {BR} turned into line
 * breaks and {%}, {%1}, {%2} placeholders filled from a '|'-separated word list.
 */
using PlanningProLibrary.Models;
using System.Linq;

namespace PlanningProCore.Helpers
{
    static class MessageHelpers
    {
        public static string GetText(int ID, int index = 0, string insertWord = "")
        {
            // An empty string comes back when no messages are loaded or the ID is unknown, so
            // callers get a string instead of null.
            if (AppData.MessagesList == null) return "";
            var item = AppData.MessagesList.FirstOrDefault(i => i.ID == ID);
            if (item == null) return "";
            // A message can hold several sections separated by {//}, and index picks one:
            // "Yes{//}No" with index 1 gives "No". An index past the last section throws
            // IndexOutOfRangeException.
            string[] texts = item.Text.Split(new string[] { "{//}" }, System.StringSplitOptions.None);
            string text = texts[index].Replace("{BR}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(insertWord))
            {
                // Words go into the text that already has its line breaks. "a|b" fills {%} with a
                // and {%1} with b; a leading '|' (position 0) is treated as a single word.
                if (insertWord.IndexOf("|") > 0)
                {
                    string[] insertWords = insertWord.Split("|".ToCharArray());
                    for (int x = 0; x < insertWords.Length; x++)
                    {
                        string insert = insertWords[x];
                        if (x == 0)
                            text = text.Replace("{%}", insert);
                        else
                            text = text.Replace("{%" + x.ToString() + "}", insert);
                    }
                }
                else
                    text = text.Replace("{%}", insertWord);
            }
            return text;
        }
    }
}
