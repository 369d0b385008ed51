/*
 * Builds the message list from text files whose lines between <text> and </text> have the form
 * ID==text. When the chosen file is not the French one, the French file is read first as a base.
 * The chosen file is then read on top, so its entries override French ones by ID. A file that does
 * not exist adds nothing.
 */
using PlanningProLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;

namespace PlanningProCore.Repositories
{
    public class MessageRepository
    {

        public IList<Message> GetMessages()
        {
            string fileName = Path.GetFileName(AppData.MessagesPath);
            List<Message> messages = new List<Message>();
            // When the chosen file is itself francais.xml, it is read alone, and the list stays
            // empty if that file is missing.
            if (fileName == "francais.xml")
            {
                if (File.Exists(AppData.MessagesPath))
                {
                    return ReadFile(AppData.MessagesPath, messages);
                }
                return messages;
            }

            string frenchFile = GetFrenchFile();
            // Without a French file only the chosen language is read.
            if (!string.IsNullOrEmpty(frenchFile))
            {
                messages = ReadFile(frenchFile, messages);
            }
            // Read second so its entries replace French ones with the same ID; IDs missing
            // from it keep the French text, and without the file the French texts stay.
            if (!File.Exists(AppData.MessagesPath)) return messages;
            return ReadFile(AppData.MessagesPath, messages);
        }

        //
        // lecture du fichier choisi
        // 
        private List<Message> ReadFile(string filePath, List<Message> messages)
        {
            var lines = File.ReadAllLines(filePath, Encoding.Default);
            bool insideText = false;
            foreach (var item in lines)
            {

                // Markers and blank lines are recognised only when the whole line equals them,
                // ignoring case. Lines outside a <text> block are skipped.
                switch (item.ToLower())
                {
                    case "": continue;
                    case "<text>": insideText = true; continue;
                    case "</text>": insideText = false; continue;
                }

                if (insideText && item.IndexOf("==",0) != -1)
                {
                    var msg = new Message();
                    // The split uses the '=' character with a count of 2, so "12==Hello" gives
                    // "12" and "=Hello". Substring(1) then drops the leading '='. int.Parse throws
                    // if the part before it is not a number.
                    var sp = item.Split("==".ToCharArray(), 2);
                    msg.ID = int.Parse(sp[0]);
                    msg.Text = sp[1].Substring(1);
                    // An ID that is already in the list replaces the earlier entry at the same
                    // position, so the first-seen order is kept.
                    var pos = messages.FindIndex(m => m.ID == msg.ID);
                    if (pos >= 0)
                    {
                        messages[pos] = msg;
                    }
                    else
                    {
                        messages.Add(msg);
                    }
                }
            }
            return messages;
        }
        //
        // Recherche du fichier des messages en français
        // 
        private string GetFrenchFile()
        {
            // Looks first next to the chosen file, then in a Locale folder found from the parents
            // of the application base directory. It returns an empty string when neither place
            // holds francais.xml.
            string filePath = Path.Combine(Path.GetDirectoryName(AppData.MessagesPath), "francais.xml");
            if (File.Exists(filePath)) return filePath;
            var folder = Path.Combine(Directory.GetParent(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).ToString()).ToString(), "Locale");
            if (!Directory.Exists(folder)) return "";
            filePath = Path.Combine(folder, "francais.xml");
            if (!File.Exists(filePath)) return "";
            return filePath;
        }
    }
}
