using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Repositories
{
    /// <summary>
    /// オプションのリポジトリ
    /// </summary>
    public interface IOptionEntityRepository
    {
        /// <summary>
        /// オプションを取得します
        /// </summary>
        OptionEntity Find();
        /// <summary>
        /// オプションを保存します
        /// </summary>
        void Save(OptionEntity option);
    }
}
