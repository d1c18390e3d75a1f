namespace TinyCommandClient
{
    public class CComboBoxItem
    {
        private string m_value = string.Empty;
        private string m_disp_text = string.Empty;

        public string Value
        {
            get
            {
                return m_value;
            }

        }

        public string Text
        {
            get
            {
                return m_disp_text;
            }
        }

        public CComboBoxItem(string value, string disp_text)
        {
            m_value = value;
            m_disp_text = disp_text;
        }

		/// <summary>
		/// Numeric values are stored as their string form, so 5 becomes "5".
		/// </summary>
		public CComboBoxItem(int value, string disp_text)
        {
            m_value = value.ToString();
            m_disp_text = disp_text;
        }
        /// <summary>
        /// Returning Text makes a ComboBox show the label while Value stays available.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
