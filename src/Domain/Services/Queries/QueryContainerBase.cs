using System.IO;

namespace Belnedex.Revit.Domain.Services.Queries
{
    /// <summary>
    /// 読み込んだファイルに対するクエリの入れ物
    /// </summary>
    public abstract class QueryContainerBase
    {
        /// <summary>
        /// 読み込むファイルを設定します
        /// </summary>
        public abstract void SetFilePath(FileInfo blprFilePath);
        /// <summary>
        /// ファミリファイルクエリ
        /// </summary>
        public abstract IFamilyFileQuery? FamilyFileQuery { get; }
        /// <summary>
        /// ファミリシンボル検知クエリ
        /// </summary>
        public abstract IDetectSymbolQuery? DetectSymbolQuery { get; }
        /// <summary>
        /// プロットインスタンスクエリ
        /// </summary>
        public abstract IPlotInstancesQuery? PlotInstancesQuery { get; }
        /// <summary>
        /// 設備インスタンスクエリ
        /// </summary>
        public abstract IEqInstanceQuery? EqInstanceQuery { get; }
        /// <summary>
        /// RevitElementIdを登録します
        /// </summary>
        public abstract void AddMapping(string key, long revitId);
        /// <summary>
        /// キーからRevitElementIdを取得します（無い場合は0）
        /// </summary>
        public abstract long GetRevitId(string key);
    }
}
