using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Parameter
{
    /// <summary>
    /// 消去対象ファミリパラメータのファインダー
    /// </summary>
    public interface IClearFamilyParameterFinder
    {
        /// <summary>
        /// 消去対象ファミリパラメータをすべて取得します
        /// </summary>
        IEnumerable<ParameterDto> FindAll();
    }
}
