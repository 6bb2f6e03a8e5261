/*
 * Lists the virtual machines named in the per-user VMware preferences file and writes a desktop
 * shortcut that starts VMware Player with the chosen machine. On load the form reads the player
 * path from the registry, then reads the full-screen setting from an XML file beside the program,
 * creating that file when it is absent. It then parses the preferences file into the list view.
 * Double-clicking a row or pressing the make button builds a shortcut from the focused row, and
 * closing the form writes the check box state back to the settings file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using IWshRuntimeLibrary;
using Microsoft.Win32;
using File = System.IO.File;

namespace VMShortcut
{
    public partial class MainForm : Form
    {
        public string curdir;     // VMShortcut.exeがある場所
        public string desktopdir; // デスクトップ
        public string vmdir;      // vmware設定ファイルがある場所
        public string[] item;     // 仮想マシン名とファイル名
        /// <summary>
        /// Only the value 1 ticks the check box on load; any other number leaves it cleared.
        /// </summary>
        public int iFullScreen;   // 0=非フルスクリーン 1=フルスクリーン

        public string vmplayerpath;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            curdir = AppDomain.CurrentDomain.BaseDirectory;
            vmdir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            vmdir += @"\VMware";

            desktopdir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            RegistryKey regkey =
                Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Applications\vmplayer.exe\shell\open\command");
            // GetValue returns null when the default value is absent, and OpenSubKey returns null
            // when the key is missing; either leaves the player path empty.
            vmplayerpath = (string) regkey?.GetValue("") ?? "";
            regkey?.Close();

            if (!vmplayerpath.Equals(""))
            {
                // The registry command is taken to start with a quoted path, such as
                // "C:\P\vmplayer.exe" "%1". The search for the closing quote starts at index 1 to
                // skip the opening one, so the substring from 1 to that quote yields
                // C:\P\vmplayer.exe. If no closing quote is found, the value is kept unchanged.
                int pos1 = 1;
                int pos0 = vmplayerpath.IndexOf('"', 1);
                if (pos0 != -1)
                {
                    vmplayerpath = vmplayerpath.Substring(pos1, pos0 - pos1); // "を除く
                }
            }

            loadString();

            // One two-element buffer is refilled for each machine, with the display name first and
            // the path second, before a row is built from it.
            item = new string[2];
            loadData();

            // 設定に従いVMware Playerを全画面で起動
            if (iFullScreen == 1)
            {
                chkFull.Checked = true;
            }
            else
            {
                chkFull.Checked = false;
            }
        }

        //---------------
        // データの取得
        //---------------
        private void loadData()
        {
            string fname = vmdir + @"\preferences.ini"; //パスなしはダメなのね

            try
            {
                string line;
                int pos1, pos2;
                int pos3, pos4;

                string pathName = "";
                string displayName = "";


                // The preferences file is decoded as Shift_JIS.
                StreamReader sr =
                    new StreamReader(fname, Encoding.GetEncoding("shift_jis"));

                // A row is made from a .filename line followed by a .displayName line. When
                // several .filename lines come before a name, only the last path is kept.
                while ((line = sr.ReadLine()) != null)
                {
                    // パス名の取得並び順ルールが不明
                    pos1 = line.IndexOf(".filename");
                    if (pos1 != -1)
                    {
                        pos3 = line.IndexOf('"');
                        pos4 = line.LastIndexOf('"');

                        if (pos3 != -1 && pos4 != -1)
                        {
                            // The path keeps its surrounding quotes, because the substring runs
                            // from the first quote to the last one inclusive. For example,
                            // filename = "D:\vm\a.vmx" gives "D:\vm\a.vmx" with its quotes, so a
                            // path with spaces stays one argument in the shortcut.
                            pathName = line.Substring(pos3, pos4 - pos3 + 1);
                        }
                    }

                    // 仮想マシンの名前
                    pos2 = line.IndexOf(".displayName");
                    if (pos2 != -1)
                    {
                        pos3 = line.IndexOf('"');
                        pos4 = line.LastIndexOf('"');

                        if (pos3 != -1 && pos4 != -1)
                        {
                            // The display name drops its quotes by starting one character after
                            // the first quote and stopping before the last.
                            pos3 = pos3 + 1;
                            displayName = line.Substring(pos3, pos4 - pos3);
                            if (!pathName.Equals("") && !displayName.Equals(""))
                            {
                                item[0] = displayName;
                                item[1] = pathName;
                                lvList.Items.Add(new ListViewItem(item));
                                // Both values are cleared after a row is added, so the next
                                // machine needs its own path and name lines.
                                pathName = "";
                                displayName = "";
                            }
                        }
                    }
                        
                    
                }
                    
                // Any exception, such as a missing preferences file, is swallowed by the empty
                // catch, and the list keeps the rows added so far.
                sr.Close();
            }
            catch
            {
            }
         }
        
        // 各キーの文字列をデータとして保存
        public void saveString()
        {
            // The settings file sits beside the program, wherever the program is started from.
            string fname = curdir + @"\VMShortcut.dat";

            // The file is rewritten on every save and holds a single element, for example
            // <VMShortcut><FullScreen>1</FullScreen></VMShortcut>.
            XmlTextWriter xtw = new XmlTextWriter(fname, new UTF8Encoding());

            xtw.Formatting = Formatting.Indented; // タグの整形
            xtw.WriteStartElement("VMShortcut");    // <VMShortcut>

            xtw.WriteElementString("FullScreen", iFullScreen.ToString());

            xtw.WriteEndElement();

            xtw.Close();
        }

        // XMLの取得
        private void loadString()
        {
            // ファイルの確認
            string fname = curdir + @"\VMShortcut.dat";

            // XMLを読む
            if(File.Exists(fname))
            {
            // Initialization
            XmlTextReader xtr = new XmlTextReader(fname);
            // A null resolver stops the reader from fetching external resources named in the file.
            xtr.XmlResolver = null;

            while (xtr.Read())
            {
                // XMLからデータ取得
                switch (xtr.LocalName)
                {
                    case "FullScreen":
                        // ReadString returns the element's text. If that text is not a number,
                        // int.Parse throws, and this method does not catch the exception.
                        iFullScreen = int.Parse(xtr.ReadString());
                        break;
                }
            }
            xtr.Close();
            }
            else
            {
                // ファイルを作るね
                iFullScreen = 1;
                // On first run the default is full screen, and the settings file is written at
                // once.
                saveString();
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (chkFull.Checked)
            {
                iFullScreen = 1;
            }
            else
            {
                iFullScreen = 0;
            }

            // The check box state is saved on every close.
            saveString();
        }

        private void lvList_DoubleClick(object sender, EventArgs e)
        {
            createShortCut();
        }

        private void cmdMake_Click(object sender, EventArgs e)
        {
            createShortCut();
        }

        private void createShortCut()
        {
            try
            {
                // If no row has focus, FocusedItem is null and the exception is swallowed by the
                // catch below, so nothing is created.
                int index = lvList.FocusedItem.Index;

                string displayName = lvList.Items[index].SubItems[0].Text;
                string pathName = lvList.Items[index].SubItems[1].Text;

                string arg = "";

                string linkfile = displayName + ".lnk";
                string workdir = Path.GetDirectoryName(vmplayerpath);

                if (chkFull.Checked)
                {
                    // With the box ticked, -X is placed before the quoted .vmx path.
                    arg = "-X " + pathName;
                }
                else
                {
                    arg = pathName;
                }
                
                string shortcutfile = Path.Combine(desktopdir, linkfile);
                string target = vmplayerpath;
                
                
                WshShell shell = new WshShell();
            
                 IWshShortcut shortcut;
             
                 shortcut = (IWshShortcut)shell.CreateShortcut(shortcutfile);
                
                 shortcut.TargetPath = target;
                 shortcut.Arguments = arg;
                 shortcut.WorkingDirectory = workdir;
                 // Window style 1 opens the player in a normal window.
                 shortcut.WindowStyle = 1;
                 shortcut.Description = displayName;
                 // Index 0 selects the first icon in the player executable.
                 shortcut.IconLocation = vmplayerpath + ",0";
                 shortcut.Save();

                 // Both COM objects are released at once, rather than waiting for garbage
                 // collection.
                 System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shortcut);
                 System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shell);
            }
            catch
            {
            }
        }

        private void cmdAbout_Click(object sender, EventArgs e)
        {
            var about = new AboutForm();
            about.ShowDialog();
            // The dialog is disposed after it closes, since ShowDialog does not dispose the form.
            about.Dispose();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            string helpTopDir = curdir + @"\help\VMShortcut.htm";
            // The help page is opened by path, so whatever program is registered for .htm files
            // shows it.
            System.Diagnostics.Process.Start(helpTopDir);
        }
    }
}
