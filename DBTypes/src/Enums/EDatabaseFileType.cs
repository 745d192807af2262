/*
 * Kinds of database file; Unknown is zero and the default.
 */
namespace DBTypes.Enums
{
    public enum EDatabaseFileType
    {
        Unknown,
        Data,
        Log
    }
}
