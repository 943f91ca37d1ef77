/*
 * Builds the workbook in one pass with the Open XML SDK. First it adds a workbook part. Then, for
 * each DataTable, it adds a worksheet part whose SheetData gets rows of inline-string cells,
 * followed by a Sheet entry that links that part into the workbook.
 */
using System.Data;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace CancerCDAValidationTool
{
    /// <summary>
    /// Writes a DataSet as an Excel workbook: one worksheet per table, named after the table, with
    /// a header row of column names and then the rows as text.
    /// </summary>
    public static class CreateExcelFile
    {
        public static bool CreateExcelDocument(DataSet ds, string excelFilename)
        {
            // Disposing the document at the end of the using block writes the package to disk, so
            // the file is only complete once the block ends.
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(excelFilename, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                // Sheet ids count up from 1 in table order, so a DataSet of three tables gets ids
                // 1, 2 and 3.
                uint sheetId = 1;
                foreach (DataTable dt in ds.Tables)
                {
                    WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    SheetData sheetData = new SheetData();
                    worksheetPart.Worksheet = new Worksheet(sheetData);

                    Row header = new Row();
                    foreach (DataColumn col in dt.Columns)
                        header.AppendChild(TextCell(col.ColumnName));
                    sheetData.AppendChild(header);
                    foreach (DataRow dr in dt.Rows)
                    {
                        Row row = new Row();
                        foreach (DataColumn col in dt.Columns)
                            row.AppendChild(TextCell(dr[col].ToString()));
                        sheetData.AppendChild(row);
                    }

                    // The Sheet's Id is the relationship id of the worksheet part, which ties the
                    // tab to its data.
                    sheets.AppendChild(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = sheetId++, Name = dt.TableName });
                }
                workbookPart.Workbook.Save();
            }
            // Returns true whenever no exception is thrown, so a failure shows up as an exception
            // and never as false.
            return true;
        }

        private static Cell TextCell(string text)
        {
            // Inline-string cells carry their text inside the cell itself, so no shared string
            // table part is needed.
            return new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) };
        }
    }
}
