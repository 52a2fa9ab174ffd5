namespace Belnedex.Revit.Domain.Entities
{
    /// <summary>
    /// 据付方式（据付方式パラメータの値をメンバー名で解釈する）
    /// </summary>
    public enum InstallationType
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        指定なし = 0,
        /// <summary>
        /// 床置
        /// </summary>
        床置,
        /// <summary>
        /// 壁掛
        /// </summary>
        壁掛,
        /// <summary>
        /// 天井吊
        /// </summary>
        天井吊,
        /// <summary>
        /// 天井埋込
        /// </summary>
        天井埋込
    }
}
