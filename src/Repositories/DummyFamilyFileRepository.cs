/*
 * Resolves keys of sample family files from the master workbook to paths under the output
 * directory. When a file is not there yet, it copies it in through the downloader. The base class
 * supplies the Dummy-category entries, which this class maps to paths once, on the first FindAll,
 * and later calls reuse that map.
 */
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Infrastructure.Common.Dto;
using Belnedex.Revit.Infrastructure.Common.Logging;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Belnedex.Revit.Infrastructure.Common.ClosedXML;

namespace Belnedex.Revit.Infrastructure.Common.Repositories
{
    /// <summary>
    /// サンプルのファミリファイルリポジトリ
    /// </summary>
    public class DummyFamilyFileRepository : FamilyFileRepositoryBase
    {
        private readonly string _revitVersion;
        private ResourceDirectoryDto _directoryDto;
        private IFileDownloader _fileDownLoader;
        private Dictionary<string, FileInfo> _dummyFamilyFileDictionary;
        public DummyFamilyFileRepository(string revitVersion, ResourceDirectoryDto directoryDto, IFileDownloader fileDownLoader)
        {
            _revitVersion = revitVersion;
            _directoryDto = directoryDto;
            _fileDownLoader = fileDownLoader;
        }

        protected override FamilyFileCategory Category => FamilyFileCategory.Dummy;

        public override IReadOnlyDictionary<string, FamilyFileInfo> FindAll()
        {
            if (_dummyFamilyFileDictionary == null)
            {
                _dummyFamilyFileDictionary = new Dictionary<string, FileInfo>();
                foreach (var pair in FilterdFamilyFileDictionary())
                {
                    // The master path acts as a format string in which "{0}" is replaced by the
                    // version text given to the constructor. With version "X", "F\{0}\a.rfa"
                    // becomes "F\X\a.rfa". Stray braces would make string.Format throw.
                    var fileName = string.Format(pair.Value.FilePath, _revitVersion);
                    var outputFilePath = Path.Combine(_directoryDto.Output.FullName, fileName);
                    _dummyFamilyFileDictionary[pair.Key] = new FileInfo(outputFilePath);
                }
            }
            // Each call builds a new dictionary of newly created FamilyFileInfo objects from the
            // cached paths.
            return _dummyFamilyFileDictionary.ToDictionary(x => x.Key, y => FamilyFileInfo.Create(y.Value.FullName));
        }

        public override FamilyFileInfo Find(string key)
        {
            var dictionary = FindAll();
            if (dictionary.ContainsKey(key))
            {
                var familyFileInfo = dictionary[key];
                var fileInfo = familyFileInfo.FileInfo;
                if (!System.IO.File.Exists(fileInfo.FullName))
                {
                    // Setupのファイルを取ってきてうまいことする。
                    var name = Path.Combine(fileInfo.Directory.Name, fileInfo.Name);
                    // The request keeps only the immediate parent folder and the file name, so an
                    // output path ending in F\X\a.rfa asks the downloader for X\a.rfa.
                    _fileDownLoader.Download(name);
                }
                // The same info object is returned after the copy; it already pointed at the
                // output path.
                return familyFileInfo;
            }
            else
            {
                // キーが無い場合はNullを返す。
                return null;
            }
        }
    }
}
