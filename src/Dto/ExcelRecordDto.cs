/*
 * Represents one spreadsheet row as cells keyed and sorted by column index. Each added cell is
 * linked back to this row, and the row is linked to its sheet.
 */
using System.Collections.Generic;

namespace Belnedex.Revit.Infrastructure.Common.Dto
{
    internal class ExcelRecordDto
    {
        private IDictionary<int, ExcelCellDto> _cells = new SortedDictionary<int, ExcelCellDto>();
        public ExcelRecordDto(int index)
        {
            Index = index;
        }

        public int Index { get; }
        public ExcelSheetDto Sheet { get; set; }
        /// <summary>
        /// Counts stored cells, not the highest column index: cells at columns 1 and 5 give 2.
        /// </summary>
        public int ColumnCount => _cells.Count;
        public void AddCell(ExcelCellDto cell)
        {
            cell.Record = this;
            // A cell whose column index is already present replaces the earlier one.
            _cells[cell.Index] = cell;
        }

        public ExcelCellDto GetCell(int index)
        {
            if (_cells.ContainsKey(index))
            {
                return _cells[index];
            }
            // An absent column gives null rather than an exception.
            return null;
        }

        public override string ToString()
        {
            return $"{Sheet?.Name}, {Index}";
        }
    }


}
