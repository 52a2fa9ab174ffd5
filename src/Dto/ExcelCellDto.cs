/*
 * Holds one spreadsheet cell: its column index, its raw value and a link back to the row that
 * ExcelRecordDto.AddCell sets.
 */
namespace Belnedex.Revit.Infrastructure.Common.Dto
{
    internal class ExcelCellDto
    {
        public ExcelCellDto(int index)
        {
            Index = index;
        }
        public int Index { get; }
        public object Value { get; set; }
        public ExcelRecordDto Record { get; set; }

        public string ToStringValue()
        {
            return Value?.ToString() ?? string.Empty;
        }
        public override string ToString()
        {
            // For example "3,2: abc". The row part stays blank until the cell is added to a
            // record.
            return $"{Record?.Index},{Index}: {Value}";
        }
    }
}
