/*
 * Finds language files in a directory, makes one of them the current language and answers string
 * lookups from it. GetLanguages reads every *.lng file and keeps those that carry a
 * DisplayLanguageName item. LoadLanguage rescans, rereads each kept file and stores the first one
 * matching the requested name in a static field, which GetLanguageVariableValue then reads. Until
 * a LoadLanguage call finds a match, every lookup returns the default value.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Language
{
    public static class LanguageManager
    {

        private static ProjectLanguage CurrLanguage = null;
        public const string DisplayLanguageNameVariableName = "DisplayLanguageName";
        public const string LanguageFileVariableName = "LanguageFile";

        public static string LanguageDirectory
        {
            get
            {
                // Resolved against the application base directory rather than the current working
                // directory, so the result is the base directory joined with the Languages
                // subfolder.
                return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Languages");
            }
        }

        public static List<LanguageFile> GetLanguages()
        {
            return GetLanguages(LanguageDirectory);
        }
        
        public static List<LanguageFile> GetLanguages(string Directory)
        {
            List<LanguageFile> languages = new List<LanguageFile>();

            // Only the top directory is searched. A directory that does not exist makes GetFiles
            // throw rather than yield an empty list.
            string[] files = System.IO.Directory.GetFiles(Directory, "*.lng");

            if (files != null && files.Length > 0)
            {
                foreach (string s in files)
                {
                    // The display name stored inside the file becomes LanguageName; the file name
                    // itself is not used for that.
                    var codePageItem = GetLanguageItem(GetLanguage(s), DisplayLanguageNameVariableName);
                    var fileInfo = new FileInfo(s);

                    //отображается, только имена файлов, содержащие подпись DisplayLanguageName
                    if (codePageItem != null)
                        languages.Add(new LanguageFile(s, codePageItem.VariableValue, fileInfo.CreationTime, fileInfo.LastWriteTime, fileInfo.Length));
                }
            }
            return languages;
        }

        public static ProjectLanguage GetLanguage(string FullPath)
        {
            return ProjectLanguage.Read(FullPath);
        }
        
        public static ProjectLanguageItem GetLanguageItem(ProjectLanguage LanguageDictionary, string VariableName)
        {
            // Exact, case-sensitive match on the name. It returns null when the name is absent,
            // and the first item wins when a name appears twice.
            return LanguageDictionary.LanguageItems.Find(x => x.VariableName == VariableName);
        }

        public static void LoadLanguage(string Directory, string Language)
        {
            List<LanguageFile> languages = GetLanguages(Directory);

            if (languages != null && languages.Count > 0)
            {
                foreach (var item in languages)
                {
                    // Each listed file is deserialized a second time here, because GetLanguages
                    // keeps only its metadata.
                    var el = GetLanguage(item.FullPath);

                    var CodePage = el.LanguageItems.Find(x => x.VariableName == "CodePage");
                    var LanguageFile = el.LanguageItems.Find(x => x.VariableName == LanguageManager.LanguageFileVariableName);
                    var DisplayLanguageName = el.LanguageItems.Find(x => x.VariableName == LanguageManager.DisplayLanguageNameVariableName);
                    // Compares case-insensitively against five candidates: the display name, the
                    // file name without extension, and the CodePage, LanguageFile and
                    // DisplayLanguageName item values. For example, Language "EN" matches a file
                    // named en.lng even if its display name is English. Files are tried in
                    // GetFiles order, and the first match wins.
                    if (item.LanguageName.ToLower() == Language.ToLower() || 
                        Path.GetFileNameWithoutExtension(item.FullPath).ToLower() == Language.ToLower() ||
                        (CodePage != null && CodePage.VariableValue.ToLower() == Language.ToLower()) ||
                        (LanguageFile != null && LanguageFile.VariableValue.ToLower() == Language.ToLower()) ||
                        (DisplayLanguageName != null && DisplayLanguageName.VariableValue.ToLower() == Language.ToLower())
                        )
                    {
                        // If no file matches, the previously loaded language stays current
                        // unchanged.
                        CurrLanguage = el;
                        break;
                    }
                }
            }
        }

        public static void LoadLanguage(string Language)
        {
            LoadLanguage(LanguageDirectory, Language);
        }

        public static string GetLanguageVariableValue(string VariableName, string DefaultValue = "Language error")
        {
            if (CurrLanguage != null)
            {
                // This gives the same result as GetLanguageItem: the first item whose name matches
                // exactly.
                var LanguageItem = CurrLanguage.LanguageItems.FirstOrDefault(x => x.VariableName == VariableName);
                if (LanguageItem != null)
                    return LanguageItem.VariableValue;
            }
            // The default is returned both when no language is loaded and when the key is missing,
            // so callers cannot tell the two cases apart.
            return DefaultValue;
        }
    }
}
