using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries
{
    /// <summary>
    /// ファミリファイルクエリ
    /// </summary>
    public interface IFamilyFileQuery
    {
        /// <summary>
        /// カタログGUIDのある機器グループごとのファミリファイルを取得します
        /// </summary>
        IEnumerable<FamilyFileDto> GetAllFamilyFiles();
    }
}
