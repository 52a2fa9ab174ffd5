/*
 * Wraps a FileInfo for a family file and can only be built through Create from a path. FileInfo
 * does not require the file to exist.
 */
using System.IO;

namespace Belnedex.Revit.Domain.Entities
{
    /// <summary>
    /// ファミリファイルの情報
    /// </summary>
    public class FamilyFileInfo
    {
        private FamilyFileInfo(FileInfo fileInfo)
        {
            FileInfo = fileInfo;
        }
        /// <summary>
        /// ファイル
        /// </summary>
        public FileInfo FileInfo { get; }

        /// <summary>
        /// パスから作ります
        /// </summary>
        public static FamilyFileInfo Create(string path)
        {
            return new FamilyFileInfo(new FileInfo(path));
        }
    }
}
