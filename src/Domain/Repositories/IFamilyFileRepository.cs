using System.Collections.Generic;
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Repositories
{
    /// <summary>
    /// ファミリファイルのリポジトリ
    /// </summary>
    public interface IFamilyFileRepository
    {
        /// <summary>
        /// すべてのファミリファイル情報を取得します
        /// </summary>
        IReadOnlyDictionary<string, FamilyFileInfo> FindAll();
        /// <summary>
        /// キーを指定して、ファミリファイル情報を取得します（無い場合はnull）
        /// </summary>
        FamilyFileInfo Find(string key);
    }
}
