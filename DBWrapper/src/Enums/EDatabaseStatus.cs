/*
 * Names the states a database may be in; Unknown is value zero, the default.
 */
namespace DBWrapper.Enums
{
    public enum EDatabaseStatus
    {
        Unknown,
        ONLINE,
        OFFLINE,
        RESTORING,
        RECOVERING,
        SUSPECT,
        EMERGENCY
    }
}
