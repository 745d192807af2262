/*
 * Result codes for license activation. Success is pinned to zero, and the failure codes after it
 * number 1 through 24 in declaration order.
 */
namespace SQLManager.Enums {
    public enum eLicenseActivationStatus {
        Success = 0,

        OrderNumberNotFound,
        OrderNumberInUse,
        LicenseExist,
        SoftKeyWriteException,
        HaspKeyNotFound,
        HaspKeyMismatch,
        HaspKeyWriteException,
        GetCryptedKeyDataError,
        KeyDecryptError,
        ClientDataMismatch,
        HaspKeyInUse,
        ClientDataError,
        SoftKeyBlocked,
        InProgress,
        ActivationThreadNotFound,
        WebRequestTimeout,
        WebResponseWrong,
        SoftKeyNotFound,
        OrderNotActivated,
        ProductMismatch,
        KeyExpired,
        OfflineActivationBlocked,
        ProductNotAllowTrial,
        TrialAlreadyCreated,

        /// <summary>
        /// Pinned to 100, so it stays apart from the numbered codes above and does not shift when
        /// codes are added.
        /// </summary>
        GeneralException = 100,
    }
}
