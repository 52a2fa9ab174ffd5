/*
 * Holds the exact symbol name that a family symbol must have to be selected.
 */
namespace Belnedex.Revit.Domain.Services.FamilySymbol
{
    /// <summary>
    /// 名前が等しいファミリシンボルを選択する条件
    /// </summary>
    public class FamilySymbolNameEqualSelector
    {
        public FamilySymbolNameEqualSelector(string symbolName)
        {
            SymbolName = symbolName;
        }
        /// <summary>
        /// 選択するシンボル名
        /// </summary>
        public string SymbolName { get; }
    }
}
