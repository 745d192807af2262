/*
 * Serializable holder for a project's ProjectItem list, which the constructor starts empty and the
 * setter can replace.
 */
using System.Collections.Generic;

namespace SQLManager.Classes
{
    [System.Serializable]
    public partial class ProjectFile
    {
        public ProjectFile() => Items = new List<ProjectItem>();

        private List<Classes.ProjectItem> items;
        public List<ProjectItem> Items { get { return items; } set { items = value; } }
    }
}
