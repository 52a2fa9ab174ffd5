/*
 * Immutable record describing one equipment group's family file. The constructor copies key,
 * catalog GUID, group key and category code into get-only properties without validation.
 */
using System;

namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// 機器グループのファミリファイルのDto
    /// </summary>
    public class FamilyFileDto
    {
        /// <summary>
        /// Takes a non-nullable category code, whereas Group.CategoryCode is int?, so a null must
        /// be resolved before construction.
        /// </summary>
        public FamilyFileDto(string key, Guid catalogUid, string groupKey, int categoryCode)
        {
            Key = key;
            CatalogUid = catalogUid;
            GroupKey = groupKey;
            CategoryCode = categoryCode;
        }
        /// <summary>
        /// キー（メーカー名_グループ名+分類の接尾辞）
        /// </summary>
        public string Key { get; }
        /// <summary>
        /// カタログUID
        /// </summary>
        public Guid CatalogUid { get; }
        /// <summary>
        /// 機器種類（グループキー）
        /// </summary>
        public string GroupKey { get; }
        /// <summary>
        /// 分類コード
        /// </summary>
        public int CategoryCode { get; }
    }
}
