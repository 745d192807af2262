/*
 * Style origin, system or user, with Unknown as the zero default.
 */
namespace DBTypes.Enums
{
    public enum EStyleType
    {
        Unknown,
        System,
        User
    }
}
