namespace SQLManager.SQLDocClasses.Interfaces
{
    /// <summary>
    /// A root of the object tree (BaseTreeViewRoot)
    /// </summary>
    public interface ITreeViewRoot
    {
    }
}
