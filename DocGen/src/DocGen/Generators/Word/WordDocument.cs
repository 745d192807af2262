/*
 * Builds Open XML Wordprocessing tables that describe database objects: stored procedure
 * parameters, a SQL script split into batches, index and column rows, and file groups. Each table
 * method starts from createEmptyTable, appends a header row styled TableHeader, then one
 * Simple-styled row per item, in list order. Cells come from createCell with the same margin
 * arguments throughout, so tables look alike. The index and column builders return a bare TableRow
 * that the caller must append to a table it owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Text.RegularExpressions;
using SQLManager.SQLDocClasses.TreeViewObjects;
using DBWrapper.Classes;

namespace DocGen.Generators.Word
{
    internal partial class WordGenerator
    {

        #region Table Generation

        /// <summary>
        /// Three columns whose header captions are passed in; an empty list yields a header-only
        /// table, and a null list throws when the foreach starts.
        /// </summary>
        private static OpenXmlElement getSPParametersTable(List<StoredProcedureParameter> parameters, string name, string type, string mode)
        {
            Table table = createEmptyTable();

            TableRow row = new TableRow();
            // Header and data cells get the same width and margin arguments so the columns line
            // up; only the style differs.
            TableCell titlecell1 = createCell(new Text(name), 1, TableWidthUnitValues.Pct, 40, 40, 0, 0, TableCellStyles.TableHeader, OnOffOnlyValues.On);
            TableCell titlecell2 = createCell(new Text(type), 1, TableWidthUnitValues.Pct, 40, 40, 0, 0, TableCellStyles.TableHeader, OnOffOnlyValues.On);
            TableCell titlecell3 = createCell(new Text(mode), 1, TableWidthUnitValues.Pct, 40, 40, 0, 0, TableCellStyles.TableHeader, OnOffOnlyValues.On);

            row.Append(titlecell1);
            row.Append(titlecell2);
            row.Append(titlecell3);
            table.Append(row);

            foreach (StoredProcedureParameter param in parameters)
            {
                TableRow newrow = new TableRow();
                // FullDataType fills the type column, not a bare type name.
                TableCell cell1 = createCell(new Text(param.Name), 1, TableWidthUnitValues.Pct, 40, 40, 0, 0, TableCellStyles.Simple, OnOffOnlyValues.On);
                TableCell cell2 = createCell(new Text(param.FullDataType), 1, TableWidthUnitValues.Pct, 40, 40, 0, 0, TableCellStyles.Simple, OnOffOnlyValues.On);
                TableCell cell3 = createCell(new Text(param.Mode), 1, TableWidthUnitValues.Pct, 40, 40, 0, 0, TableCellStyles.Simple, OnOffOnlyValues.On);
                newrow.Append(cell1);
                newrow.Append(cell2);
                newrow.Append(cell3);
                table.Append(newrow);
            }

            return table;
        }

        /// <summary>
        /// Puts the whole script in one cell of one row, with each batch as its own paragraph
        /// inside that cell.
        /// </summary>
        private static OpenXmlElement getSQLScriptTable(string SQLScript)
        {
            Table table = createEmptyTable();

            TableRow newrow = new TableRow();
            TableCell cell = new TableCell();

            // The width uses Pct units and NoWrap is on, so long SQL lines are not wrapped inside
            // the cell.
            TableCellProperties Prop = new TableCellProperties();
            TableCellWidth TableCellWidth3 = new TableCellWidth() { Width = StringProtection.StringDecryptor.DecryptStringUTF8("zjY="), Type = TableWidthUnitValues.Pct };
            NoWrap NoWrap1 = new NoWrap() { Val = OnOffOnlyValues.On };
            Prop.Append(TableCellWidth3);
            Prop.Append(NoWrap1);

            cell.Append(Prop);

            // With Multiline, ^ and $ match at line breaks, so only a line holding GO alone, with
            // optional whitespace, splits batches and the GO itself is dropped. The match is
            // case-sensitive, so a line with "go" stays in the text.
            string[] lines = Regex.Split(SQLScript, @"^\s*GO\s*$", RegexOptions.Multiline);
            foreach (string line in lines)
            {
                // Skips pieces that are empty or only whitespace. For example, a script ending in
                // a GO line leaves an empty last piece.
                if (string.IsNullOrEmpty(line.Trim())) continue;

                // Zero spacing before and after keeps the batch paragraphs stacked with no gaps.
                ParagraphProperties paraProperties = new ParagraphProperties(new OpenXmlElement[1] { createSpacing(0, 0) });
                // A case-sensitive substring test, checked in this order. A batch containing both
                // CREATE and GRANT gets the 800 indent, and other batches get none.
                if (line.Contains("CREATE"))
                {
                    paraProperties.Append(createIndentation(800, 0));
                }
                else if (line.Contains("GRANT"))
                {
                    paraProperties.Append(createIndentation(400, 0));
                }
                paraProperties.Append(createJustification(JustificationValues.Left));

                cell.Append(createParagraph(line, paraProperties, true));
            }

            newrow.Append(cell);
            table.Append(newrow);

            return table;
        }

        /// <summary>
        /// Five cells of 1200 dxa each; dxa is twentieths of a point, so each is 60 pt and the row
        /// is 6000 dxa. The caller picks CellStyle, so the same builder makes header and data rows.
        /// The argument order is the column order.
        /// </summary>
        private static OpenXmlElement createIndexRow(string Name, string Column, string IsUnique, string IsPrimary, string IsClustered, string CellStyle)
        {
            TableRow newrow = new TableRow();
            TableCell cell1 = createCell(new Text(Name),1200, TableWidthUnitValues.Dxa, 40,40,0,0,CellStyle, OnOffOnlyValues.On);
            TableCell cell2 = createCell(new Text(Column), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell3 = createCell(new Text(IsUnique), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell4 = createCell(new Text(IsPrimary), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell5 = createCell(new Text(IsClustered), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            newrow.Append(cell1);
            newrow.Append(cell2);
            newrow.Append(cell3);
            newrow.Append(cell4);
            newrow.Append(cell5);
            return newrow;
        }

        /// <summary>
        /// Same scheme as createIndexRow with six cells, so the row totals 7200 dxa, which is 360
        /// pt or 5 inches.
        /// </summary>
        private static OpenXmlElement createColumnRow(string Name, string Type, string MaxLength, string Size, string IsNullable, string Default, string CellStyle)
        {
            TableRow newrow = new TableRow();
            TableCell cell1 = createCell(new Text(Name), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell2 = createCell(new Text(Type), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell3 = createCell(new Text(MaxLength), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell4 = createCell(new Text(Size), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell5 = createCell(new Text(IsNullable), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            TableCell cell6 = createCell(new Text(Default), 1200, TableWidthUnitValues.Dxa, 40, 40, 0, 0, CellStyle, OnOffOnlyValues.On);
            newrow.Append(cell1);
            newrow.Append(cell2);
            newrow.Append(cell3);
            newrow.Append(cell4);
            newrow.Append(cell5);
            newrow.Append(cell6);
            return newrow;
        }
        
        /// <summary>
        /// Row building goes through createFileGroupTableRow, with the header captions passed in
        /// and each group turned into strings.
        /// </summary>
        private static OpenXmlElement getFileGroupsTable(List<DatabaseFileGroupItem> FileGroups, string HeaderName, string HeaderFilesCount, string HeaderGroupSize, 
                                                                string HeaderIsReadOnly, string HeaderIsDefault)
        {
            Table table = createEmptyTable();

            table.Append(createFileGroupTableRow(HeaderName,HeaderFilesCount,HeaderGroupSize,HeaderIsReadOnly,HeaderIsDefault,TableCellStyles.TableHeader));

            foreach (DatabaseFileGroupItem dfgroup in FileGroups)
            {
                // "F2" gives two decimals, so 12.5 becomes "12.50" in the current culture, whose
                // decimal separator may be a comma. The bool values print as "True" or "False".
                table.Append(createFileGroupTableRow(dfgroup.Name, dfgroup.FilesCount.ToString(), dfgroup.GroupSize.ToString("F2"), dfgroup.IsReadOnly.ToString(),
                                                        dfgroup.IsDefault.ToString(), TableCellStyles.Simple));
            }

            return table;
        }
        #endregion
    }
}
