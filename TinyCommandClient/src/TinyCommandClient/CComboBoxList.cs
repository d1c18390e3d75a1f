namespace TinyCommandClient
{
    /// <summary>
    /// Item lists of the option combo boxes, their initial indexes, and the mapping between an
    /// item index and the parameter text of a step. Each list holds every value the parameter
    /// checks accept (checkParam*), one item per value, so a valid parameter maps to an index
    /// and back to the same text. A value not in a list gives the list's initial index; an
    /// index outside a list gives an empty string.
    /// </summary>
    public class CComboBoxList
    {
        /// <summary>
        /// Set when the robot runs Sapie 4.8 or later (frmTinyCommand.Event.cs). No list differs by it.
        /// </summary>
        public bool m_bSapieVer = false;

        // 移動動作：歩数 (old robots 3-13, newer 5-13)
        private CComboBoxItem[] m_walk_info_old = MakeNumberList(3, 13, "{0}歩");
        private CComboBoxItem[] m_walk_info = MakeNumberList(5, 13, "{0}歩");
        // 静止動作：向き、角度 0-60
        private CComboBoxItem[] m_turn_info = { new CComboBoxItem("r", "右"), new CComboBoxItem("l", "左") };
        private CComboBoxItem[] m_turn_degree_info = MakeNumberList(0, 60, "{0}度");
        // 頭部動作：上下、左右 (option 0: -45-15, -60-60; option 1: -60-60, -120-120). The text is
        // the bare number, because InitMoveNeck parses the combo text.
        private CComboBoxItem[] m_neck_updown_info = MakeNumberList(-45, 15, "{0}");
        private CComboBoxItem[] m_neck_updown_info_2 = MakeNumberList(-60, 60, "{0}");
        private CComboBoxItem[] m_neck_rightleft_info = MakeNumberList(-60, 60, "{0}");
        private CComboBoxItem[] m_neck_rightleft_info_2 = MakeNumberList(-120, 120, "{0}");
        // 頭部動作：速さ (-1 標準, 1-10)、動かし方 (0, 1)
        private CComboBoxItem[] m_neck_movetime_info = MakeNumberList(0, 10, "{0}");
        private CComboBoxItem[] m_neck_option_info = { new CComboBoxItem(0, "標準"), new CComboBoxItem(1, "広範囲") };
        // 一時停止 1-300秒、音量 0-15、声を拾う待ち時間 1-300秒
        private CComboBoxItem[] m_pause_info = MakeNumberList(1, 300, "{0}秒");
        private CComboBoxItem[] m_volume_info = MakeNumberList(0, 15, "{0}");
        private CComboBoxItem[] m_listen_wait_info = MakeNumberList(1, 300, "{0}秒");

        /// <summary>
        /// This runs after the field initializers, so the 0-10 list already exists here.
        /// GetNeckMoveTimeInitIndex finds "-1" at index 0 only because of this replacement.
        /// </summary>
        public CComboBoxList()
        {
            // 0 is not a speed: its place holds -1, the default speed.
            m_neck_movetime_info[0] = new CComboBoxItem(-1, "標準");
        }

        private static CComboBoxItem[] MakeNumberList(int nMin, int nMax, string strFormat)
        {
            // Both ends are included, giving nMax - nMin + 1 items: (-45, 15) gives 61 items with
            // 0 at index 45. An nMax below nMin - 1 makes a negative length and throws.
            CComboBoxItem[] items = new CComboBoxItem[nMax - nMin + 1];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new CComboBoxItem(nMin + i, string.Format(strFormat, nMin + i));
            }
            return items;
        }

        private static int IndexOf(CComboBoxItem[] items, string strValue, int nDefault)
        {
            for (int i = 0; i < items.Length; i++)
            {
                // This is an exact ordinal text match, so "05" or " 5" does not find 5. The first
                // match wins.
                if (items[i].Value == strValue)
                {
                    return i;
                }
            }
            return nDefault;
        }

        private static string ValueOf(CComboBoxItem[] items, int nIndex)
        {
            // Any index outside the list, such as -1, gives an empty string instead of throwing.
            return (0 <= nIndex && nIndex < items.Length) ? items[nIndex].Value : string.Empty;
        }

        #region 項目一覧
        /// <summary>
        /// These return the stored arrays, not copies. A caller that writes into one changes that
        /// list for every later call, and storing anything but a CComboBoxItem throws
        /// ArrayTypeMismatchException.
        /// </summary>
        public object[] GetWalkInfo(bool old) { return old ? m_walk_info_old : m_walk_info; }
        public object[] GetTurnInfo() { return m_turn_info; }
        public object[] GetTurnDegreeInfo() { return m_turn_degree_info; }
        public object[] GetNeckUpDownInfo() { return m_neck_updown_info; }
        public object[] GetNeckUpDownInfo_2() { return m_neck_updown_info_2; }
        public object[] GetNeckRightLeftInfo() { return m_neck_rightleft_info; }
        public object[] GetNeckRightLeftInfo_2() { return m_neck_rightleft_info_2; }
        public object[] GetNeckMoveTimeInfo() { return m_neck_movetime_info; }
        public object[] GetNeckOptionInfo() { return m_neck_option_info; }
        public object[] GetPauseInfo() { return m_pause_info; }
        public object[] GetVolumeInfo() { return m_volume_info; }
        public object[] GetListenWaitInfo() { return m_listen_wait_info; }
        #endregion

        #region 初期インデックス (the defaults of a new step: turn 0, neck 0,0,-1, pause 1; volume 8 通常)
        /// <summary>
        /// Defaults are found by value, so changing a list's range moves them. "0" is index 0 for
        /// turn, 45 for up/down and 60 for left/right; "-1" is index 0; "1" is index 0; "8" is
        /// index 8.
        /// </summary>
        public int GetTurnDegreeInitIndex() { return IndexOf(m_turn_degree_info, "0", 0); }
        public int GetNeckUpDownInitIndex() { return IndexOf(m_neck_updown_info, "0", 0); }
        public int GetNeckRightLeftInitIndex() { return IndexOf(m_neck_rightleft_info, "0", 0); }
        public int GetNeckMoveTimeInitIndex() { return IndexOf(m_neck_movetime_info, "-1", 0); }
        public int GetPauseInitIndex() { return IndexOf(m_pause_info, "1", 0); }
        public int GetVolumeInitIndex() { return IndexOf(m_volume_info, "8", 0); }
        public int GetListenWaitInitIndex() { return 0; }
        #endregion

        #region パラメータ → インデックス
        /// <summary>
        /// Unknown text falls to index 0, which is 3歩 on the old list and 5歩 on the new one.
        /// </summary>
        public int SelectIndexWalk(string value, bool old) { return IndexOf(old ? m_walk_info_old : m_walk_info, value, 0); }
        public int SelectIndexTurn(string value) { return IndexOf(m_turn_info, value, 0); }
        public int SelectIndexTurnDegree(string value) { return IndexOf(m_turn_degree_info, value, GetTurnDegreeInitIndex()); }
        public int SelectIndexNeckUpDown(string value) { return IndexOf(m_neck_updown_info, value, GetNeckUpDownInitIndex()); }
        /// <summary>
        /// The wide lists default to their own "0": index 60 for -60-60 and index 120 for -120-120.
        /// </summary>
        public int SelectIndexNeckUpDown_2(string value) { return IndexOf(m_neck_updown_info_2, value, IndexOf(m_neck_updown_info_2, "0", 0)); }
        public int SelectIndexNeckRightLeft(string value) { return IndexOf(m_neck_rightleft_info, value, GetNeckRightLeftInitIndex()); }
        public int SelectIndexNeckRightLeft_2(string value) { return IndexOf(m_neck_rightleft_info_2, value, IndexOf(m_neck_rightleft_info_2, "0", 0)); }
        public int SelectIndexNeckMoveTime(string value) { return IndexOf(m_neck_movetime_info, value, GetNeckMoveTimeInitIndex()); }
        public int SelectIndexNeckOption(string value) { return IndexOf(m_neck_option_info, value, 0); }
        public int SelectIndexPause(string value) { return IndexOf(m_pause_info, value, GetPauseInitIndex()); }
        public int SelectIndexVolume(string value) { return IndexOf(m_volume_info, value, GetVolumeInitIndex()); }
        public int SelectIndexListenWait(string value) { return IndexOf(m_listen_wait_info, value, GetListenWaitInitIndex()); }
        #endregion

        #region インデックス → パラメータ
        /// <summary>
        /// The same index names different step counts in the two lists: index 0 is 3歩 on the old
        /// list and 5歩 on the new one, so `old` must match the flag used when the index was chosen.
        /// </summary>
        public string SelectValueWalk(int index, bool old) { return ValueOf(old ? m_walk_info_old : m_walk_info, index); }
        public string SelectValueTurn(int index) { return ValueOf(m_turn_info, index); }
        public string SelectValueTurnDegree(int index) { return ValueOf(m_turn_degree_info, index); }
        public string SelectValueNeckUpDown(int index) { return ValueOf(m_neck_updown_info, index); }
        public string SelectValueNeckUpDown_2(int index) { return ValueOf(m_neck_updown_info_2, index); }
        public string SelectValueNeckRightLeft(int index) { return ValueOf(m_neck_rightleft_info, index); }
        public string SelectValueNeckRightLeft_2(int index) { return ValueOf(m_neck_rightleft_info_2, index); }
        public string SelectValueNeckMoveTime(int index) { return ValueOf(m_neck_movetime_info, index); }
        public string SelectValueNeckOption(int index) { return ValueOf(m_neck_option_info, index); }
        public string SelectValuePause(int index) { return ValueOf(m_pause_info, index); }
        public string SelectValueVolume(int index) { return ValueOf(m_volume_info, index); }
        public string SelectValueListenWait(int index) { return ValueOf(m_listen_wait_info, index); }
        #endregion

        /// <summary>
        /// 向きの表示文字列 ("r" → "右", "l" → "左"; other text → empty)
        /// </summary>
        public string GetTurnString(string value)
        {
            // -1 marks not found, since no real index is negative.
            int nIndex = IndexOf(m_turn_info, value, -1);
            return (nIndex < 0) ? string.Empty : m_turn_info[nIndex].Text;
        }
    }
}
