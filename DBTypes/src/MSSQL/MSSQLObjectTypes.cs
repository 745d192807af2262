namespace DBTypes.MSSQL
{
    /// <summary>
    /// The type codes of SQL Server's catalog of objects (sysobjects.xtype, sys.objects.type)
    /// </summary>
    public static class MSSQLObjectTypes
    {
        public const string UserTable = "U";
        public const string View = "V";
        public const string StoredProcedure = "P";
        public const string ScalarFunction = "FN";
        public const string InlineTableFunction = "IF";
        public const string TableFunction = "TF";
        public const string Default = "D";
        public const string Trigger = "TR";
    }
}
