using System.IO;

namespace Belnedex.Revit.Domain.Entities
{
    /// <summary>
    /// ファイルを出力先に取得する
    /// </summary>
    public interface IFileDownloader
    {
        /// <summary>
        /// 相対パスのファイルを取得し、出力先のファイルを返します
        /// </summary>
        FileInfo Download(string fileName);
    }
}
