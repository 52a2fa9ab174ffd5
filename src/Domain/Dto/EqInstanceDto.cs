/*
 * Immutable carrier for one equipment instance. The constructor copies its eight arguments into
 * get-only properties, so an instance cannot change after it is built. Nothing is validated, and
 * null or empty strings are stored as passed.
 */
using System;
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// 設備インスタンスのDto
    /// </summary>
    public class EqInstanceDto
    {
        /// <summary>
        /// Parameters map one-to-one onto properties of the same meaning. Key is already a Guid, so
        /// any parsing of a textual GUID happens before this call.
        /// </summary>
        public EqInstanceDto(Guid key, string machineNumber, InstallationType installationType, string spaceUid, string floorUid, string name, string specName, string familyKey)
        {
            Key = key;
            MachineNumber = machineNumber;
            // A default-valued InstallationType argument is 指定なし (0).
            InstallationType = installationType;
            SpaceUid = spaceUid;
            FloorUid = floorUid;
            Name = name;
            SpecName = specName;
            // Not checked against any FamilyFileDto.Key. Per the doc comments, that key adds a
            // category suffix, so the two strings need not be equal.
            FamilyKey = familyKey;
        }
        /// <summary>
        /// インスタンスのGUID
        /// </summary>
        public Guid Key { get; }
        /// <summary>
        /// 機器番号
        /// </summary>
        public string MachineNumber { get; }
        /// <summary>
        /// 据付方式
        /// </summary>
        public InstallationType InstallationType { get; }
        /// <summary>
        /// スペースUID（未配置は空）
        /// </summary>
        public string SpaceUid { get; }
        /// <summary>
        /// 階のUID
        /// </summary>
        public string FloorUid { get; }
        /// <summary>
        /// インスタンス名
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// 仕様名
        /// </summary>
        public string SpecName { get; }
        /// <summary>
        /// ファミリのキー（メーカー名_グループ名）
        /// </summary>
        public string FamilyKey { get; }
    }
}
