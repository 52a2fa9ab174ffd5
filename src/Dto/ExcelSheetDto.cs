/*
 * Represents one worksheet as rows keyed and sorted by row index. It reads a cell as a string or
 * an integer by row and column, falling back to empty or zero when the row, the cell or a number
 * is absent.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belnedex.Revit.Infrastructure.Common.Dto
{
    internal class ExcelSheetDto
    {
        /// <summary>
        /// RowCount counts these entries, not the highest index, so rows 1, 2 and 5 give 3.
        /// ColumnCount reads only the cell count of the lowest-indexed row.
        /// </summary>
        private IDictionary<int, ExcelRecordDto> _records = new SortedDictionary<int, ExcelRecordDto>();
        public ExcelSheetDto(string name)
        {
            Name = name;
        }
        /// <summary>
        /// シート名
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// 行数
        /// </summary>
        public int RowCount => _records.Count;
        /// <summary>
        /// 列数
        /// </summary>
        public int ColumnCount => _records.Any() ? _records.First().Value.ColumnCount : 0;
        /// <summary>
        /// すべての行
        /// </summary>
        public IEnumerable<ExcelRecordDto> Records
        {
            get
            {
                foreach (var r in _records.Values)
                {
                    yield return r;
                }
            }
        }
        public void AddRecord(ExcelRecordDto record)
        {
            record.Sheet = this;
            // A record whose row index is already present replaces the earlier one.
            _records[record.Index] = record;
        }

        public string ToStringValue(int row, int column)
        {
            if (_records.ContainsKey(row))
            {
                var cell = _records[row].GetCell(column);
                if (cell != null)
                {
                    return cell.ToStringValue();
                }
            }

            return string.Empty;
        }
        public int ToIntValue(int row, int column)
        {
            // Anything that is not a whole integer gives 0, such as "12.5", "" or a missing cell,
            // so a stored 0 cannot be told apart from a failed read.
            if (int.TryParse(ToStringValue(row, column), out var value))
            {
                return value;
            }
            return 0;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
