/*
 * Tests MessageService loading texts from the file named by AppData.MessagesPath, and
 * MessageHelpers.GetText formatting entries from AppData.MessagesList. LoadTexts gives back the
 * loaded texts as id=text pairs in id order, so each file's result compares as one string.
 */
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace PlanningProCore.Tests
{
    public class MessageTests
    {
        private static string LoadTexts(string folder, string fileName)
        {
            AppData.MessagesPath = Path.Combine(folder, fileName);
            return string.Join(" ", new MessageService().GetMessages().OrderBy(m => m.ID).Select(m => m.ID + "=" + m.Text));
        }

        [Fact]
        public void TheChosenLanguageOverridesTheFrenchBaseAndIsReadWithoutIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "PlanningProCore.Tests-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllLines(Path.Combine(folder, "english.xml"), new[] { "<text>", "2==Two", "3==Three", "</text>" });
                // No francais.xml exists yet, so the english file is read on its own.
                Assert.Equal("2=Two 3=Three", LoadTexts(folder, "english.xml"));

                // Now francais.xml supplies id 1, and english overrides the id both share, making
                // 2 Two. The blank line is skipped, and 4==Hors after </text> is not read.
                File.WriteAllLines(Path.Combine(folder, "francais.xml"), new[] { "<text>", "1==Un", "", "2==Deux", "</text>", "4==Hors" });
                Assert.Equal("1=Un 2=Two 3=Three", LoadTexts(folder, "english.xml"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheShippedFrenchTextsFillTheDialogCaptions()
        {
            LoadTexts(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Locale"), "francais.xml");
            // GetText reads AppData.MessagesList, so the list loaded from the shipped file is put
            // there.
            AppData.MessagesList = new MessageService().GetMessages();

            Assert.Equal("Tache en retard", MessageHelpers.GetText(66, 1));
            Assert.Equal("Limite :", MessageHelpers.GetText(96, 0, " :"));
            Assert.Equal("Equipes", MessageHelpers.GetText(148, 1));
        }

        [Fact]
        public void GetTextPicksTheVariantBreaksLinesAndInsertsWords()
        {
            AppData.MessagesList = new List<Message>
            {
                new Message { ID = 10, Text = "Premier{//}Second{BR}ligne" },
                new Message { ID = 11, Text = "Bonjour {%}{BR}fin" },
                new Message { ID = 12, Text = "{%} et {%1}{BR}!" },
            };

            // {//} separates variants and the second argument picks one by index, 1 giving Second;
            // {BR} becomes Environment.NewLine.
            Assert.Equal("Second" + Environment.NewLine + "ligne", MessageHelpers.GetText(10, 1));
            Assert.Equal("Bonjour Paul" + Environment.NewLine + "fin", MessageHelpers.GetText(11, 0, "Paul"));
            // A | splits the word argument: a fills {%} and b fills {%1}.
            Assert.Equal("a et b" + Environment.NewLine + "!", MessageHelpers.GetText(12, 0, "a|b"));
            // An unknown id gives an empty string.
            Assert.Equal("", MessageHelpers.GetText(99));
        }
    }
}
