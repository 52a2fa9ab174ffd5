namespace Belnedex.Revit.Domain.ValueObjects
{
    /// <summary>
    /// ビルトインパラメータのキー（値で等価）
    /// </summary>
    /// <param name="Name">ビルトインパラメータ名</param>
    public sealed record BIPKey(string Name)
    {
        /// <summary>
        /// ビルトインパラメータ指定なし
        /// </summary>
        public static BIPKey Default { get; } = new BIPKey(string.Empty);
    }
}
