/*
 * Carries one detect-symbol result per spec: the spec UID, the mapped family id, the name
 * condition for picking the symbol and the spec's merged parameters. It is immutable once
 * constructed.
 */
using System.Collections.Generic;
using Belnedex.Revit.Domain.Services.FamilySymbol;

namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// 検知するファミリシンボルのDto
    /// </summary>
    public class DetectFamilySymbolDto
    {
        /// <summary>
        /// The parameter sequence is stored as given, so a lazily built sequence is re-evaluated
        /// each time Parameters is enumerated.
        /// </summary>
        public DetectFamilySymbolDto(string specUid, long familyId, FamilySymbolNameEqualSelector symbolSelector, IEnumerable<ParameterDto> parameters)
        {
            SpecUid = specUid;
            FamilyId = familyId;
            SymbolSelector = symbolSelector;
            Parameters = parameters;
        }
        /// <summary>
        /// 仕様のUID
        /// </summary>
        public string SpecUid { get; }
        /// <summary>
        /// ファミリのRevitElementId（未登録は0）
        /// </summary>
        public long FamilyId { get; }
        /// <summary>
        /// シンボルの選択条件
        /// </summary>
        public FamilySymbolNameEqualSelector SymbolSelector { get; }
        /// <summary>
        /// 仕様とインスタンスのパラメータ
        /// </summary>
        public IEnumerable<ParameterDto> Parameters { get; }
    }
}
