using System.Collections.Generic;

namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// 機器（機器グループとメーカー）
    /// </summary>
    public class Equipment
    {
        /// <summary>
        /// 機器グループ
        /// </summary>
        public List<Group> Groups { get; set; } = new List<Group>();

        /// <summary>
        /// メーカー
        /// </summary>
        public List<Maker> Makers { get; set; } = new List<Maker>();
    }
}
