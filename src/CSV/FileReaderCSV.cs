/*
 * Reads comma-separated text as UTF-8 from a file or a stream into a DataTable. The first line
 * names the columns and each later line becomes one row.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Belnedex.Revit.Infrastructure.Common.CSV
{
    internal static class FileReaderCSV
    {
        private static readonly char _separator = ',';
        /// <summary>
        /// CSVファイルをDataTableにロードします。
        /// </summary>
        /// <param name="filePath">CSVファイルのパス</param>
        /// <returns>CSVデータを含むDataTable</returns>
        public static DataTable LoadCsvToDataTable(string filePath)
        {
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return LoadCsvToDataTable(stream);
            }
        }
        /// <summary>
        /// ストリームからCSVをロードし、DataTable形式に変換します。
        /// </summary>
        /// <param name="stream">CSVデータを読み込むためのストリーム</param>
        /// <returns>CSVデータを含むDataTable</returns>
        public static DataTable LoadCsvToDataTable(Stream stream)
        {
            // A null stream gives an empty table with no columns.
            if (stream == null)
            {
                return new DataTable();
            }

            var allData = new List<string[]>();
            var sr = new StreamReader(stream, Encoding.UTF8);
            while (!sr.EndOfStream)
            {
                // Every comma starts a new field and quotes get no special treatment, so a value
                // cannot itself contain a comma.
                var csvLine = sr.ReadLine().Split(_separator);
                allData.Add(csvLine);
            }

            // CSV 1行目をカラム名行とした DataTable
            var csvMasterTable = new DataTable();

            // An empty stream leaves allData empty, and First then throws
            // InvalidOperationException.
            csvMasterTable.Columns.AddRange(allData.First().Select(s => new DataColumn(s)).ToArray());

            // 2行目以降を値行として入力
            foreach (var line in allData.Skip(1))
            {
                // A line with fewer fields than columns leaves the remaining cells DBNull. A line
                // with more fields than columns makes Rows.Add throw.
                csvMasterTable.Rows.Add(line);
            }

            return csvMasterTable;
        }
    }
}
