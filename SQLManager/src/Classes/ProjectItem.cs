using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;

namespace SQLManager.Classes
{
    /// <summary>
    /// One server of a project with the selection made in its tree
    /// </summary>
    [System.Serializable]
    public class ProjectItem
    {
        public ProjectItem() { }

        public ProjectItem(ServerRootItem server)
        {
            Server = server;
        }

        public ServerRootItem Server { get; set; }
    }
}
