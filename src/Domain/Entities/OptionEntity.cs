/*
 * Add-in options: the installation offsets fixed at construction, plus settable unit-file and
 * generic-family folder paths.
 */
namespace Belnedex.Revit.Domain.Entities
{
    /// <summary>
    /// アドインのオプション
    /// </summary>
    public class OptionEntity
    {
        public OptionEntity(InstallationOffsetCollection installationOffsets)
        {
            InstallationOffsets = installationOffsets;
        }
        /// <summary>
        /// 据付方式ごとの設置オフセット
        /// </summary>
        public InstallationOffsetCollection InstallationOffsets { get; }
        /// <summary>
        /// 単位ファイルのパス
        /// </summary>
        public string UnitFilePath { get; set; }
        /// <summary>
        /// 汎用ファミリのフォルダのパス
        /// </summary>
        public string RugFamilyDirectoryPath { get; set; }

        /// <summary>
        /// 別のインスタンスとして複製します
        /// </summary>
        public OptionEntity Clone()
        {
            // MemberwiseClone is shallow. The clone and the original share the same
            // InstallationOffsets object, while later path assignments on one do not affect the
            // other.
            return (OptionEntity)MemberwiseClone();
        }
    }
}
