/*
 * Carries one command as three independent string properties (its text, a name and a reference).
 * Each is a plain get/set over a backing field, with no validation and no default beyond null.
 */
using System.Windows.Forms;

namespace TinyCommandClient
{
    public class CCommandInfo
    {
        string strCommand;

        public string Command
        {
            get { return strCommand; }
            set { strCommand = value; }
        }

        string strCommandName;

        public string CommandName
        {
            get { return strCommandName; }
            set { strCommandName = value; }
        }

        string strReference;

        public string Reference
        {
            get { return strReference; }
            set { strReference = value; }
        }

        string[] arParamHelperStr1;

        string[] arParamHelperStr2;
    }
}
