/*
 * Reads the executing assembly's name and version into the labels of a fixed About dialog that OK
 * closes.
 */
using System.Reflection;
using System.Windows.Forms;

namespace VMShortcut
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            // プロジェクトファイルで設定した名前とバージョン
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            lblName.Text = name.Name;
            lblVersion.Text = "バージョン " + name.Version;
        }
    }
}
