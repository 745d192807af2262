/*
 * Turns cached system-catalog rows into the model objects the parser returns, and also runs a few
 * direct server queries. The server region runs xp_msver, sp_configure, SERVERPROPERTY and
 * xp_instance_regread on the given connection and maps their result columns by position. The
 * object region works only on the lists passed in. It filters sysObjects by type code, joins
 * columns, types, comments, indexes, foreign keys and descriptions by object id, and builds each
 * object's SQL script. When an object has a description, the script gets the matching
 * MSSQLDescriptionUpdater statement appended. TableGetInfo is the fullest path: it assembles
 * columns, indexes, foreign keys and triggers before producing the table's script.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using DBTypes.Enums;
using DBTypes.MSSQL;
using DBWrapper.Cache;
using DBWrapper.Classes;

namespace DBWrapper.Parsers.MSSQL
{
    partial class MSSQLParserQuery
    {
        #region Server

        /// <summary>
        /// r[1] and r[3] are the Name and Character_Value columns, so the numeric Internal_Value is
        /// dropped.
        /// </summary>
        private List<NameValueItem> getServerInformationList(SqlConnection connection)
        {
            // xp_msver: Index, Name, Internal_Value, Character_Value
            return MSSQLParserHelper.ReadList(connection, "EXEC master.dbo.xp_msver", r => new NameValueItem(MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToText(r[3])));
        }

        /// <summary>
        /// The value taken is run_value at index 4, the setting in effect rather than config_value.
        /// It is kept as the raw object, not converted to text.
        /// </summary>
        private List<NameValueItem> getServerSettingsList(SqlConnection connection)
        {
            // sp_configure: name, minimum, maximum, config_value, run_value
            return MSSQLParserHelper.ReadList(connection, "EXEC sp_configure", r => new NameValueItem(MSSQLParserHelper.ToText(r[0]), r[4]));
        }

        private object getServerPropertyValue(SqlConnection connection, string propertyName)
        {
            using (var cmd = new SqlCommand("SELECT SERVERPROPERTY(@name)", connection))
            {
                // A null property name is sent as DBNull so the parameter is still bound.
                cmd.Parameters.AddWithValue("@name", (object)propertyName ?? DBNull.Value);
                // ExecuteScalar returns the first column of the single row; the two wrappers below
                // convert it to text or to an int through MSSQLParserHelper.
                return cmd.ExecuteScalar();
            }
        }

        private string getServerProperty(SqlConnection connection, string propertyName)
        {
            return MSSQLParserHelper.ToText(getServerPropertyValue(connection, propertyName));
        }

        private int getServerPropertyIntValue(SqlConnection connection, string propertyName)
        {
            return MSSQLParserHelper.ToInt(getServerPropertyValue(connection, propertyName));
        }

        /// <summary>
        /// Returns the Data column of the first row. When the procedure returns no rows, or ToText
        /// gives null, the result is an empty string, so callers never receive null.
        /// </summary>
        private string getServerRegistryValue(SqlConnection connection, string key, string valueName)
        {
            // The hive is written into the statement itself; only the key path and the value name
            // are parameters.
            using (var cmd = new SqlCommand("EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', @key, @value", connection))
            {
                cmd.Parameters.AddWithValue("@key", key);
                cmd.Parameters.AddWithValue("@value", valueName);
                // the result is one row: Value, Data
                return MSSQLParserHelper.ReadList(cmd, r => MSSQLParserHelper.ToText(r[1])).FirstOrDefault() ?? string.Empty;
            }
        }

        private string getServerRootPath(SqlConnection connection)
        {
            return getServerRegistryValue(connection, @"SOFTWARE\Microsoft\MSSQLServer\Setup", "SQLPath");
        }

        private string getServerDefaultBackupPath(SqlConnection connection)
        {
            return getServerRegistryValue(connection, @"SOFTWARE\Microsoft\MSSQLServer\MSSQLServer", "BackupDirectory");
        }

        #endregion

        #region Objects

        /// <summary>
        /// Type codes are compared after trimming, so padding on the cached code does not stop a
        /// match. A null type is treated as an empty string.
        /// </summary>
        private static bool isType(MSSQLSysObjectCacheItem so, params string[] types)
        {
            return types.Contains((so.Type ?? string.Empty).Trim());
        }

        /// <summary>
        /// The lookup helpers return an empty string rather than null when no id matches, so
        /// callers can build names without checks. When ids repeat, the first match in list order
        /// wins.
        /// </summary>
        private static string typeName(int type, List<MSSQLSysTypeCacheItem> sysTypes)
        {
            var res = sysTypes.FirstOrDefault(x => x.Id == type);
            return res == null ? string.Empty : res.Name;
        }

        private static string objectName(int id, List<MSSQLSysObjectCacheItem> sysObjects)
        {
            var res = sysObjects.FirstOrDefault(x => x.Id == id);
            return res == null ? string.Empty : res.Name;
        }

        /// <summary>
        /// Columns are keyed by owning object id and column id together, because column ids repeat
        /// across tables and procedures.
        /// </summary>
        private static string columnName(int tableId, int columnId, List<MSSQLColumnCacheItem> columns)
        {
            var res = columns.FirstOrDefault(x => x.Id == tableId && x.ColumnId == columnId);
            return res == null ? string.Empty : res.Name;
        }

        internal virtual List<DatabaseTable> TableGetList(List<MSSQLSysObjectCacheItem> sysObjects, bool isView)
        {
            // Views and user tables come from the same list, chosen by isView, and are ordered by
            // schema and then by name.
            return sysObjects.Where(x => isType(x, isView ? MSSQLObjectTypes.View : MSSQLObjectTypes.UserTable))
                .OrderBy(x => x.Schema).ThenBy(x => x.Name)
                .Select(x => new DatabaseTable(x.Id, x.Name) { Schema = x.Schema }).ToList();
        }

        /// <summary>
        /// The table or view named tableName (its name or schema.name) with all its details, or null
        /// </summary>
        internal virtual DatabaseTable TableGetInfo(string tableName, bool isView, List<MSSQLDescriptionCacheItem> descriptions, List<MSSQLColumnIndexCacheItem> indexes, List<MSSQLColumnIndexKeyCacheItem> indexKeys,
            List<MSSQLSysObjectCacheItem> sysObjects, List<MSSQLColumnCacheItem> columns, List<MSSQLFileGroupCacheItem> fileGroups, List<MSSQLSysTypeCacheItem> sysTypes, List<MSSQLSysCommentCacheItem> sysComments,
            List<MSSQLFullTextCacheItem> fullTextInfo, List<MSSQLRowsCountCacheItem> rowsCount, List<MSSQLSchemaCacheItem> schemas, List<MSSQLForeignKeyConstraintCacheItem> foreignKeys,
            List<MSSQLFileGroupToObjectCacheItem> fileGroupsToObjects, List<MSSQLEasyIndexCacheItem> easyIndexes)
        {
            // tableName may be either the bare name or schema.name, so Orders and dbo.Orders both
            // find table Orders in schema dbo. With a bare name, when two schemas hold the same
            // name, the first such object in list order is returned.
            var so = sysObjects.FirstOrDefault(x => isType(x, isView ? MSSQLObjectTypes.View : MSSQLObjectTypes.UserTable) && (x.Name == tableName || x.Schema + "." + x.Name == tableName));
            if (so == null) return null;

            var table = new DatabaseTable(so.Id, so.Name) { Schema = so.Schema };
            // Sub-id 0 selects the description of the object itself rather than one of its parts.
            table.Description = MSSQLParserHelper.ElementGetDescription(so.Id, 0, descriptions);
            table.Properties = TableGetProperties(so.Id, so.Name, columns, fullTextInfo, rowsCount, sysObjects);
            // With no file group mapping, the table gets an empty file group, and its indexes
            // inherit it at the next step.
            var fileGroup = fileGroupsToObjects.FirstOrDefault(x => x.ObjectId == so.Id);
            table.FileGroup = fileGroup == null ? string.Empty : fileGroup.FileGroupName;
            table.Columns = tableGetColumns(so.Id, descriptions, sysObjects, columns, sysTypes, sysComments);
            table.Indexes = tableGetIndexes(so.Id, table.FileGroup, descriptions, easyIndexes);
            table.ForeignKeys = tableGetForeignKeys(so.Id, descriptions, sysObjects, columns, foreignKeys);
            // Triggers are the trigger objects whose parent is this table. Each one carries its
            // own description and its stored source text.
            table.Triggers = sysObjects.Where(x => isType(x, MSSQLObjectTypes.Trigger) && x.ParentObject == so.Id)
                .Select(x => new TableTrigger(x) { Description = MSSQLParserHelper.ElementGetDescription(x.Id, 0, descriptions), SQLScript = MSSQLParserHelper.GetProgrammabilitySQLScript(x.Id, sysComments) }).ToList();

            // A view's script is its stored definition from sysComments. A table's script is
            // rebuilt from table.Columns by TableGetSQLScript, so the columns must be filled in
            // before this line.
            table.SQLScript = isView ? MSSQLParserHelper.GetProgrammabilitySQLScript(so.Id, sysComments) : TableGetSQLScript(table);
            if (!string.IsNullOrEmpty(table.Description))
                table.SQLScript += isView ? MSSQLDescriptionUpdater.ViewGetDescriptionScript(table.Schema, table.Name, table.Description) : MSSQLDescriptionUpdater.TableGetDescriptionScript(table.Schema, table.Name, table.Description);

            return table;
        }

        private List<TableColumn> tableGetColumns(int tableId, List<MSSQLDescriptionCacheItem> descriptions, List<MSSQLSysObjectCacheItem> sysObjects, List<MSSQLColumnCacheItem> columns, List<MSSQLSysTypeCacheItem> sysTypes, List<MSSQLSysCommentCacheItem> sysComments)
        {
            var res = new List<TableColumn>();
            // Columns are taken in column id order, so both the list and the CREATE TABLE text
            // follow the table's declared order.
            foreach (var co in columns.Where(x => x.Id == tableId).OrderBy(x => x.ColumnId))
            {
                var column = new TableColumn(co);
                column.TypeName = typeName(co.Type, sysTypes);
                // The overload with a description type looks up column descriptions by table id
                // and column id.
                column.Description = MSSQLParserHelper.ElementGetDescription(tableId, co.ColumnId, (int)EObjectDescriptionType.Column, descriptions);

                var defaultObject = sysObjects.FirstOrDefault(x => x.Id == co.DefaultObject);
                // A DefaultObject of 0 means the column has no default. A nonzero id that is not
                // found in sysObjects is skipped as well.
                if (co.DefaultObject != 0 && defaultObject != null)
                {
                    // A default whose parent is this table gets its source text as the column's
                    // Default. Any other default object counts as a bound default, and only its
                    // name is kept.
                    if (defaultObject.ParentObject == tableId)
                    {
                        // a default constraint of the table
                        column.DefaultConstraint = defaultObject.Name;
                        column.Default = MSSQLParserHelper.GetProgrammabilitySQLScript(co.DefaultObject, sysComments);
                    }
                    else
                        column.BoundDefault = defaultObject.Name;
                }
                res.Add(column);
            }
            return res;
        }

        private List<ColumnIndex> tableGetIndexes(int tableId, string fileGroup, List<MSSQLDescriptionCacheItem> descriptions, List<MSSQLEasyIndexCacheItem> easyIndexes)
        {
            // easyIndexes holds one row per key column. Grouping by index id and joining the
            // Column values, in the order the rows appear, gives one ColumnIndex per index; rows
            // OrderId and LineNo give the list "OrderId, LineNo". The name and flags come from the
            // group's first row.
            return easyIndexes.Where(x => x.TableId == tableId).GroupBy(x => x.Id).Select(g =>
            {
                var first = g.First();
                return new ColumnIndex(first.Id, first.IndexName, string.Join(", ", g.Select(x => x.Column)), MSSQLParserHelper.ElementGetDescription(tableId, first.Id, (int)EObjectDescriptionType.Index, descriptions),
                    first.IsClustered, first.IsPrimary, first.IsUnique) { FileGroup = fileGroup };
            }).ToList();
        }

        private List<ForeignKey> tableGetForeignKeys(int tableId, List<MSSQLDescriptionCacheItem> descriptions, List<MSSQLSysObjectCacheItem> sysObjects, List<MSSQLColumnCacheItem> columns, List<MSSQLForeignKeyConstraintCacheItem> foreignKeys)
        {
            // Foreign key rows also come one per column pair and are grouped by constraint id.
            // Both name lists are joined in row order, while the single column ids passed are
            // those of the group's first row only.
            return foreignKeys.Where(x => x.ParentTableId == tableId).GroupBy(x => x.Id).Select(g =>
            {
                var first = g.First();
                // The constraint's name and description are looked up by the constraint id; the
                // table names are looked up by the parent and the referenced table ids.
                return new ForeignKey(first.Id, objectName(first.Id, sysObjects),
                    string.Join(", ", g.Select(x => columnName(tableId, x.ParentColumnId, columns))), objectName(tableId, sysObjects), first.ParentColumnId,
                    objectName(first.ReferenceTableId, sysObjects), first.ReferenceTableId,
                    string.Join(", ", g.Select(x => columnName(x.ReferenceTableId, x.ReferenceColumnId, columns))), first.ReferenceColumnId,
                    MSSQLParserHelper.ElementGetDescription(first.Id, 0, descriptions));
            }).ToList();
        }

        /// <summary>
        /// A CREATE TABLE statement for the table's columns
        /// </summary>
        internal virtual string TableGetSQLScript(DatabaseTable table)
        {
            var res = new StringBuilder();
            // FullName is written exactly as the model holds it; only the column names get
            // brackets.
            res.AppendFormat("CREATE TABLE {0} (", table.FullName).AppendLine();
            // The type text comes from StoredProcedureParameter.FullDataType, so columns print
            // their size the same way parameters do. Default is written as stored, after the word
            // DEFAULT. Lines are joined with a comma and a newline, so the last column has no
            // trailing comma. Only columns, nullability and defaults appear in this text.
            res.Append(string.Join("," + Environment.NewLine, table.Columns.Select(c =>
                string.Format("    [{0}] {1}{2}{3}", c.Name, new StoredProcedureParameter { DataType = c.TypeName, Size = c.Size }.FullDataType,
                    c.IsNullable ? " NULL" : " NOT NULL", string.IsNullOrEmpty(c.Default) ? string.Empty : " DEFAULT " + c.Default))));
            res.AppendLine().Append(")");
            return res.ToString();
        }

        internal virtual List<StoredProcedure> StoredProceduresGetList(List<MSSQLSysObjectCacheItem> sysObjects)
        {
            return sysObjects.Where(x => isType(x, MSSQLObjectTypes.StoredProcedure)).OrderBy(x => x.Schema).ThenBy(x => x.Name).Select(x => new StoredProcedure(x)).ToList();
        }

        internal virtual List<SQLFunction> FunctionsGetList(List<MSSQLSysObjectCacheItem> sysObjects)
        {
            // Three function codes map to two kinds: the scalar code gives Scalar, and both the
            // inline and the multi-statement table codes give Table.
            return sysObjects.Where(x => isType(x, MSSQLObjectTypes.ScalarFunction, MSSQLObjectTypes.InlineTableFunction, MSSQLObjectTypes.TableFunction)).OrderBy(x => x.Schema).ThenBy(x => x.Name)
                .Select(x => new SQLFunction(x) { Type = isType(x, MSSQLObjectTypes.ScalarFunction) ? EFunctionType.Scalar : EFunctionType.Table }).ToList();
        }

        internal virtual List<StoredProcedureParameter> StoredProcedureGetParameters(StoredProcedure procedure, List<MSSQLColumnCacheItem> columns, List<MSSQLSysTypeCacheItem> sysTypes)
        {
            return getParameters<StoredProcedureParameter>(procedure.Id, columns, sysTypes);
        }

        internal virtual List<FunctionParameter> FunctionGetParameters(SQLFunction function, List<MSSQLColumnCacheItem> columns, List<MSSQLSysTypeCacheItem> sysTypes)
        {
            return getParameters<FunctionParameter>(function.Id, columns, sysTypes);
        }

        /// <summary>
        /// Mode is OUTPUT only when IsOutParam is exactly 1; every other value counts as INPUT.
        /// Parameters are ordered by column id, which is their declared position.
        /// </summary>
        private List<T> getParameters<T>(int id, List<MSSQLColumnCacheItem> columns, List<MSSQLSysTypeCacheItem> sysTypes) where T : StoredProcedureParameter, new()
        {
            // a table-valued function's result columns share its id; parameters alone are named with @
            return columns.Where(x => x.Id == id && x.Name.StartsWith("@")).OrderBy(x => x.ColumnId)
                .Select(x => new T { Id = x.ColumnId, Name = x.Name, DataType = typeName(x.Type, sysTypes), Size = x.Size, Mode = x.IsOutParam == 1 ? "OUTPUT" : "INPUT" }).ToList();
        }

        internal virtual List<SQLDefault> DefaultsGetList(List<MSSQLDescriptionCacheItem> descriptions, List<MSSQLSysObjectCacheItem> sysObjects, List<MSSQLSysCommentCacheItem> sysComments)
        {
            // bound defaults stand alone; default constraints belong to a table
            return sysObjects.Where(x => isType(x, MSSQLObjectTypes.Default) && x.ParentObject == 0).OrderBy(x => x.Schema).ThenBy(x => x.Name).Select(x =>
            {
                // The script is the default's stored source, followed by its
                // sp_addextendedproperty batch when the default has a description.
                var res = new SQLDefault(x) { Description = MSSQLParserHelper.ElementGetDescription(x.Id, 0, descriptions), SQLScript = MSSQLParserHelper.GetProgrammabilitySQLScript(x.Id, sysComments) };
                if (!string.IsNullOrEmpty(res.Description)) res.SQLScript += MSSQLDescriptionUpdater.DefaultGetDescriptionScript(res.Schema, res.Name, res.Description);
                return res;
            }).ToList();
        }

        /// <summary>
        /// Schemas are ordered by name. Each one gets its description by schema id and a script
        /// built from its owner name through SchemaGetSQLScript.
        /// </summary>
        internal virtual List<Schema> SchemaGetList(int serverMainVersion, List<MSSQLSchemaCacheItem> schemas, List<MSSQLDescriptionCacheItem> descriptions)
        {
            return schemas.OrderBy(x => x.Name).Select(x =>
            {
                var schema = new Schema(x, MSSQLParserHelper.ElementGetDescription(x.Id, 0, descriptions));
                schema.SQLScript = SchemaGetSQLScript(schema, x.OwnerName);
                return schema;
            }).ToList();
        }

        #endregion
    }
}
