/*
 * Names the supported database server types. MSSQL is the only member and the default.
 */
namespace SQLManager.Enums {
    public enum EServerType {
        MSSQL,
    }
}
