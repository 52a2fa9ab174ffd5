/*
 * Loads the list of family parameters to clear from a CSV file under Resources\CSV next to the
 * executing assembly and hands it out through FindAll. Loading happens once per process, in the
 * static constructor. Each row becomes a ParameterDto, and BIPKey and GUID are set only when their
 * cells are non-empty.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Services.Parameter;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

namespace Belnedex.Revit.Infrastructure.Common.CSV
{
    /// <summary>
    /// 消去対象ファミリパラメータを取得するクラス
    /// </summary>
    public class ClearFamilyParameterFinder : IClearFamilyParameterFinder
    {
        private static readonly string _assemblyDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private static readonly string _fileName = @"ClearFamilyParameters.csv";
        private static List<ParameterDto> _list = new List<ParameterDto>();

        /// <summary>
        /// 消去対象ファミリパラメータの読み込み
        /// </summary>
        static ClearFamilyParameterFinder()
        {
            // The file is read when the type is first used. A missing file or a bad row throws
            // inside the static constructor, and that surfaces as a TypeInitializationException on
            // later uses of the class.
            var table = FileReaderCSV.LoadCsvToDataTable(Path.Combine(_assemblyDirPath, "Resources", "CSV", _fileName));
            foreach (DataRow row in table.Rows)
            {
                // Id must be an integer, since int.Parse throws on an empty or non-numeric cell.
                var id = int.Parse(ConvertToString(row["Id"]));
                var dto = new ParameterDto()
                {
                    Name = ConvertToString(row["Name"]),
                    Type = ConvertToString(row["Type"]),
                    Unit = ConvertToString(row["Unit"]),
                };
                var bipKeyString = ConvertToString(row["BIPKey"]);
                if (!string.IsNullOrEmpty(bipKeyString))
                {
                    dto.BIPKey = new Domain.ValueObjects.BIPKey(bipKeyString);
                }
                var guid = ConvertToString(row["GUID"]);
                if (!string.IsNullOrEmpty(guid))
                {
                    dto.GUID = guid;
                }
                _list.Add(dto);
            }
        }
        /// <summary>
        /// 消去対象ファミリパラメータをすべて取得する。
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ParameterDto> FindAll()
        {
            // Returns the shared static list itself, so every instance and caller sees the same
            // entries.
            return _list;
        }
        /// <summary>
        /// Missing trailing cells arrive as DBNull, whose ToString is empty, so they become empty
        /// strings.
        /// </summary>
        private static string ConvertToString(object value) => value?.ToString() ?? string.Empty;
    }
}
