/*
 * Shared base for family-file repositories. It loads the rug_family sheet of a master workbook
 * into a key-to-file table held in a static field, and each subclass sees only the entries whose
 * category matches its own Category. The first constructed instance of any subclass does the load,
 * and later instances reuse the table. Subclasses turn the filtered entries into FamilyFileInfo
 * values in FindAll and Find.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Repositories;
using Belnedex.Revit.Infrastructure.Common.Dto;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;
using Belnedex.Revit.Infrastructure.Common.ClosedXML;

namespace Belnedex.Revit.Infrastructure.Common.Repositories
{
    /// <summary>
    /// ファミリーファイルのリポジトリ
    /// </summary>
    public abstract class FamilyFileRepositoryBase : IFamilyFileRepository
    {
        #region フィールド
        private static readonly string _assemblyDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private static readonly string _mappingFileName = @"RugFamilyFile_v2.0.xlsx";
        private static readonly string _mappingSheetName = @"rug_family";
        private static Dictionary<string, FamilyFileDto> _familyFileDictionary;
        #endregion
        #region プロパティ
        /// <summary>
        /// ファイルのカテゴリ
        /// </summary>
        protected abstract FamilyFileCategory Category { get; }
        #endregion
        /// <summary>
        /// マスタの読み込み
        /// </summary>
        public FamilyFileRepositoryBase()
        {
            // The check is on the static field, so the workbook is read once per process whichever
            // subclass is created first. A read failure throws from the constructor and leaves the
            // field null, so the next construction tries again.
            if (_familyFileDictionary == null)
            {
                _familyFileDictionary = ReadMaster();
            }
        }
        #region publicメソッド
        /// <summary>
        /// すべてのファミリファイル情報の取得
        /// </summary>
        /// <returns></returns>
        public abstract IReadOnlyDictionary<string, FamilyFileInfo> FindAll();
        /// <summary>
        /// キーを指定して、ファミリファイル情報を取得。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns></returns>
        public abstract FamilyFileInfo Find(string key);
        #endregion


        #region protectedメソッド
        /// <summary>
        /// カテゴリでフィルタしたファミリファイルDTOのディクショナリー
        /// </summary>
        /// <returns></returns>
        protected Dictionary<string, FamilyFileDto> FilterdFamilyFileDictionary() =>
            _familyFileDictionary.Where(pair => pair.Value.Category == Category).ToDictionary(x => x.Key, x => x.Value);
        #endregion

        #region privateメソッド
        private Dictionary<string, FamilyFileDto> ReadMaster()
        {
            var sheets = ExcelReader.ReadBookAsync(Path.Combine(_assemblyDirPath, "Resources", "Excel", _mappingFileName)).Result;
            Dictionary<string, FamilyFileDto> dictionary = new Dictionary<string, FamilyFileDto>();
            // Only the sheet named rug_family is read. Without it the table is empty, and the
            // subclasses' Find returns null for every key.
            var sheet = sheets.FirstOrDefault(x => x.Name == _mappingSheetName);
            if (sheet != null)
            {
                for (var row = 3; row <= sheet.RowCount; row++)
                {
                    var key = sheet.ToStringValue(row, 2);
                    var name = sheet.ToStringValue(row, 3);
                    var folder = sheet.ToStringValue(row, 4);
                    // Column 5 must parse as a FamilyFileCategory name, case-sensitive, or as a
                    // number. An empty or unknown value throws with the row number, so even one
                    // blank row between 3 and RowCount stops the whole load.
                    if (Enum.TryParse<FamilyFileCategory>(sheet.ToStringValue(row, 5), out var result))
                    {
                        // A repeated key replaces the earlier row.
                        dictionary[key] = new FamilyFileDto(key, name, folder, result);
                    }
                    else
                    {
                        throw new InvalidDataException($"ファミリファイルのカテゴリが不正です。行:{row}");
                    }
                }
            }
            return dictionary;
        }
        #endregion

    }


}
