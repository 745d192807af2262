/*
 * Values are explicit and not consecutive; Database is the zero default.
 */
namespace DBTypes.Enums
{
    public enum EObjectDescriptionType
    {
        Database = 0,
        Table = 3,
        Column = 4,
        Parameter = 5,
        Index = 6
    }
}
