/*
 * Reads an Excel workbook with ClosedXML into sheet, record and cell DTOs that hold text.
 * ReadBookAsync opens the file and passes each visible worksheet to ReadSheetAsync. ReadSheetAsync
 * walks every row and column up to the last used cell through ReadRecord and ReadCell, and
 * GetCellStringValue turns each cell into a string. The Task wrappers complete at once, so the
 * whole book is read before the workbook is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ClosedXML.Excel;
using Belnedex.Revit.Infrastructure.Common.Dto;
using System.Collections.ObjectModel;

namespace Belnedex.Revit.Infrastructure.Common.ClosedXML
{
    /// <summary>
    /// Excelファイルを読み込む
    /// </summary>
    internal static class ExcelReader
    {
        /// <summary>
        /// デフォルトの最大行Index
        /// </summary>
        private static int _defaultMaxRowIndex = 10000;

        /// <summary>
        /// デフォルトの最大列Index
        /// </summary>
        private static int _defaultMaxColumnIndex = 300;

        /// <summary>
        /// 指定したブックの表示されているシートを取得します
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public async static Task<IReadOnlyCollection<ExcelSheetDto>> ReadBookAsync(string filePath)
        {
            try
            {
                var tasks = new List<Task<ExcelSheetDto>>();
                using (var workBook = new XLWorkbook(filePath))
                {
                    // Hidden and very hidden sheets are left out, so callers cannot find them by
                    // name.
                    foreach (var workSheet in workBook.Worksheets.Where(x => x.Visibility == XLWorksheetVisibility.Visible))
                    {
                        tasks.Add(ReadSheetAsync(workSheet));
                    }
                    // This await runs inside the using block because the sheets are read from the
                    // open workbook.
                    var results = await Task.WhenAll(tasks);
                    return new ReadOnlyCollection<ExcelSheetDto>(results);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// シートからRecordとして読み込む
        /// </summary>
        /// <param name="workSheet"></param>
        /// <returns></returns>
        public static Task<ExcelSheetDto> ReadSheetAsync(IXLWorksheet workSheet)
        {
            int maxRowIndex = _defaultMaxRowIndex;
            int maxColumnIndex = _defaultMaxColumnIndex;
            // LastCellUsed is null for a sheet with no used cells. The fixed defaults then apply,
            // giving 10000 records of 300 blank cells each.
            var lastCell = workSheet.LastCellUsed();
            if (lastCell is not null)
            {
                // The grid is a rectangle from A1 to the last used cell; for example, a last cell
                // of C5 gives 5 records of 3 cells each, blanks included.
                maxRowIndex = lastCell.Address.RowNumber;
                maxColumnIndex = lastCell.Address.ColumnNumber;
            }
            var columnIndexes = Enumerable.Range(1, maxColumnIndex).ToList();
            var excelSheetDto = new ExcelSheetDto(workSheet.Name);
            for (int i = 1; i <= maxRowIndex; i++)
            {
                excelSheetDto.AddRecord(ReadRecord(workSheet, i, columnIndexes));
            }
            return Task.FromResult(excelSheetDto);
        }

        /// <summary>
        /// レコード(行)を取得します
        /// </summary>
        /// <param name="workSheet"></param>
        /// <param name="rowIndex">指定する行のインデックス(1始まり)</param>
        /// <returns></returns>
        public static ExcelRecordDto ReadRecord(IXLWorksheet workSheet, int rowIndex, IEnumerable<int> columnIndexes)
        {
            // The record keeps the 1-based row number, and each cell keeps its column number.
            var excelRecordDto = new ExcelRecordDto(rowIndex);
            foreach (var column in columnIndexes)
            {
                var excelCellDto = ReadCell(workSheet, rowIndex, column);
                excelRecordDto.AddCell(excelCellDto);
            }
            return excelRecordDto;
        }

        /// <summary>
        /// セルの値を取得する
        /// </summary>
        /// <param name="workSheet"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public static ExcelCellDto ReadCell(IXLWorksheet workSheet, int rowIndex, int columnIndex)
        {
            var excelCellDto = new ExcelCellDto(columnIndex);
            excelCellDto.Value = GetCellStringValue(workSheet, rowIndex, columnIndex);
            return excelCellDto;
        }

        /// <summary>
        /// 指定した範囲が空かどうかを判定します
        /// </summary>
        /// <param name="workSheet"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndexes"></param>
        /// <returns></returns>
        public static bool IsEmptyRow(IXLWorksheet workSheet, int rowIndex, IEnumerable<int> columnIndexes)
        {
            // Returns false at the first non-blank cell. An all-whitespace row, or an empty column
            // list, gives true.
            foreach (var columnIndex in columnIndexes)
            {
                if (!string.IsNullOrWhiteSpace(GetCellStringValue(workSheet, rowIndex, columnIndex)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 指定したセルの文字列値を取得します
        /// </summary>
        /// <param name="workSheet"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public static string GetCellStringValue(IXLWorksheet workSheet, int rowIndex, int columnIndex)
        {
            try
            {
                // For a formula cell, CachedValue gives the last calculated result rather than the
                // formula text.
                var cell = workSheet.Cell(rowIndex, columnIndex);
                var value = cell.CachedValue;
                switch (cell.DataType)
                {
                    case XLDataType.Blank:
                        return string.Empty;
                    case XLDataType.Boolean:
                        return value.GetBoolean().ToString();
                    case XLDataType.Number:
                        // Numbers are formatted with the current culture, so the decimal separator
                        // depends on the machine's settings.
                        return value.GetNumber().ToString();
                    case XLDataType.Text:
                        return value.GetText();
                    // Error cells read as empty strings, the same as blank cells.
                    case XLDataType.Error:
                        return string.Empty;
                    case XLDataType.DateTime:
                        // Dates lose their time part.
                        return value.GetDateTime().ToString("yyyy-MM-dd");
                    case XLDataType.TimeSpan:
                        return value.GetTimeSpan().ToString();
                    default:
                        return value.GetText();
                }
            }
            catch (Exception)
            {
                // Any exception while reading a cell gives an empty string, so failures look the
                // same as blank cells.
                return string.Empty;
            }
        }
    }
}
