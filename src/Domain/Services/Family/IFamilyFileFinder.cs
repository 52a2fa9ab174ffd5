using System;

namespace Belnedex.Revit.Domain.Services.Family
{
    /// <summary>
    /// 機器グループのファミリ名のファインダー
    /// </summary>
    public interface IFamilyFileFinder
    {
        /// <summary>
        /// カタログUID、機器種類、分類コードからファミリ名を取得します（無い場合は空文字）
        /// </summary>
        string Find(Guid catalogUid, string groupKey, int categoryCode);
    }
}
