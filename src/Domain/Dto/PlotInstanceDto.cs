/*
 * An immutable record of one equipment instance to place in a space. It holds the group key, the
 * symbol element id, the installation type, the space and level UIDs, and the parameters, with the
 * instance's own parameters ahead of the spec's.
 */
using System.Collections.Generic;
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// Revit要素を配置する機器のDto
    /// </summary>
    public class PlotInstanceDto
    {
        /// <summary>
        /// The parameter list is kept as the same reference, so any change the caller makes to it
        /// later shows through Parameters.
        /// </summary>
        public PlotInstanceDto(string groupKey, long revitElementId, InstallationType installationType, string installationSpaceUid, string installationLevelUid, IReadOnlyList<ParameterDto> parameters)
        {
            GroupKey = groupKey;
            RevitElementId = revitElementId;
            InstallationType = installationType;
            InstallationSpaceUid = installationSpaceUid;
            InstallationLevelUid = installationLevelUid;
            Parameters = parameters;
        }
        /// <summary>
        /// 機器種類（グループキー）
        /// </summary>
        public string GroupKey { get; }
        /// <summary>
        /// ファミリシンボルのRevitElementId（未登録は0）
        /// </summary>
        public long RevitElementId { get; }
        /// <summary>
        /// 据付方式
        /// </summary>
        public InstallationType InstallationType { get; }
        /// <summary>
        /// 設置スペースのUID
        /// </summary>
        public string InstallationSpaceUid { get; }
        /// <summary>
        /// 設置階のUID
        /// </summary>
        public string InstallationLevelUid { get; }
        /// <summary>
        /// インスタンスのパラメータ（仕様のパラメータが後に続く）
        /// </summary>
        public IReadOnlyList<ParameterDto> Parameters { get; }
    }
}
