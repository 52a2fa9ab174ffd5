using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Parameter
{
    /// <summary>
    /// 付加ファミリパラメータのファインダー
    /// </summary>
    public interface IAddFamilyParameterFinder
    {
        /// <summary>
        /// 分類コードの付加パラメータを取得します
        /// </summary>
        IEnumerable<ParameterDto> FindByCategoryCode(int categoryCode);
    }
}
