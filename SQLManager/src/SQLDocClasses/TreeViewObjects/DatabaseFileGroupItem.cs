/*
 * Serializable record of one database file group, filled once from the library's FileGroupInfo;
 * the empty constructor lets a serializer create it and then set the properties.
 */
using System;
using DBWrapper.Classes;

namespace SQLManager.SQLDocClasses.TreeViewObjects
{
    /// <summary>
    /// A database's file group as the documentation lists it
    /// </summary>
    [Serializable]
    public class DatabaseFileGroupItem
    {
        public DatabaseFileGroupItem() { }

        /// <summary>
        /// Values are copied at construction, so later changes to group do not show here.
        /// </summary>
        public DatabaseFileGroupItem(FileGroupInfo group)
        {
            this.Name = group.Name;
            this.FilesCount = group.FilesCount;
            this.GroupSize = group.GroupSize;
            this.IsReadOnly = group.IsReadOnly;
            this.IsDefault = group.IsDefault;
        }

        public string Name { get; set; }
        public int FilesCount { get; set; }
        public decimal GroupSize { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsDefault { get; set; }
    }
}
