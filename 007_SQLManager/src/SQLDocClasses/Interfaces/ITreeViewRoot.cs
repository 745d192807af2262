namespace SQLManager.SQLDocClasses.Interfaces
{
    using SQLManager.SQLDocClasses.Objects;
    using System.Collections.Generic;

    /// <summary>
    /// A root of the object tree: it can be checked, and its includes choose what the documentation shows of its items
    /// </summary>
    public interface ITreeViewRoot
    {
        string Name { get; }
        bool IsChecked { get; set; }
        List<SelectableObject> Includes { get; }
        void InitIncludes();
    }
}
