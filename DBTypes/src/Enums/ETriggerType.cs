/*
 * NONE aliases Unknown at zero; AFTER is one, INSTEAD is two.
 */
namespace DBTypes.Enums
{
    public enum ETriggerType
    {
        Unknown,
        NONE = Unknown,
        AFTER,
        INSTEAD
    }
}
