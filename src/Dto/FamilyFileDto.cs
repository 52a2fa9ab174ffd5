/*
 * Describes one family file listed in the master workbook: a lookup key, the file name, a relative
 * path built from folder and name, and whether it is a sample or a generic family.
 */
using System.IO;

namespace Belnedex.Revit.Infrastructure.Common.Dto
{
    /// <summary>
    /// ファミリファイルのDto
    /// </summary>
    public class FamilyFileDto
    {
        public FamilyFileDto(string key, string name, string folder, FamilyFileCategory category)
        {
            Key = key;
            Name = name;
            // Folder "A" and name "b.rfa" give "A\b.rfa". An empty folder leaves just the name,
            // and a rooted name makes Path.Combine drop the folder.
            FilePath = Path.Combine(folder, name);
            Category = category;
        }
        /// <summary>
        /// キー（ファイル名ではない。他のマスタのキーと共通。無線と配管の演算表などの）
        /// </summary>
        public string Key { get; }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath { get; }
        /// <summary>
        /// ファイルのカテゴリ。（サンプルかツールで提供するジェネリックファミリか）
        /// </summary>
        public FamilyFileCategory Category { get; }
        /// <summary>
        /// 文字列変換
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
