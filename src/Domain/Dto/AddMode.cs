namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// パラメータの追加先
    /// </summary>
    public enum AddMode
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        None,

        /// <summary>
        /// すべて
        /// </summary>
        All
    }
}
