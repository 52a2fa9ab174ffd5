using System.Collections.Generic;

namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// .blprファイル（Bloopからのエクスポート）のルート
    /// </summary>
    public class Root
    {
        /// <summary>
        /// 機器
        /// </summary>
        public Equipment Equipment { get; set; } = new Equipment();

        /// <summary>
        /// スペース
        /// </summary>
        public List<Space> Spaces { get; set; } = new List<Space>();
    }
}
