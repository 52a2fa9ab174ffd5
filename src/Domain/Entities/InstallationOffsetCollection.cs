/*
 * Holds no data yet. The private constructor makes CreateDefault the only way to obtain an
 * instance.
 */
namespace Belnedex.Revit.Domain.Entities
{
    /// <summary>
    /// 据付方式ごとの設置オフセットの集合
    /// </summary>
    public class InstallationOffsetCollection
    {
        private InstallationOffsetCollection()
        {
        }

        /// <summary>
        /// 既定のオフセットの集合を作ります
        /// </summary>
        public static InstallationOffsetCollection CreateDefault()
        {
            return new InstallationOffsetCollection();
        }
    }
}
