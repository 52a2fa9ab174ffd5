/*
 * Pairs a source folder path, kept as a string, with an output folder held as a DirectoryInfo.
 */
using System.IO;

namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// リソースの取得元と出力先のフォルダ
    /// </summary>
    public class ResourceDirectoryDto
    {
        public ResourceDirectoryDto(string source, string output)
        {
            Source = source;
            // Only the output is wrapped. Callers combine Source with Path.Combine and use
            // Output.FullName.
            Output = new DirectoryInfo(output);
        }
        /// <summary>
        /// 取得元フォルダのパス
        /// </summary>
        public string Source { get; }
        /// <summary>
        /// 出力先フォルダ
        /// </summary>
        public DirectoryInfo Output { get; }
    }
}
