using System;
using System.Reflection;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Text = Properties.Resources.strApplicationName + " のバージョン情報";
            lblProductName.Text = Properties.Resources.strApplicationName;
            lblVersion.Text = string.Format("バージョン {0}.{1}.{2}", version.Major, version.Minor, version.Build);
            txtDisclaimer.Text = Properties.Resources.Disclaimer;
        }
    }
}
