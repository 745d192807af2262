/*
 * loadGeneralCache and loadTableCache run these queries and map each column by position.
 * Descriptions, objects, columns with parameters, types, definitions, schemas and file group links
 * feed the general cache, and foreign keys and indexes feed the table cache. File groups alone are
 * loaded by a method, which hands its query to ReadFileGroups.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using DBWrapper.Cache;

namespace DBWrapper.Parsers.MSSQL
{
    /// <summary>
    /// Cache scripts for SQL Server 2005 and later, on the sys catalog views. Each script's columns
    /// come in the order of its cache item's constructor.
    /// </summary>
    public class MSSQLCacheParser2008 : MSSQLCacheParser
    {
        internal override string GetDescriptionsScript
        {
            // The CASE works like this: a table's own row (class 1, minor_id 0) gives 3, its
            // column 2 (class 1, minor_id 2) gives 4, a parameter (class 2) gives 5 and an index
            // (class 7) gives 6, while classes 0 and 3 pass through unchanged.
            get
            {
                // the type follows EObjectDescriptionType; only the database's, objects', columns', parameters', schemas' and
                // indexes' descriptions, as other classes' ids (users' among them) would be taken for theirs
                return "SELECT major_id, minor_id, CASE WHEN class = 1 AND minor_id = 0 THEN 3 WHEN class = 1 THEN 4 WHEN class = 2 THEN 5 WHEN class = 7 THEN 6 ELSE class END, " +
                    "CAST(value AS nvarchar(max)) FROM sys.extended_properties WHERE name = N'MS_Description' AND class IN (0, 1, 2, 3, 7)";
            }
        }

        internal override string GetSysObjectsScript
        {
            get
            {
                // Only objects with is_ms_shipped = 0 are read, and the schema name comes from the
                // join.
                return "SELECT o.object_id, o.name, o.type, o.parent_object_id, o.schema_id, s.name, " +
                    "OBJECTPROPERTY(o.object_id, 'ExecIsUpdateTrigger'), OBJECTPROPERTY(o.object_id, 'ExecIsDeleteTrigger'), OBJECTPROPERTY(o.object_id, 'ExecIsInsertTrigger'), " +
                    "OBJECTPROPERTY(o.object_id, 'ExecIsAfterTrigger'), OBJECTPROPERTY(o.object_id, 'ExecIsInsteadOfTrigger'), " +
                    "OBJECTPROPERTY(o.object_id, 'ExecIsQuotedIdentOn'), OBJECTPROPERTY(o.object_id, 'ExecIsAnsiNullsOn'), OBJECTPROPERTY(o.object_id, 'IsUserTable'), " +
                    "o.create_date, o.modify_date FROM sys.objects o JOIN sys.schemas s ON s.schema_id = o.schema_id WHERE o.is_ms_shipped = 0";
            }
        }

        internal override string GetSysColumnsScript
        {
            get
            {
                // Parameters are added to the columns in one result, with 0 as default object,
                // NULL collation, nullable 1 and is_output last, where columns have 0;
                // parameter_id 0, a function's return value, is left out.
                return "SELECT c.object_id, c.column_id, c.name, COLUMNPROPERTY(c.object_id, c.name, 'Precision'), c.default_object_id, c.collation_name, c.user_type_id, c.is_nullable, c.max_length, 0 FROM sys.columns c " +
                    "UNION ALL SELECT p.object_id, p.parameter_id, p.name, COLUMNPROPERTY(p.object_id, p.name, 'Precision'), 0, NULL, p.user_type_id, 1, p.max_length, p.is_output FROM sys.parameters p WHERE p.parameter_id > 0";
            }
        }

        internal override string GetSysTypesScript
        {
            get { return "SELECT user_type_id, name, collation_name FROM sys.types"; }
        }

        internal override string GetSysCommentsScript
        {
            // Module and default constraint definitions share one list, each whole in one row, so
            // the third column is the constant 1.
            get { return "SELECT object_id, definition, 1 FROM sys.sql_modules UNION ALL SELECT object_id, definition, 1 FROM sys.default_constraints"; }
        }

        internal override string GetSchemasScript
        {
            get { return "SELECT s.schema_id, s.name, s.principal_id, p.name FROM sys.schemas s JOIN sys.database_principals p ON p.principal_id = s.principal_id"; }
        }

        internal override string GetForeignKeysScript
        {
            get { return "SELECT constraint_object_id, parent_object_id, referenced_object_id, parent_column_id, referenced_column_id FROM sys.foreign_key_columns"; }
        }

        internal override string GetFileGroupToObjectScript
        {
            // An index_id below 2 picks the heap or clustered index that holds a table's data,
            // giving one file group row per table.
            get { return "SELECT i.object_id, i.data_space_id, d.name FROM sys.indexes i JOIN sys.data_spaces d ON d.data_space_id = i.data_space_id WHERE i.index_id < 2"; }
        }

        internal override string GetEasyIndexesScript
        {
            get
            {
                // There is one row per key column, ordered so each index's columns come together
                // in key order; unnamed heaps and included columns are skipped.
                return "SELECT i.index_id, i.name, c.name, i.object_id, i.is_primary_key, CASE WHEN i.type = 1 THEN 1 ELSE 0 END, i.is_unique FROM sys.indexes i " +
                    "JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id " +
                    "JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id " +
                    "WHERE i.name IS NOT NULL AND ic.is_included_column = 0 ORDER BY i.object_id, i.index_id, ic.key_ordinal";
            }
        }

        internal override List<MSSQLFileGroupCacheItem> LoadFileGroups(SqlConnection connection)
        {
            return ReadFileGroups(connection, "SELECT data_space_id, is_default, is_read_only, name FROM sys.filegroups");
        }
    }
}
