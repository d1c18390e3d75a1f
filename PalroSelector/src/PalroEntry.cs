/*
 * Holds one entry's name, host name, IP address, serial number and selected endpoint, plus a list
 * view row that carries its own endpoint.
 */
using System.Windows.Forms;

namespace PalroSelector
{
    public struct PalroEntry
    {
        public string strPalroName; /**< Palroの名前 */
        public string strHostname; /**< ホスト名 */
        public string strIP; /**< IPアドレス */
        public string strSerialNo; /**< シリアルナンバー */
        public System.Net.IPEndPoint selectedEP;

        /// <summary>
        /// Sets the four strings to empty strings and leaves selectedEP as it was.
        /// </summary>
        public void Clear()
        {
            strPalroName = "";
            strHostname = "";
            strIP = "";
            strSerialNo = "";
        }
    }
    class SelectorListViewItem : ListViewItem
    {
        public System.Net.IPEndPoint hostIP;
    }
}
