namespace Belnedex.Revit.FromBloop.Model
{
    /// <summary>
    /// パラメータ
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// パラメータ名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ビルトインパラメータ名（無い場合は空）
        /// </summary>
        public string BIPKey { get; set; }

        /// <summary>
        /// 共有パラメータのGUID
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// 型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 単位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        public string Value { get; set; }
    }
}
