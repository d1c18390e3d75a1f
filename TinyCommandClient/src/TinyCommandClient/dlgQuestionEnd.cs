using System;
using System.Collections;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// 質問の推奨語尾を選ぶダイアログ
    /// 一覧の行は string[] { 語尾(表示), 送る文 }
    /// </summary>
    public partial class dlgQuestionEnd : Form
    {
        private string m_strQuestionEndText;

        public ArrayList YesNoList { get; set; }
        public ArrayList YesNoOtherList { get; set; }

        public string QuestionEndText
        {
            get { return m_strQuestionEndText; }
        }

        public dlgQuestionEnd(string strQuestionEndText)
        {
            InitializeComponent();

            m_strQuestionEndText = strQuestionEndText;
        }

        private void dlgQuestionEnd_Load(object sender, EventArgs e)
        {
            AddList(YesNoList);
            // その他の語尾は設定で使うときだけ
            if (Properties.Settings.Default.OtherQuestionEnd)
            {
                AddList(YesNoOtherList);
            }
            // Selects by display text; a text not in the list leaves no row selected.
            lstQuestionEnd.SelectedItem = m_strQuestionEndText;
        }

        private void AddList(ArrayList list)
        {
            if (null == list)
            {
                return;
            }
            // Each row must be a string[]; empty rows are skipped and only the ending at index 0
            // is shown.
            foreach (string[] row in list)
            {
                if (0 < row.Length)
                {
                    lstQuestionEnd.Items.Add(row[0]);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and QuestionEndText keeps its
            // constructor value.
            if (null != lstQuestionEnd.SelectedItem)
            {
                m_strQuestionEndText = (string)lstQuestionEnd.SelectedItem;
                DialogResult = DialogResult.OK;
            }
        }

        private void lstQuestionEnd_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }
    }
}
