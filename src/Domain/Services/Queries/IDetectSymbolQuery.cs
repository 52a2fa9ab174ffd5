using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries
{
    /// <summary>
    /// ファミリシンボル検知クエリ
    /// </summary>
    public interface IDetectSymbolQuery
    {
        /// <summary>
        /// 仕様ごとの検知するファミリシンボルを取得します
        /// </summary>
        IEnumerable<DetectFamilySymbolDto> GetAllDetectSymbols();
    }
}
