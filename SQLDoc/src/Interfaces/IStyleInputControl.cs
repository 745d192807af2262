using SQLManager.Styles;

namespace SQLDoc.Interfaces
{
    /// <summary>
    /// A control that shows and edits a part of a document style
    /// </summary>
    public interface IStyleInputControl
    {
        bool LoadData(DocumentStyle style);
        bool SaveData(DocumentStyle style);
    }
}
