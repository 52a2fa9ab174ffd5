using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries
{
    /// <summary>
    /// プロットインスタンスクエリ
    /// </summary>
    public interface IPlotInstancesQuery
    {
        /// <summary>
        /// スペースに配置する機器を取得します（空のUIDは未配置の機器）
        /// </summary>
        IReadOnlyCollection<PlotInstanceDto> GetPlotInstances(string spaceUid);
    }
}
