/*
 * Maps a catalog entry to a family name. A workbook next to the assembly is read once, in the
 * static constructor, into a table keyed by catalog GUID and then by group key. Find looks there
 * first. Otherwise it falls back to one of three generic family names chosen from the category
 * code, or to an empty string.
 */
using Belnedex.Revit.Domain.Services.Family;
using Belnedex.Revit.Infrastructure.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;
using Belnedex.Revit.Infrastructure.Common.ClosedXML;
using Belnedex.Revit.Infrastructure.Common.Dto;
using Microsoft.Extensions.Logging;

namespace Belnedex.Revit.Infrastructure.Common.Repositories
{
    public class FamilyFileKeyRepository : IFamilyFileFinder
    {
        private static readonly string _assemblyDirPath;
        private static readonly string _mappingFileName;
        private static Dictionary<Guid, Dictionary<string, string>> _mappingDictionary;

        /// <summary>
        /// マスタの読み込み
        /// </summary>
        static FamilyFileKeyRepository()
        {
            _assemblyDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _mappingFileName = @"EqFamilyMapping.xlsx";
            // Loading happens on first use of the type, and a missing or unreadable workbook
            // throws there and makes the type unusable.
            _mappingDictionary = ReadMaster();
        }
        /// <inheritdoc/>
        public string Find(Guid catalogUid, string groupKey, int categoryCode)
        {
            // When the GUID is found, groupKey must not be null, because Dictionary.ContainsKey
            // throws on a null key.
            if (_mappingDictionary.ContainsKey(catalogUid))
            {
                var dictionary = _mappingDictionary[catalogUid];
                if (dictionary.ContainsKey(groupKey))
                {
                    return dictionary[groupKey];
                }
            }

            // 無い場合
            int divider = categoryCode / 10000000;
            // For 101034567, divider is 10 and dividerOb is 1010, remainder 10, giving 汎用室外機. For
            // 102034567, dividerOb is 1020, giving 汎用室内機. For 101234567 the remainder is 12, so
            // the result is empty. Any code from 200000000 to 209999999 gives 汎用送風機.
            if (divider == 10)
            {
                int dividerOb = categoryCode / 100000;
                if (dividerOb % 100 == 10)
                {
                    return @"汎用室外機";
                }
                else if (dividerOb % 100 == 20)
                {
                    return @"汎用室内機";
                }
            }
            else if (divider == 20)
            {
                return @"汎用送風機";
            }

            return string.Empty;
        }

        /// <summary>
        /// マスタの読み込み
        /// </summary>
        private static Dictionary<Guid, Dictionary<string, string>> ReadMaster()
        {
            // The async read is waited on with .Result, which blocks the static constructor until
            // the workbook is loaded.
            var sheets = ExcelReader.ReadBookAsync(Path.Combine(_assemblyDirPath, "Resources", "Excel", _mappingFileName)).Result;
            var resultDictionary = new Dictionary<Guid, Dictionary<string, string>>();
            // Sheet has ten members, so eight sheets are taken after skipping the first two, and
            // any sheet beyond the tenth is ignored.
            var sheetCount = Enum.GetValues(typeof(Sheet)).Length - 2;
            foreach (var sheet in sheets.Skip(2).Take(sheetCount))
            {
                // Rows 1 and 2 are skipped. A row whose GUID does not parse or whose family name
                // is blank is dropped, and a repeated GUID and group key keeps the last name read.
                for (var row = 3; row <= sheet.RowCount; row++)
                {
                    var catalogUidText = sheet.ToStringValue(row, 2); //　カタログUniqueID
                    var groupKey = sheet.ToStringValue(row, 3); //機器種類（分類）
                    var familyName = sheet.ToStringValue(row, 5); //　Family名 

                    if (Guid.TryParse(catalogUidText, out var uid) && !string.IsNullOrWhiteSpace(familyName))
                    {
                        if (!resultDictionary.ContainsKey(uid))
                        {
                            resultDictionary[uid] = new Dictionary<string, string>();
                        }
                        // キーが重複しても問題ないように上書き
                        resultDictionary[uid][groupKey] = familyName;
                    }
                }
            }

            return resultDictionary;
        }

        /// <summary>
        /// Only the member count is used, through Enum.GetValues; the member names are not read.
        /// </summary>
        private enum Sheet
        {
            メーカー,
            カタログ,
            ダイキン工業, 
            三菱電機,
            三菱重工, 
            日立,
            パナソニック, 
            東芝キヤリア,
            荏原製作所, 
            Generic
        }
    }
}
