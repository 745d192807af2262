/*
 * Writes MS_Description extended properties in two ways. UpdateDescription runs a batch on a live
 * connection; the batch updates the property when fn_listextendedproperty finds it and adds it
 * otherwise. GetDescriptionScript and its per-object wrappers touch no connection: they only
 * return sp_addextendedproperty text, which callers append to an object's generated script. Both
 * take the object's location as a flat list of alternating level types and names. For the live
 * batch, levelValue fills the missing levels with NULL; the script form writes only the complete
 * pairs it is given.
 */
using System;
using System.Data.SqlClient;
using System.Text;

namespace DBWrapper.Parsers.MSSQL
{
    /// <summary>
    /// Descriptions are the MS_Description extended property of an object, found by up to three
    /// levels of type and name (for example SCHEMA dbo, TABLE Orders, COLUMN Id).
    /// </summary>
    internal static class MSSQLDescriptionUpdater
    {
        internal const String PropertyName = "MS_Description";

        /// <summary>
        /// The same seven level parameters feed both the existence check and whichever procedure
        /// runs, so a second call for the same object takes the update branch instead of adding the
        /// property again.
        /// </summary>
        private const String updateScript =
            "IF EXISTS (SELECT 1 FROM ::fn_listextendedproperty(N'MS_Description', @level0type, @level0name, @level1type, @level1name, @level2type, @level2name)) " +
            "EXEC sp_updateextendedproperty N'MS_Description', @value, @level0type, @level0name, @level1type, @level1name, @level2type, @level2name " +
            "ELSE EXEC sp_addextendedproperty N'MS_Description', @value, @level0type, @level0name, @level1type, @level1name, @level2type, @level2name";

        /// <summary>
        /// Sets the description of the object the levels name, creating it when it is not there yet.
        /// </summary>
        /// <param name="levels">Pairs of a level's type and name, from level 0 on</param>
        internal static Int32 UpdateDescription(SqlConnection connection, String description, params String[] levels)
        {
            using (var cmd = new SqlCommand(updateScript, connection))
            {
                // A null description is stored as an empty string, so @value is never bound as
                // NULL.
                cmd.Parameters.AddWithValue("@value", description ?? String.Empty);
                // All three levels are always bound, since the batch names every parameter. Types
                // sit at even indexes and names at odd ones, so level 1 reads indexes 2 and 3. For
                // example SCHEMA, dbo, TABLE, Orders leaves both level 2 parameters as DBNull.
                for (int level = 0; level < 3; level++)
                {
                    cmd.Parameters.AddWithValue("@level" + level + "type", levelValue(levels, level * 2));
                    cmd.Parameters.AddWithValue("@level" + level + "name", levelValue(levels, level * 2 + 1));
                }
                return cmd.ExecuteNonQuery();
            }
        }

        private static Object levelValue(String[] levels, int index)
        {
            // An index past the end of the array, or a null entry, becomes DBNull.Value. An
            // odd-length array therefore leaves its last type without a name.
            return index < levels.Length && levels[index] != null ? (Object)levels[index] : DBNull.Value;
        }

        /// <summary>
        /// The statement that sets the description, as it is written into an object's script.
        /// </summary>
        internal static String GetDescriptionScript(String description, params String[] levels)
        {
            var res = new StringBuilder();
            // GO lines before and after make the statement a batch of its own once it is appended
            // after an object's CREATE text.
            res.AppendLine().AppendLine("GO");
            res.AppendFormat("EXEC sys.sp_addextendedproperty @name = N'{0}', @value = N'{1}'", PropertyName, quote(description));
            // Only complete type and name pairs are written: with SCHEMA, dbo, TABLE, i reaches 2,
            // then 3 < 3 fails, so the trailing TABLE is dropped. i / 2 gives the level number, so
            // the first pair is level 0.
            for (int i = 0; i + 1 < levels.Length; i += 2)
                res.AppendFormat(", @level{0}type = N'{1}', @level{0}name = N'{2}'", i / 2, levels[i], quote(levels[i + 1]));
            res.AppendLine().AppendLine("GO");
            return res.ToString();
        }

        private static String quote(String text)
        {
            // Doubles each single quote so the text stays inside the N'...' literal, for example
            // it's becomes it''s. A null text gives an empty string.
            return (text ?? String.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Each wrapper fixes the level types. Objects inside a schema use SCHEMA and then their
        /// own kind, while schemas and users are described at a single level.
        /// </summary>
        internal static String TableGetDescriptionScript(String schema, String table, String description)
        {
            return GetDescriptionScript(description, "SCHEMA", schema, "TABLE", table);
        }

        internal static String ViewGetDescriptionScript(String schema, String view, String description)
        {
            return GetDescriptionScript(description, "SCHEMA", schema, "VIEW", view);
        }

        internal static String StoredProcedureGetDescriptionScript(String schema, String procedure, String description)
        {
            return GetDescriptionScript(description, "SCHEMA", schema, "PROCEDURE", procedure);
        }

        internal static String FunctionGetDescriptionScript(String schema, String function, String description)
        {
            return GetDescriptionScript(description, "SCHEMA", schema, "FUNCTION", function);
        }

        internal static String DefaultGetDescriptionScript(String schema, String defaults, String description)
        {
            return GetDescriptionScript(description, "SCHEMA", schema, "DEFAULT", defaults);
        }

        internal static String SchemaGetDescriptionScript(String schema, String description)
        {
            return GetDescriptionScript(description, "SCHEMA", schema);
        }

        internal static String UserGetDescriptionScript(String user, String description)
        {
            return GetDescriptionScript(description, "USER", user);
        }
    }
}
