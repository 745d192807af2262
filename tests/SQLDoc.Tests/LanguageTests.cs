/*
 * Tests of LanguageManager against .lng files written to a TestDirectory that is disposed at the
 * end of each test. A language can be picked by display name, file name, CodePage or LanguageFile
 * value, in any case. The loaded language stays in LanguageManager's static state between calls.
 * An unknown or unnamed choice must leave the current language in place.
 */
using System.IO;
using System.Linq;
using Language;
using Xunit;

namespace SQLDoc.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// nameValues is read in name/value pairs, so it must hold an even count of strings.
        /// </summary>
        private static void WriteLanguage(string directory, string fileName, params string[] nameValues)
        {
            var language = new ProjectLanguage();
            for (int i = 0; i < nameValues.Length; i += 2)
                language.LanguageItems.Add(new ProjectLanguageItem(nameValues[i], nameValues[i + 1]));
            ProjectLanguage.Save(Path.Combine(directory, fileName), language);
        }

        private static string WriteLanguages(TestDirectory dir)
        {
            // de.lng has all four keys, en.lng has no LanguageFile, unnamed.lng has only Hello,
            // and notes.txt is not a .lng file.
            WriteLanguage(dir.Path, "de.lng", "DisplayLanguageName", "Deutsch", "CodePage", "DE", "LanguageFile", "german", "Hello", "Hallo");
            WriteLanguage(dir.Path, "en.lng", "DisplayLanguageName", "English", "CodePage", "EN", "Hello", "Hello");
            WriteLanguage(dir.Path, "unnamed.lng", "Hello", "Hi");
            File.WriteAllText(Path.Combine(dir.Path, "notes.txt"), "not a language");
            return dir.Path;
        }

        [Fact]
        public void LoadsALanguageByDisplayNameAndLooksUpItsTexts()
        {
            using (var dir = new TestDirectory())
            {
                WriteLanguages(dir);

                var languages = LanguageManager.GetLanguages(dir.Path);
                // Only the two files with a DisplayLanguageName are listed. The names are sorted
                // here because the order GetLanguages returns is not checked.
                Assert.Equal(new[] { "Deutsch", "English" }, languages.Select(l => l.LanguageName).OrderBy(n => n));

                LanguageManager.LoadLanguage(dir.Path, "deutsch");
                Assert.Equal("Hallo", LanguageManager.GetLanguageVariableValue("Hello"));
                // A missing key returns the given fallback, or "Language error" when no fallback
                // is given.
                Assert.Equal("fallback", LanguageManager.GetLanguageVariableValue("Missing", "fallback"));
                Assert.Equal("Language error", LanguageManager.GetLanguageVariableValue("Missing"));
            }
        }

        [Theory]
        [InlineData("EN", "Hello")]       // file name and CodePage
        [InlineData("German", "Hallo")]   // LanguageFile value
        [InlineData("de", "Hallo")]       // file name, any case
        public void MatchesByFileNameCodePageOrLanguageFile(string key, string expected)
        {
            using (var dir = new TestDirectory())
            {
                WriteLanguages(dir);
                LanguageManager.LoadLanguage(dir.Path, key);
                Assert.Equal(expected, LanguageManager.GetLanguageVariableValue("Hello"));
            }
        }

        [Fact]
        public void AnUnknownLanguageKeepsTheLoadedOne()
        {
            using (var dir = new TestDirectory())
            {
                WriteLanguages(dir);
                LanguageManager.LoadLanguage(dir.Path, "English");
                LanguageManager.LoadLanguage(dir.Path, "Klingon");
                // a file without DisplayLanguageName is never a candidate
                LanguageManager.LoadLanguage(dir.Path, "unnamed");
                // "Hello" would read "Hi" if unnamed.lng had loaded and "Hallo" for German, so
                // "Hello" shows that English is still loaded.
                Assert.Equal("Hello", LanguageManager.GetLanguageVariableValue("Hello"));
            }
        }
    }
}
