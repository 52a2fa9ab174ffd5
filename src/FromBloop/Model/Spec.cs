using System.Collections.Generic;

namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// 仕様（ファミリシンボルにあたる）
    /// </summary>
    public class Spec
    {
        /// <summary>
        /// 仕様名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// 仕様のパラメータ
        /// </summary>
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();

        /// <summary>
        /// インスタンス
        /// </summary>
        public List<Instance> Instances { get; set; } = new List<Instance>();
    }
}
