/*
 * License states for the product. The last four members are aliases of the first four; for
 * example, Expired equals TrialKeyExpired.
 */
namespace SQLManager.License {
    public enum eSQLDocLicenseInfo {
        NoKey,
        TrialKey,
        TrialKeyExpired,
        Basic,
        InValid = NoKey,
        Version = TrialKey,
        Expired = TrialKeyExpired,
        DeveloperVersion = Basic,
    }
}
