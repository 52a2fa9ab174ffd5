namespace Belnedex.Revit.Domain.Services.Progress
{
    /// <summary>
    /// 処理の進捗の報告先（呼び出し側が実装する）
    /// </summary>
    public interface ITaskProgress
    {
        /// <summary>
        /// 処理中のタスク名を設定します
        /// </summary>
        void SetTaskName(string taskName);
        /// <summary>
        /// 進んだ量を報告します
        /// </summary>
        void Report(int value);
        /// <summary>
        /// 表示を更新します
        /// </summary>
        void Refresh();
    }
}
