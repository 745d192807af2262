/*
 * Function kinds, with Unknown as the zero default value.
 */
namespace DBTypes.Enums
{
    #region Structures

    public enum EFunctionType
    {
        Unknown,
        Scalar,
        Table
    }

    #endregion // Structures
}
