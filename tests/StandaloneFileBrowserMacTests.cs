/*
 * These tests run the Mac file panels inside a new empty temp folder, set as the current directory
 * before each test and restored after it. The assertions expect each panel to resolve inside that
 * folder.
 */
using System.IO;
using NUnit.Framework;

namespace SFB
{
    [TestFixture]
    public class StandaloneFileBrowserMacTests
    {
        /// <summary>
        /// The previous directory is restored before the folder is deleted recursively.
        /// </summary>
        private string previous;
        private string folder;

        // Svaki test radi u novom praznom folderu; osascript ga nasleđuje
        [SetUp]
        public void EnterEmptyFolder()
        {
            previous = Directory.GetCurrentDirectory();
            // A random name gives each test its own folder.
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
        }

        [TearDown]
        public void LeaveFolder()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(folder, true);
        }

        [Test]
        public void OpenFilePanelReturnsChosenFile()
        {
            File.WriteAllText("notes.txt", "");
            File.WriteAllText("level.json", "");
            // Only level.json matches "*.json". The title mixes single and double quotes.
            Assert.AreEqual(new[] { folder + "/level.json" }, StandaloneFileBrowserMac.OpenFilePanel("Otvori 'nivo' \"json\"", "", "*.json", false));
            // Džoker ekstenzija dozvoljava svaki fajl
            File.Delete("level.json");
            // With level.json gone, notes.txt is the only file left, and "*.*" accepts it.
            Assert.AreEqual(new[] { folder + "/notes.txt" }, StandaloneFileBrowserMac.OpenFilePanel("Otvori", "", "*.*", false));
        }

        [Test]
        public void OpenFilePanelReturnsEmptyOnCancel()
        {
            File.WriteAllText("notes.txt", "");
            // No file matches "*.json", so the expected result is an empty array.
            Assert.IsEmpty(StandaloneFileBrowserMac.OpenFilePanel("Otvori", "", "*.json", false));
        }

        // Proverava oba sloja EscapeForAppleScript kroz Mono-ovo deljenje argumenata
        [Test]
        public void SaveFilePanelReturnsGivenPath()
        {
            string name = "moj 'nivo' \"1\"";
            // The name has spaces and both quote kinds. A ".json" extension is appended directly,
            // and an empty one adds nothing.
            Assert.AreEqual(folder + "/" + name + ".json", StandaloneFileBrowserMac.SaveFilePanel("Sačuvaj", "", name, ".json"));
            Assert.AreEqual(folder + "/" + name, StandaloneFileBrowserMac.SaveFilePanel("Sačuvaj", "", name, ""));
            // A bare "json" still yields ".json", and the word alias must come back unchanged.
            Assert.AreEqual(folder + "/kopija alias nivoa.json", StandaloneFileBrowserMac.SaveFilePanel("Sačuvaj", "", "kopija alias nivoa", "json"));
        }
    }
}
