using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries
{
    /// <summary>
    /// 設備インスタンスクエリ
    /// </summary>
    public interface IEqInstanceQuery
    {
        /// <summary>
        /// すべての設備インスタンスを取得します
        /// </summary>
        IReadOnlyCollection<EqInstanceDto> GetAll();
    }
}
