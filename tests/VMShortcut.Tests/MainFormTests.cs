/*
 * Drives the real MainForm against a throwaway environment and checks what it shows and writes.
 * The static constructor builds the shared config, desktop and registry once, and the instance
 * constructor resets the settings file and the working directory before each test. Tests reach
 * private controls through Get, act by setting properties or calling PerformClick, and then check
 * the list rows, the FullScreen value in VMShortcut.dat, or the shortcut file read back as
 * Name=value lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace VMShortcut.Tests
{
    // Opens the real MainForm as Program does; run under Mono with MONO_IOMAP=all (README).
    public class MainFormTests
    {
        /// <summary>
        /// A new Guid per run keeps files from other runs out of this one.
        /// </summary>
        static readonly string root = Path.Combine(Path.GetTempPath(), "VMShortcut.Tests." + Guid.NewGuid());
        static readonly string desktop = Path.Combine(root, "Desktop");
        /// <summary>
        /// The folder where the settings file is deleted before each test and read by
        /// SavedFullScreen.
        /// </summary>
        static readonly string program = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The open command of vmplayer.exe, which the shortcut test expects as the source of the
        /// target path and working directory.
        /// </summary>
        const string playerKey = @"SOFTWARE\Classes\Applications\vmplayer.exe\shell\open\command";

        // The player's registry key, its preferences.ini and the desktop, in a temporary folder.
        // Mono reads MONO_REGISTRY_PATH once, so it is set before the form first loads.
        static MainFormTests()
        {
            string config = Path.Combine(root, "config");
            Directory.CreateDirectory(Path.Combine(config, "VMware"));
            Directory.CreateDirectory(desktop);
            // user-dirs.dirs and VMware/preferences.ini are both placed under this config folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
            // Points the XDG desktop folder into the temporary tree, where the make-button test
            // looks for shortcuts.
            File.WriteAllText(Path.Combine(config, "user-dirs.dirs"), "XDG_DESKTOP_DIR=\"" + desktop + "\"\n");
            // The first filename has no displayName of its own: the next filename replaces it.
            File.WriteAllText(Path.Combine(config, "VMware", "preferences.ini"),
                "pref.mruVM9.filename = \"/vm/orphan.vmx\"\n" +
                "pref.mruVM0.filename = \"/vm/a b/a b.vmx\"\n" +
                "pref.mruVM0.displayName = \"仮想マシン A\"\n" +
                "pref.mruVM1.filename = \"/vm/b/b.vmx\"\n" +
                "pref.mruVM1.displayName = \"B\"\n", Encoding.GetEncoding("shift_jis"));
            // Also called after the first test deletes the key, so later tests find it again.
            SetPlayerKey();
        }

        static void SetPlayerKey()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(playerKey))
            {
                // The empty name sets the key's default value: a quoted player path followed by a
                // quoted "%1".
                key.SetValue("", "\"/opt/vm player/vmplayer.exe\" \"%1\"");
            }
        }

        // MainForm keeps VMShortcut.dat beside the program: each test starts without it, and from
        // an empty working directory elsewhere, as from a shortcut.
        public MainFormTests()
        {
            // A missing file is not an error for File.Delete, so a first run passes this step too.
            File.Delete(Path.Combine(program, "VMShortcut.dat"));
            string work = Path.Combine(root, Guid.NewGuid().ToString());
            Directory.CreateDirectory(work);
            Directory.SetCurrentDirectory(work);
        }

        /// <summary>
        /// Show rather than a modal dialog lets the test continue, and the form's load handling
        /// runs here.
        /// </summary>
        static MainForm Start()
        {
            var form = new MainForm();
            form.Show();
            return form;
        }

        static T Get<T>(MainForm form, string name)
        {
            // A wrong field name leaves GetField returning null and the call throws, and a wrong T
            // throws an invalid cast.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static string SavedFullScreen()
        {
            // Throws if the form has not yet written VMShortcut.dat.
            return XDocument.Load(Path.Combine(program, "VMShortcut.dat")).Root.Element("FullScreen").Value;
        }

        [Fact]
        public void Load_ListsEachMachineNameAndQuotedPathInFileOrder_AlsoWithoutThePlayerKey()
        {
            MainForm form = Start();
            // Each row becomes "name|path" from its first two subitems.
            var rows = Get<ListView>(form, "lvList").Items.Cast<ListViewItem>()
                .Select(row => row.SubItems[0].Text + "|" + row.SubItems[1].Text);

            Assert.Equal(new[] { "仮想マシン A|\"/vm/a b/a b.vmx\"", "B|\"/vm/b/b.vmx\"" }, rows);
            form.Close();

            // As on a machine without the player: the form still loads its list.
            Registry.LocalMachine.DeleteSubKeyTree(playerKey);
            // finally puts the key back even when an assertion fails, since the static setup does
            // not run again.
            try
            {
                form = Start();
                Assert.Equal(2, Get<ListView>(form, "lvList").Items.Count);
                form.Close();
            }
            finally
            {
                SetPlayerKey();
            }
        }

        [Fact]
        public void FullScreen_FirstStartTicksIt_CloseSavesTheBox_NextStartRestoresIt()
        {
            // The settings file was deleted beforehand, so the first start writes "1" and ticks
            // the box.
            MainForm form = Start();
            Assert.Equal("1", SavedFullScreen());
            Assert.True(Get<CheckBox>(form, "chkFull").Checked);

            Get<CheckBox>(form, "chkFull").Checked = false;
            form.Close();
            Assert.Equal("0", SavedFullScreen());

            // This start reads the "0" saved by the previous Close.
            form = Start();
            Assert.False(Get<CheckBox>(form, "chkFull").Checked);
            form.Close();
        }

        [Fact]
        public void MakeButton_WritesShortcutOfSelectedMachine_AndNothingWithoutSelection()
        {
            MainForm form = Start();
            Button make = Get<Button>(form, "cmdMake");
            make.PerformClick();
            // Nothing is selected yet, so the click writes no file.
            Assert.Empty(Directory.GetFiles(desktop));

            ListViewItem row = Get<ListView>(form, "lvList").Items[0];
            row.Selected = row.Focused = true;
            make.PerformClick();
            // The file name is the display name plus .lnk.
            string lnk = Path.Combine(desktop, "仮想マシン A.lnk");
            // With full screen ticked, the arguments are -X and the quoted vmx path, and the icon
            // is the player exe at index 0.
            Assert.Equal(new[]
            {
                "TargetPath=/opt/vm player/vmplayer.exe",
                "Arguments=-X \"/vm/a b/a b.vmx\"",
                "WorkingDirectory=/opt/vm player",
                "WindowStyle=1",
                "Description=仮想マシン A",
                "IconLocation=/opt/vm player/vmplayer.exe,0",
            }, File.ReadAllLines(lnk));

            Get<CheckBox>(form, "chkFull").Checked = false;
            // The same file is written again, now without -X.
            make.PerformClick();
            Assert.Contains("Arguments=\"/vm/a b/a b.vmx\"", File.ReadAllLines(lnk));
            form.Close();
        }

        [Fact]
        public void AboutButton_ShowsTheProgramVersion_AndOkClosesIt()
        {
            MainForm form = Start();
            string shown = null;
            // The click below is expected to return only after the about box closes, so this
            // timer, which ticks on the UI thread, reads the box and presses its OK.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Stopping first keeps the handler from running twice.
                timer.Stop();
                // Single throws unless exactly one about box is open.
                AboutForm about = Application.OpenForms.OfType<AboutForm>().Single();
                shown = string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text));
                ((Button)about.AcceptButton).PerformClick();
            };
            timer.Start();
            Get<Button>(form, "cmdAbout").PerformClick();

            Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), shown);
            form.Close();
        }

        [Fact]
        public void HelpPage_StandsWhereHelpButtonLooks_BesideTheProgram()
        {
            MainForm form = Start();
            // The page is found through the form's curdir, not the empty working directory set by
            // the constructor.
            Assert.Contains("ショートカットを作成", File.ReadAllText(form.curdir + @"\help\VMShortcut.htm"));
            form.Close();
        }
    }
}
