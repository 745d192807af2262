/*
 * Holds the metadata shown for one language file: its full path, the display name read from inside
 * it, its creation and last-write times, and its size in bytes. Instances are built by the
 * manager's directory scan. The parameterless constructor fills empty strings, DateTime.MinValue
 * and zero, and every property simply reads or writes its own field.
 */
using System;

namespace Language
{
    public class LanguageFile
    {
        private long fileSize;
        private DateTime fileCreateTime;
        private DateTime fileUpdateTime;
        private string fullPath;
        private string languageName;

        public LanguageFile() : this(string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue, 0) { }

        public LanguageFile(string FullPath, string LanguageName, DateTime FileCreateTime, DateTime FileUpdateTime, long FileSize)
        {
            this.FullPath = FullPath;
            this.LanguageName = LanguageName;
            this.FileCreateTime = FileCreateTime;
            this.FileUpdateTime = FileUpdateTime;
            this.FileSize = FileSize;
        }

        public long FileSize { get => fileSize; set => fileSize = value; }
        public DateTime FileCreateTime { get => fileCreateTime; set => fileCreateTime = value; }
        public DateTime FileUpdateTime { get => fileUpdateTime; set => fileUpdateTime = value; }
        public string FullPath { get => fullPath; set => fullPath = value; }
        public string LanguageName { get => languageName; set => languageName = value; }
    }
}
