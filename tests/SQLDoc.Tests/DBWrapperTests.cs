/*
 * Unit tests of the MSSQL side of the database wrapper. Most tests build by hand the cache lists a
 * parser would otherwise read from a server, then check how MSSQLParserHelper and MSSQLParserQuery
 * join them into tables, procedures, functions, triggers and file groups. The SysObject helper
 * fills the long system-object constructor, so each case names only the id, name, type, parent and
 * trigger flags. FileParser overrides the two server queries of the 2008 parser, which lets
 * DatabaseGetFilesInfo run with a null connection. Only the connection test tries to reach a
 * server, and it expects that to fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using DBTypes.Enums;
using DBWrapper;
using DBWrapper.Cache;
using DBWrapper.Classes;
using DBWrapper.Parsers.MSSQL;
using Xunit;

namespace SQLDoc.Tests
{
    public class DBWrapperTests
    {
        /// <summary>
        /// Every object gets schema "dbo" and fixed create and modify dates. The argument after the
        /// two 1s is 1 only when type is exactly "U", so the "U " with a trailing space used for
        /// Orders below gives 0.
        /// </summary>
        private static MSSQLSysObjectCacheItem SysObject(int id, string name, string type, int parent = 0, int update = 0, int delete = 0, int insert = 0, int after = 0, int insteadOf = 0)
        {
            return new MSSQLSysObjectCacheItem(id, name, type, parent, 1, "dbo", update, delete, insert, after, insteadOf, 1, 1, type == "U" ? 1 : 0, new DateTime(2020, 1, 2), new DateTime(2021, 3, 4));
        }

        [Fact]
        public void WithoutAServerTheConnectionTestFails()
        {
            // the connection string formats are hidden strings, so no server can be reached here
            var connector = new MSSqlConnector("localhost", "sa", "secret");
            // A failed connection must come back as false; an exception would fail the test.
            Assert.False(connector.TestConnection());
        }

        /// <summary>
        /// Flags are given in the order update, delete, insert, after, insteadOf. In the first row
        /// all three actions are set and UPDATE is expected. When every flag is 0, both Action and
        /// Type are expected to be NONE.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 1, 1, 0, ETriggerAction.UPDATE, ETriggerType.AFTER)]   // update wins over delete and insert
        [InlineData(0, 1, 1, 0, 1, ETriggerAction.DELETE, ETriggerType.INSTEAD)] // delete wins over insert
        [InlineData(0, 0, 1, 1, 1, ETriggerAction.INSERT, ETriggerType.AFTER)]   // after wins over instead of
        [InlineData(0, 0, 0, 0, 0, ETriggerAction.NONE, ETriggerType.NONE)]
        public void ATriggersActionAndTypeComeFromItsFlags(int update, int delete, int insert, int after, int insteadOf, ETriggerAction action, ETriggerType type)
        {
            var trigger = new TableTrigger(SysObject(7, "trg", "TR", 1, update, delete, insert, after, insteadOf));
            Assert.Equal(action, trigger.Action);
            Assert.Equal(type, trigger.Type);
            // FullName is expected as the schema and name in brackets, joined by a colon rather
            // than a dot.
            Assert.Equal("[dbo:trg]", trigger.FullName);
        }

        [Fact]
        public void DescriptionsAndCollationsAreFoundInTheCaches()
        {
            // Entries are object id, minor id, a class number and the text. Entries 10/2/6 and
            // 10/2/4 share a minor id, so the two-argument lookup is expected to pick the class 6
            // entry and the three-argument lookup the class 4 one. An unknown object gives an
            // empty string, not null.
            var descriptions = new List<MSSQLDescriptionCacheItem>
            {
                new MSSQLDescriptionCacheItem(10, 0, 3, "the table"),
                new MSSQLDescriptionCacheItem(10, 2, 6, "an index"),
                new MSSQLDescriptionCacheItem(10, 2, 4, "a column"),
            };
            Assert.Equal("the table", MSSQLParserHelper.ElementGetDescription(10, descriptions));
            Assert.Equal("an index", MSSQLParserHelper.ElementGetDescription(10, 2, descriptions));
            Assert.Equal("a column", MSSQLParserHelper.ElementGetDescription(10, 2, 4, descriptions));
            Assert.Equal(string.Empty, MSSQLParserHelper.ElementGetDescription(11, descriptions));

            var columns = new List<MSSQLColumnCacheItem>
            {
                new MSSQLColumnCacheItem(9, 1, "a", 10, 0, "Latin1", 1, 0, 10, 0),
                new MSSQLColumnCacheItem(10, 1, "b", 10, 0, "Cyrillic", 1, 0, 10, 0),
                new MSSQLColumnCacheItem(10, 2, "c", 10, 0, "Greek", 1, 0, 10, 0),
            };
            // Table 10 has "Cyrillic" on column 1, which is also its first entry, and "Greek" on
            // column 2; only the first is expected. Table 12 has no columns and gives an empty
            // string.
            Assert.Equal("Cyrillic", MSSQLParserHelper.TableGetCollation(10, columns));
            Assert.Equal(string.Empty, MSSQLParserHelper.TableGetCollation(12, columns));
        }

        /// <summary>
        /// Replaces the two queries that would read the server, so the connection argument is never
        /// used.
        /// </summary>
        private class FileParser : MSSQLDatabaseParser2008
        {
            internal override List<FileGroupInfo> DatabaseGetGroups(SqlConnection connection)
            {
                return new List<FileGroupInfo> { new FileGroupInfo(1, "PRIMARY", 0, 0, false, true), new FileGroupInfo(2, "ARCHIVE", 0, 0, true, false) };
            }

            internal override List<DatabaseFileInfo> DatabaseGetFiles(SqlConnection connection)
            {
                // FileGrowth takes the raw values; the expected results below show (-1, 10, true)
                // as 10 percent with no maximum, (1280, 128, false) as 1 MB steps up to 10 MB, a
                // factor of 128, and a growth of 0 as auto growth off.
                return new List<DatabaseFileInfo>
                {
                    new DatabaseFileInfo("data1", "d1.mdf", 1, "", EDatabaseFileType.Data, 100, MSSQLDatabaseParser.FileGrowth(-1, 10, true)),
                    new DatabaseFileInfo("data2", "d2.ndf", 1, "", EDatabaseFileType.Data, 50.5m, MSSQLDatabaseParser.FileGrowth(1280, 128, false)),
                    new DatabaseFileInfo("log", "l.ldf", 0, "", EDatabaseFileType.Log, 20, MSSQLDatabaseParser.FileGrowth(640, 0, false)),
                };
            }
        }

        [Fact]
        public void FileGroupsCountAndSumTheirFiles()
        {
            // Null is passed as the connection; it works only because the overrides above ignore
            // it.
            var info = new FileParser().DatabaseGetFilesInfo(null);
            List<FileGroupInfo> groups = info.Groups;
            List<DatabaseFileInfo> files = info.Files;

            // PRIMARY (id 1) holds data1 and data2, so 2 files and 100 + 50.5 = 150.5. ARCHIVE has
            // no files, so its count is 0.
            Assert.Equal(2, groups[0].FilesCount);
            Assert.Equal(150.5m, groups[0].GroupSize);
            Assert.Equal(0, groups[1].FilesCount);
            // The log file's group id 0 matches no group, so its group name is expected to be
            // empty.
            Assert.Equal(new[] { "PRIMARY", "PRIMARY", "" }, files.Select(x => x.Group));

            // growth: percent, pages to MB, none
            Assert.Equal(new object[] { EGrowthUnit.Percent, 10L, -1L }, new object[] { files[0].Growth.GrowthUnit, files[0].Growth.GrowthValue, files[0].Growth.MaxSize });
            Assert.Equal(new object[] { EGrowthUnit.MB, 1L, 10L }, new object[] { files[1].Growth.GrowthUnit, files[1].Growth.GrowthValue, files[1].Growth.MaxSize });
            Assert.False(files[2].Growth.EnableAutoGrowth);
        }

        [Fact]
        public void ATablesDetailsAreJoinedFromTheCaches()
        {
            // The FK, the DF default and the trigger have Orders (10) as their parent. "Zero" is a
            // default object with no parent. The trigger sets insert and after.
            var sysObjects = new List<MSSQLSysObjectCacheItem>
            {
                SysObject(10, "Orders", "U "), SysObject(20, "Customers", "U"), SysObject(30, "FK_Orders_Customers", "F", 10),
                SysObject(40, "DF_Orders_Date", "D", 10), SysObject(50, "Zero", "D"), SysObject(60, "trgOrders", "TR", 10, insert: 1, after: 1),
            };
            // Listed out of column order on purpose. Date points at object 40, a default whose
            // parent is the table, and is expected to report it as DefaultConstraint. CustomerId
            // points at 50, which has no parent, and is expected to report it as BoundDefault.
            // Column Id belongs to table 20 and must not show up on Orders.
            var columns = new List<MSSQLColumnCacheItem>
            {
                new MSSQLColumnCacheItem(10, 2, "CustomerId", 10, 50, null, 56, 1, 4, 0),
                new MSSQLColumnCacheItem(10, 1, "Date", 0, 40, null, 61, 0, 8, 0),
                new MSSQLColumnCacheItem(20, 1, "Id", 10, 0, null, 56, 0, 4, 0),
            };
            var types = new List<MSSQLSysTypeCacheItem> { new MSSQLSysTypeCacheItem(56, "int", null), new MSSQLSysTypeCacheItem(61, "datetime", null) };
            // The text of object 40 becomes Date's default value, and the text of object 60
            // becomes the trigger's script.
            var comments = new List<MSSQLSysCommentCacheItem> { new MSSQLSysCommentCacheItem(40, "(getdate())", 1), new MSSQLSysCommentCacheItem(60, "CREATE TRIGGER", 1) };
            // Entry 10/1/6 ("Key") is expected on the index with id 1, not on column 1. That is
            // why Date's description stays empty.
            var descriptions = new List<MSSQLDescriptionCacheItem> { new MSSQLDescriptionCacheItem(10, 0, 3, "All orders"), new MSSQLDescriptionCacheItem(10, 2, 4, "Who ordered"), new MSSQLDescriptionCacheItem(10, 1, 6, "Key") };
            // FK object 30 links table 10 column 2 (CustomerId) to table 20 column 1
            // (Customers.Id).
            var foreignKeys = new List<MSSQLForeignKeyConstraintCacheItem> { new MSSQLForeignKeyConstraintCacheItem(30, 10, 20, 2, 1) };
            // One row per key column of the same index. The two rows are expected to merge into
            // one index whose Column lists "Date, CustomerId" in row order.
            var indexes = new List<MSSQLEasyIndexCacheItem> { new MSSQLEasyIndexCacheItem(1, "PK_Orders", "Date", 10, true, true, true), new MSSQLEasyIndexCacheItem(1, "PK_Orders", "CustomerId", 10, true, true, true) };
            var fileGroups = new List<MSSQLFileGroupToObjectCacheItem> { new MSSQLFileGroupToObjectCacheItem(10, 1, "PRIMARY") };

            // The lookup name carries the schema. Several caches are null and the full-text and
            // row-count lists are empty, so this path must work without them.
            var table = new MSSQLParserQuery().TableGetInfo("dbo.Orders", false, descriptions, null, null, sysObjects, columns, null, types, comments,
                new List<MSSQLFullTextCacheItem>(), new List<MSSQLRowsCountCacheItem>(), null, foreignKeys, fileGroups, indexes);

            Assert.Equal("All orders", table.Description);
            // Columns come out ordered by column id, not in list order, and table 20's column is
            // left out.
            Assert.Equal(new[] { "Date", "CustomerId" }, table.Columns.Select(x => x.Name));
            Assert.Equal(new[] { "datetime", "int" }, table.Columns.Select(x => x.TypeName));
            Assert.Equal(new[] { "", "Who ordered" }, table.Columns.Select(x => x.Description));
            Assert.Equal(new[] { "DF_Orders_Date", "(getdate())", "" }, new[] { table.Columns[0].DefaultConstraint, table.Columns[0].Default, table.Columns[0].BoundDefault });
            Assert.Equal("Zero", table.Columns[1].BoundDefault);

            var index = Assert.Single(table.Indexes);
            // an index's INCLUDE columns are no key columns
            Assert.Contains("ic.is_included_column = 0", new MSSQLCacheParser2008().GetEasyIndexesScript);
            Assert.Equal(new object[] { "PK_Orders", "Date, CustomerId", "Key", "PRIMARY" }, new object[] { index.Name, index.Column, index.Description, index.FileGroup });

            var foreignKey = Assert.Single(table.ForeignKeys);
            Assert.Equal(new[] { "FK_Orders_Customers", "CustomerId", "Customers", "Id" }, new[] { foreignKey.Name, foreignKey.Column, foreignKey.ConnectedTable, foreignKey.ConnectedColumn });

            var trigger = Assert.Single(table.Triggers);
            Assert.Equal(new object[] { ETriggerAction.INSERT, "CREATE TRIGGER" }, new object[] { trigger.Action, trigger.SQLScript });

            // The generated CREATE script writes the type, NOT NULL and the default text inline.
            Assert.Contains("[Date] datetime NOT NULL DEFAULT (getdate())", table.SQLScript);
            Assert.Contains("@level1type = N'TABLE', @level1name = N'Orders'", table.SQLScript);
            // Called with the bare name, true and null lists, the method must give null rather
            // than throw.
            Assert.Null(new MSSQLParserQuery().TableGetInfo("Orders", true, descriptions, null, null, sysObjects, columns, null, types, comments, null, null, null, foreignKeys, fileGroups, indexes));
        }

        [Fact]
        public void AProceduresScriptParametersAndDescriptionComeFromTheCaches()
        {
            var sysObjects = new List<MSSQLSysObjectCacheItem> { SysObject(70, "GetOrders", "P") };
            // @count is column 2 with 1 as its last argument. @name is column 1 with type 231 and
            // length -1.
            var columns = new List<MSSQLColumnCacheItem>
            {
                new MSSQLColumnCacheItem(70, 2, "@count", 10, 0, null, 56, 1, 4, 1),
                new MSSQLColumnCacheItem(70, 1, "@name", -1, 0, null, 231, 1, -1, 0),
            };
            var types = new List<MSSQLSysTypeCacheItem> { new MSSQLSysTypeCacheItem(56, "int", null), new MSSQLSysTypeCacheItem(231, "nvarchar", null) };
            // The pieces are listed out of order. The script must join them by their sequence
            // number (1, then 2) with no separator between them.
            var comments = new List<MSSQLSysCommentCacheItem> { new MSSQLSysCommentCacheItem(70, " AS SELECT 1", 2), new MSSQLSysCommentCacheItem(70, "CREATE PROCEDURE GetOrders", 1) };
            var descriptions = new List<MSSQLDescriptionCacheItem> { new MSSQLDescriptionCacheItem(70, 0, 3, "Lists the customer's orders") };

            var procedure = new MSSQLParserQuery().StoredProcedureGetInfo(new StoredProcedure(sysObjects[0]), descriptions, comments, columns, types, sysObjects);

            Assert.StartsWith("CREATE PROCEDURE GetOrders AS SELECT 1", procedure.SQLScript);
            // The apostrophe in the description must be doubled inside the N'' literal.
            Assert.Contains("@value = N'Lists the customer''s orders', @level0type = N'SCHEMA', @level0name = N'dbo', @level1type = N'PROCEDURE'", procedure.SQLScript);
            // Parameters are ordered by column id. A length of -1 gives "(max)", int gets no
            // length suffix, and a last argument of 1 gives OUTPUT.
            Assert.Equal(new[] { "@name", "@count" }, procedure.Parameters.Select(x => x.Name));
            Assert.Equal(new[] { "nvarchar(max)", "int" }, procedure.Parameters.Select(x => x.FullDataType));
            Assert.Equal(new[] { "INPUT", "OUTPUT" }, procedure.Parameters.Select(x => x.Mode));
            Assert.Equal(4, procedure.Properties.Count);

            // a table-valued function's result columns are no parameters
            columns.Add(new MSSQLColumnCacheItem(80, 1, "Total", 10, 0, null, 56, 1, 4, 0));
            columns.Add(new MSSQLColumnCacheItem(80, 1, "@year", 10, 0, null, 56, 1, 4, 0));
            var function = new MSSQLParserQuery().FunctionGetParameters(new SQLFunction(SysObject(80, "Totals", "TF")), columns, types);
            Assert.Equal("@year", Assert.Single(function).Name);
        }
    }
}
