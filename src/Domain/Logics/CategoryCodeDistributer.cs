/*
 * Uses integer division to derive a family-key suffix. 101000000 / 10000000 is 10, and 101000000 /
 * 100000 % 100 is 10, giving "_室外機". Any other code yields an empty string.
 */
namespace Belnedex.Revit.Domain.Logics
{
    /// <summary>
    /// 分類コードの判別
    /// </summary>
    public static class CategoryCodeDistributer
    {
        /// <summary>
        /// 空調機の分類コードから、ファミリキーに付ける室外機・室内機の接尾辞を取得します。
        /// 空調機以外は空文字を返します。
        /// </summary>
        /// <param name="categoryCode">分類コード</param>
        public static string AcAddFamilyName(int categoryCode)
        {
            if (categoryCode / 10000000 == 10)
            {
                switch (categoryCode / 100000 % 100)
                {
                    case 10:
                        return "_室外機";
                    case 20:
                        return "_室内機";
                }
            }
            return string.Empty;
        }
    }
}
