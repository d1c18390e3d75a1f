namespace TinyCommandClient
{
    /// <summary>
    /// A shared (released) ToDo. Kept as XML beside its .plr under %TEMP%\download_todo, and filled
    /// from the robot's replies for the upload dialog (m_todo_update_hist).
    /// </summary>
    public class CTodoRelaseInfo
    {
        // 公開ID
        public string ReleaseId = string.Empty;
        // タイトル
        public string Title = string.Empty;
        // 説明
        public string Description = string.Empty;
        // 公開フラグ (0:非公開 1:公開)
        public int PublicFlg;
    }
}
