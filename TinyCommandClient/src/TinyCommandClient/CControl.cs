using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// DGV 行データクラス
    /// </summary>
    public class CDataGridViewRow : DataGridViewRow
    {
        // フィールド

        private int m_id;
        /// <summary>
        /// These strings stay null until assigned, so readers of DataTitle, DataFile and
        /// Description must allow for null.
        /// </summary>
        private string m_title;
        private string m_file;
        private int m_type;
        private string m_description;

        // プロパティ

        public int DataId
        {
            // The id lives on the row object, not in a cell, so it starts at 0 and cell edits
            // never change it.
            get { return this.m_id; }
            set { this.m_id = value; }
        }

        public string DataTitle
        {
            get { return this.m_title; }
            set { this.m_title = value; }
        }

        public string DataFile
        {
            get { return this.m_file; }
            set { this.m_file = value; }
        }

        public int DataType
        {
            // Any int is accepted; no range is checked here.
            get { return this.m_type; }
            set { this.m_type = value; }
        }

        public string Description
        {
            get { return this.m_description; }
            set { this.m_description = value; }
        }

    }

    /// <summary>
    /// カスタムパネルクラス
    /// </summary>
    public class CCustomPanel : Panel
    {
        // コンストラクタ

        public CCustomPanel()
        {
            // 描画をバッファリングして、描画が速くなる
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }

    /// <summary>
    /// 値が変わったときだけ CellValueChanged を起こすテキストセル
    /// </summary>
    public class CDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        // Windows raises CellValueChanged only for a different value; Mono also for an equal one,
        // which would put a change that is none into the undo history.
        protected override bool SetValue(int rowIndex, object value)
        {
            return Equals(GetValue(rowIndex), value) || base.SetValue(rowIndex, value);
        }
    }

    /// <summary>
    /// 値が変わったときだけ CellValueChanged を起こすコンボボックスセル
    /// </summary>
    public class CDataGridViewComboBoxCell : DataGridViewComboBoxCell
    {
        protected override bool SetValue(int rowIndex, object value)
        {
            return Equals(GetValue(rowIndex), value) || base.SetValue(rowIndex, value);
        }
    }

}
