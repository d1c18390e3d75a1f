using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// ToDoのやくそくごと(起動条件)ダイアログ
    /// 条件は "NONE" "HUMAN" "TIME" "STANDUP" "FALLDOWN" "PUSH_TOE"
    /// </summary>
    public partial class dlgAction : Form
    {
        private frmTinyCommand m_frmMain;

        public string ActionCondition { get; set; }
        public string ActionCondition2 { get; set; }
        public string ActionHour { get; set; }
        public string ActionMinute { get; set; }
        public string ActionEndHour { get; set; }
        public string ActionEndMinute { get; set; }
        public int ActionUserId { get; set; }
        public string ActionUserName { get; private set; }
        public int ActionToDoInterval { get; set; }
        public int ActionRepeatInterval { get; set; }
        // 曜日 bit0:月 ～ bit6:日
        public int ActionDOW { get; set; }
        public bool OldVersion { get; set; }
        public bool SupportDOW { get; set; }

        public dlgAction(frmTinyCommand frmMain)
        {
            InitializeComponent();

            m_frmMain = frmMain;
            ActionUserName = string.Empty;
        }

        /// <summary>
        /// Fills every list and then selects from the Action* properties. The main condition is
        /// selected last, so any handler reacting to it finds the user, interval and repeat lists
        /// already populated and selected.
        /// </summary>
        private void dlgAction_Load(object sender, EventArgs e)
        {
            cmbCondition.Items.Add(new CComboBoxItem("NONE", "なし"));
            cmbCondition.Items.Add(new CComboBoxItem("HUMAN", "顔を見たら"));
            cmbCondition.Items.Add(new CComboBoxItem("TIME", "時刻になったら"));
            if (!OldVersion)
            {
                cmbCondition.Items.Add(new CComboBoxItem("STANDUP", "立ったら"));
                cmbCondition.Items.Add(new CComboBoxItem("FALLDOWN", "転んだら"));
                cmbCondition.Items.Add(new CComboBoxItem("PUSH_TOE", "つま先を押したら"));
            }

            cmbUser.Items.Add(new CComboBoxItem(-1, "誰かの顔"));
            cmbUser.Items.Add(new CComboBoxItem(0, "ともだち"));
            foreach (KeyValuePair<int, string> user in m_frmMain.m_user_info_list)
            {
                cmbUser.Items.Add(new CComboBoxItem(user.Key, user.Value));
            }

            cmbInterval.Items.AddRange(new object[] {
                new CComboBoxItem(0, "毎回"),
                new CComboBoxItem(5, "5分あける"),
                new CComboBoxItem(10, "10分あける"),
                new CComboBoxItem(30, "30分あける"),
                new CComboBoxItem(60, "1時間あける")});
            cmbRepeat.Items.AddRange(new object[] {
                new CComboBoxItem(0, "くり返さない"),
                new CComboBoxItem(5, "5分ごと"),
                new CComboBoxItem(10, "10分ごと"),
                new CComboBoxItem(30, "30分ごと"),
                new CComboBoxItem(60, "1時間ごと")});

            SelectItem(cmbUser, ActionUserId.ToString());
            SelectItem(cmbInterval, ActionToDoInterval.ToString());
            SelectItem(cmbRepeat, ActionRepeatInterval.ToString());
            dtpStart.Value = ToTime(ActionHour, ActionMinute);
            dtpEnd.Value = ToTime(ActionEndHour, ActionEndMinute);

            // 全部オフは毎日と同じ
            for (int i = 0; i < clbDOW.Items.Count; i++)
            {
                // An ActionDOW with bits 0-6 all clear means every day, so all seven boxes are
                // ticked; bits above 6 are ignored. Item i maps to bit i, so the list order must
                // stay Monday first.
                clbDOW.SetItemChecked(i, (ActionDOW & 0x7F) == 0 || (ActionDOW & (1 << i)) != 0);
            }
            lblDOW.Visible = SupportDOW;
            clbDOW.Visible = SupportDOW;

            lblCondition2.Visible = CSapieVersion.IsEnableActionANDcondition;
            cmbCondition2.Visible = CSapieVersion.IsEnableActionANDcondition;

            // Selecting this fires the condition change, which builds the second-condition list
            // from ActionCondition2.
            SelectItem(cmbCondition, ActionCondition);
        }

        /// <summary>
        /// Compares the text form of the value. If nothing matches, the first item is chosen, e.g.
        /// an interval of 15 selects "毎回" (0).
        /// </summary>
        private static void SelectItem(ComboBox cmb, string strValue)
        {
            // 見つからなければ先頭
            int nIndex = 0;
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((CComboBoxItem)cmb.Items[i]).Value == strValue)
                {
                    nIndex = i;
                    break;
                }
            }
            cmb.SelectedIndex = nIndex;
        }

        private static string GetValue(ComboBox cmb)
        {
            return ((CComboBoxItem)cmb.SelectedItem).Value;
        }

        /// <summary>
        /// Unparsable or null parts count as 0, so the result falls back to midnight today. Values
        /// are not range-checked: hour "25" gives 01:00 the next day.
        /// </summary>
        private static DateTime ToTime(string strHour, string strMinute)
        {
            int nHour, nMinute;
            int.TryParse(strHour, out nHour);
            int.TryParse(strMinute, out nMinute);
            return DateTime.Today.AddHours(nHour).AddMinutes(nMinute);
        }

        private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ２つ目の条件は時間帯と、顔・立つ・つま先の組み合わせ
            string strCondition = GetValue(cmbCondition);
            // On the first call the list is still empty, so the stored second condition is used;
            // after that the user's current choice is kept across the rebuild.
            string strCondition2 = (null != cmbCondition2.SelectedItem) ? GetValue(cmbCondition2) : ActionCondition2;

            // Clearing leaves SelectedItem null until the SelectItem call below, which is why
            // Condition_Changed checks for null.
            cmbCondition2.Items.Clear();
            cmbCondition2.Items.Add(new CComboBoxItem("NONE", "なし"));
            if ("TIME" == strCondition)
            {
                cmbCondition2.Items.Add(new CComboBoxItem("HUMAN", "顔を見たら"));
                cmbCondition2.Items.Add(new CComboBoxItem("STANDUP", "立ったら"));
                cmbCondition2.Items.Add(new CComboBoxItem("PUSH_TOE", "つま先を押したら"));
            }
            else if ("HUMAN" == strCondition || "STANDUP" == strCondition || "PUSH_TOE" == strCondition)
            {
                cmbCondition2.Items.Add(new CComboBoxItem("TIME", "決まった時間帯に"));
            }
            // A second condition that the new main condition doesn't allow falls back to "NONE".
            SelectItem(cmbCondition2, strCondition2);
        }

        private void Condition_Changed(object sender, EventArgs e)
        {
            if (null == cmbCondition.SelectedItem || null == cmbCondition2.SelectedItem || null == cmbRepeat.SelectedItem)
            {
                return;
            }
            string strCondition = GetValue(cmbCondition);
            string strCondition2 = GetValue(cmbCondition2);
            bool bTime = ("TIME" == strCondition || "TIME" == strCondition2);
            // Repetition applies only to a time condition with no second condition.
            bool bRepeat = ("TIME" == strCondition && "NONE" == strCondition2);

            cmbUser.Enabled = ("HUMAN" == strCondition || "HUMAN" == strCondition2);
            dtpStart.Enabled = bTime;
            // 時間帯は２つ目の条件があるか、くり返すとき
            dtpEnd.Enabled = bTime && !(bRepeat && "0" == GetValue(cmbRepeat));
            cmbRepeat.Enabled = bRepeat;
            cmbInterval.Enabled = !("NONE" == strCondition || bRepeat);
            clbDOW.Enabled = bTime;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ActionCondition = GetValue(cmbCondition);
            ActionCondition2 = GetValue(cmbCondition2);
            ActionUserId = int.Parse(GetValue(cmbUser));
            ActionUserName = ((CComboBoxItem)cmbUser.SelectedItem).Text;
            // Stored without zero padding, e.g. 9:05 becomes "9" and "5".
            ActionHour = dtpStart.Value.Hour.ToString();
            ActionMinute = dtpStart.Value.Minute.ToString();
            ActionEndHour = dtpEnd.Value.Hour.ToString();
            ActionEndMinute = dtpEnd.Value.Minute.ToString();
            ActionToDoInterval = int.Parse(GetValue(cmbInterval));
            ActionRepeatInterval = int.Parse(GetValue(cmbRepeat));

            int nDOW = 0;
            for (int i = 0; i < clbDOW.Items.Count; i++)
            {
                if (clbDOW.GetItemChecked(i))
                {
                    nDOW |= (1 << i);
                }
            }
            // Never stores 0; an empty selection is saved as 0x7F, all seven days.
            ActionDOW = (0 == nDOW) ? 0x7F : nDOW;

            DialogResult = DialogResult.OK;
        }
    }
}
