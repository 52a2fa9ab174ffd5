/*
 * Resolves keys of generic families from the master workbook to files under the rug family folder
 * set in the options. It does not check that the files exist and does not copy them. The folder is
 * read once at construction, so a later change to the options needs a new instance.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Infrastructure.Common.Dto;
using Belnedex.Revit.Infrastructure.Common.Logging;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Belnedex.Revit.Infrastructure.Common.Repositories
{
    /// <summary>
    /// 設定ファイルから読み込む、ファミリファイルリポジトリ
    /// </summary>
    public class RugGenericFamilyFileRepository : FamilyFileRepositoryBase
    {
        private readonly string _baseDirectoryPath;
        private Dictionary<string, FileInfo> _rugFamilyFileDictionary;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RugGenericFamilyFileRepository(OptionEntity optionEntity)
        {
            _baseDirectoryPath = optionEntity.RugFamilyDirectoryPath;
        }

        protected override FamilyFileCategory Category => FamilyFileCategory.Generic;

        /// <inheritdoc />
        public override IReadOnlyDictionary<string, FamilyFileInfo> FindAll()
        {
            if (_rugFamilyFileDictionary == null)
            {
                _rugFamilyFileDictionary = new Dictionary<string, FileInfo>();
                foreach (var pair in FilterdFamilyFileDictionary())
                {
                    // A master path "A\b.rfa" with folder "D:\Fam" gives "D:\Fam\A\b.rfa". A
                    // rooted master path makes Path.Combine ignore the folder.
                    var filePath = Path.Combine(_baseDirectoryPath, pair.Value.FilePath);
                    _rugFamilyFileDictionary[pair.Key] = new FileInfo(filePath);
                }
            }
            // As in the dummy repository, the paths are cached on the first call and a new
            // dictionary is built on every call.
            return _rugFamilyFileDictionary.ToDictionary(x => x.Key, y => FamilyFileInfo.Create(y.Value.FullName));
        }
        /// <inheritdoc />
        public override FamilyFileInfo Find(string key)
        {
            var dictionary = FindAll();
            if (dictionary.ContainsKey(key))
            {
                return dictionary[key];
            }
            else
            {
                // キーが無い場合はNullを返す。
                return null;
            }
        }
    }
}
