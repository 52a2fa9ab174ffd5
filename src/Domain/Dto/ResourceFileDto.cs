/*
 * Groups four paths relative to the source folder: the parameter list and the family files for
 * outdoor air-conditioning units, indoor units and fans. Values are set once in the constructor.
 */
namespace Belnedex.Revit.Domain.Dto
{
    /// <summary>
    /// リソースファイル（取得元フォルダからの相対パス）
    /// </summary>
    public class ResourceFileDto
    {
        /// <summary>
        /// Arguments are stored as given, without checking whether the files exist.
        /// </summary>
        public ResourceFileDto(string parameterListName, string acOutdoorFamily, string acIndoorFamily, string vFanFamily)
        {
            ParameterListName = parameterListName;
            AcOutdoorFamily = acOutdoorFamily;
            AcIndoorFamily = acIndoorFamily;
            VFanFamily = vFanFamily;
        }
        /// <summary>
        /// パラメータリストのファイル
        /// </summary>
        public string ParameterListName { get; }
        /// <summary>
        /// 空調室外機のファミリファイル
        /// </summary>
        public string AcOutdoorFamily { get; }
        /// <summary>
        /// 空調室内機のファミリファイル
        /// </summary>
        public string AcIndoorFamily { get; }
        /// <summary>
        /// 送風機のファミリファイル
        /// </summary>
        public string VFanFamily { get; }
    }
}
