namespace SQLManager.Enums {
    public enum eLicenseInfo {
        NoKey,
        SoftKey,
        HaspKey,
        SoftKeyExpired,
        /// <summary>
        /// These are aliases that share the values of NoKey, SoftKey and HaspKey; they add no new
        /// states.
        /// </summary>
        UNDEFINED = NoKey,
        COMMERCIAL = SoftKey,
        HASP = HaspKey,
    }
}
