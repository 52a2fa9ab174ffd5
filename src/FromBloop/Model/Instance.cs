using System.Collections.Generic;

namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// 機器のインスタンス
    /// </summary>
    public class Instance
    {
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// 機器番号
        /// </summary>
        public string MachineNumber { get; set; }

        /// <summary>
        /// インスタンス名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 設置スペースのUID（未配置は空）
        /// </summary>
        public string InstallationSpaceUid { get; set; }

        /// <summary>
        /// 設置階のUID
        /// </summary>
        public string InstallationLevelUid { get; set; }

        /// <summary>
        /// インスタンスのパラメータ
        /// </summary>
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }
}
