/*
 * NONE and None share Unknown's zero value, so they compare equal.
 */
namespace DBTypes.Enums
{
    public enum ETriggerAction
    {
        Unknown,
        NONE = Unknown,
        None = Unknown,
        INSERT,
        UPDATE,
        DELETE
    }
}
