/*
 * Copies a named file from a source directory into the same relative place under an output
 * directory, overwriting any existing copy, and returns the copied file's info.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using System.IO;

namespace Belnedex.Revit.Infrastructure.Common.Repositories
{
    public class LocalFileDownloader : IFileDownloader
    {
        private DirectoryInfo _sourceDirectory;
        private DirectoryInfo _outputDirectory;

        public LocalFileDownloader(ResourceDirectoryDto resourceDirectoryDto) : this(new DirectoryInfo(resourceDirectoryDto.Source), resourceDirectoryDto.Output)
        {
        }
        public LocalFileDownloader(DirectoryInfo sourceDirectory, DirectoryInfo outputDirectory)
        {
            _sourceDirectory = sourceDirectory;
            _outputDirectory = outputDirectory;
        }

        public FileInfo Download(string fileName)
        {
            var sourcefilePath = new FileInfo(Path.Combine(_sourceDirectory.FullName, fileName));
            var outputFilePath = new FileInfo(Path.Combine(_outputDirectory.FullName, fileName));
            // フォルダを作る。
            outputFilePath.Directory.Create();

            // Subfolders in fileName, such as X\a.rfa, are created under the output directory
            // first. File.Copy throws if the source file does not exist.
            File.Copy(sourcefilePath.FullName, outputFilePath.FullName, true);

            // ファイル情報を新たに作ると、フルパスで取られていないのではまる。
            return new FileInfo(outputFilePath.FullName);
        }
    }
}
