namespace Belnedex.Revit.Infrastructure.Common.Dto;

/// <summary>
/// ファミリファイルの分類
/// </summary>
public enum FamilyFileCategory
{
    /// <summary>
    /// 指定なし
    /// </summary>
    None,

    /// <summary>
    /// ダミー
    /// </summary>
    Dummy,

    /// <summary>
    /// 汎用
    /// </summary>
    Generic,

    /// <summary>
    /// メーカー
    /// </summary>
    Maker
}
