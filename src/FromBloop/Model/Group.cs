using System.Collections.Generic;

namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// 機器グループ
    /// </summary>
    public class Group
    {
        /// <summary>
        /// メーカーID
        /// </summary>
        public string MakerId { get; set; }

        /// <summary>
        /// グループ名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 分類コード
        /// </summary>
        public int? CategoryCode { get; set; }

        /// <summary>
        /// カタログUID
        /// </summary>
        public string CatalogUid { get; set; }

        /// <summary>
        /// 機器種類（グループキー）
        /// </summary>
        public string GroupKey { get; set; }

        /// <summary>
        /// 仕様
        /// </summary>
        public List<Spec> Specs { get; set; } = new List<Spec>();
    }
}
