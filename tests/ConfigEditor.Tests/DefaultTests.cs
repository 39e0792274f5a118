/*
 * Xunit tests that build the Default form from program-style arguments, show it, and drive it
 * through its private controls by reflection, then check its tabs, status label, icons and
 * in-memory XML document. Start stores the form in m_form, and the helpers Control, Tabs, Value,
 * Select and AssertStatus all read from that field, so Start must run first in each test. Modal
 * dialogs are handled by Answer, whose UI timer finds the dialog while the triggering action is
 * blocked in its modal loop. Test parallelization is turned off for the assembly so that Answer's
 * search of Application.OpenForms finds only the current test's dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using ConfigEditor.Properties;
using Telerik.WinControls.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigEditor.Tests
{
    /// <summary>
    /// One test for each thing the main form does, run as the program runs it: Default made from the
    /// arguments, shown, and driven through its buttons, menu items, keys, grid rows and dialogs.
    /// </summary>
    public sealed class DefaultTests : IDisposable
    {
        /// <summary>
        /// A config with one section, Foo, in both groups. It has three application settings, one
        /// of whose values spans two lines, and four user settings serialized as String, Xml and
        /// Binary. The XPaths in the tests depend on this order: setting[1] is HostName under
        /// applicationSettings and RetryCount under userSettings, and setting[3] under userSettings
        /// is Files.
        /// </summary>
        const string Settings = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""userSettings""><section name=""Foo"" /></sectionGroup>
    <sectionGroup name=""applicationSettings""><section name=""Foo"" /></sectionGroup>
  </configSections>
  <applicationSettings><Foo>
    <setting name=""HostName"" serializeAs=""String""><value>localhost</value></setting>
    <setting name=""Query"" serializeAs=""String""><value>select a,b from t where x=1</value></setting>
    <setting name=""Notes"" serializeAs=""String""><value>line 1
line 2</value></setting>
  </Foo></applicationSettings>
  <userSettings><Foo>
    <setting name=""RetryCount"" serializeAs=""String""><value>3</value></setting>
    <setting name=""Enabled"" serializeAs=""String""><value>true</value></setting>
    <setting name=""Files"" serializeAs=""Xml""><value><ArrayOfString><string>a</string><string>b</string></ArrayOfString></value></setting>
    <setting name=""Picture"" serializeAs=""Binary""><value>AA==</value></setting>
  </Foo></userSettings>
</configuration>";

        /// <summary>
        /// Xunit creates a new instance of the class for each test, so each test gets its own
        /// random folder under the temp path. The constructor creates it and Dispose deletes it.
        /// </summary>
        readonly string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Start replaces this field. Dispose disposes whatever form it holds last.
        /// </summary>
        Default m_form;

        public DefaultTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // The IsDisposed check is needed because some tests dispose the form themselves,
            // either directly or through its Close button.
            if (m_form != null && !m_form.IsDisposed) m_form.Dispose();
            // The recursive delete also removes the .bak copies that saving creates next to the
            // written files.
            Directory.Delete(m_folder, true);
        }

        #region Helpers

        string WriteFile(string name, string xml)
        {
            string path = Path.Combine(m_folder, name);
            File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>
        /// The arguments reach the form as the program's argument array. DoEvents runs the pending
        /// load and show messages, so the tabs and labels are filled before the caller asserts on
        /// them.
        /// </summary>
        Default Start(params string[] args)
        {
            m_form = new Default(args);
            m_form.Show();
            Application.DoEvents();
            return m_form;
        }

        /// <summary>
        /// GetField with NonPublic does not return private fields declared on a base class, so the
        /// loop walks up the type chain. The loop has no stop condition: for a name that no class
        /// declares, type eventually becomes null and the next GetField call throws
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
        }

        T Control<T>(string name)
        {
            return Field<T>(m_form, name);
        }

        string[] Tabs()
        {
            // Gives the page titles in display order, so tests compare the whole ordered list.
            return this.Control<RadPageView>("radPageView").Pages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }

        string Value(string xPath)
        {
            // XPath is evaluated against the form's in-memory document, not the file on disk. If
            // no node matches, reading InnerText throws.
            return this.Control<XmlDocument>("m_xmlDocument").SelectSingleNode(xPath).InnerText;
        }

        static Color Colour(Image image)
        {
            // Two images count as equal when the pixel at (8, 8) matches. This lets different
            // image instances of the same icon compare equal. The image must be a Bitmap at least
            // nine pixels on each side.
            return ((Bitmap)image).GetPixel(8, 8);
        }

        void AssertStatus(string text, Image icon)
        {
            // The status text and the colour of its icon are checked together. Information and
            // error icons are told apart only by that one pixel.
            RadLabelElement label = this.Control<RadLabelElement>("lblMessage");
            Assert.Equal(text, label.Text);
            Assert.Equal(Colour(icon), Colour(label.Image));
        }

        /// <summary>
        /// Selects a row of a tab's grid as a click does, and gives its item.
        /// </summary>
        PropertyGridItem Select(string tab, string label)
        {
            RadPageView pageView = this.Control<RadPageView>("radPageView");
            // Single throws if no tab has this title, or if more than one does.
            pageView.SelectedTab = pageView.Pages.Cast<TabPage>().Single(page => page.Text == tab);
            PropertyGrid grid = (PropertyGrid)pageView.SelectedPage.Controls[0];
            // The grid's current selection is only a starting point. Climbing to the root makes
            // the search independent of which row is selected now.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            // Only the first category is searched, so a setting outside it cannot be found by
            // label.
            GridItem category = root.GridItems[0];
            category.Select();
            GridItem row = category.GridItems.Cast<GridItem>().Single(item => item.Label == label);
            row.Select();
            // DoEvents runs the form's selection-changed handling, such as filling the side text
            // box, before the caller asserts.
            Application.DoEvents();
            // The descriptor is the form's own PropertyGridItem. Setting Value or calling SetValue
            // on it is what the tests use to edit a row.
            return (PropertyGridItem)row.PropertyDescriptor;
        }

        /// <summary>
        /// Runs an action that opens a modal dialog, lets answer act on the dialog (by default it is
        /// closed), and gives the text of a message box; null when no dialog opened. Dialogs that
        /// open after the answer are closed.
        /// </summary>
        static string Answer(Action open, Action<Form> answer = null)
        {
            string text = null;
            bool opened = false;
            // This is a WinForms timer, so it ticks on the UI thread. Those ticks are still
            // dispatched while open() is blocked inside a dialog's modal loop.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The dialog is found as the first form that is both modal and visible.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
                if (dialog == null) return;
                if (opened)
                {
                    // A dialog still open after the answer fails the test rather than hanging it.
                    dialog.Close();
                    return;
                }
                opened = true;
                // msgbox_text is read from the dialog's private fields. Dialogs without that field
                // give null here.
                FieldInfo field = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                text = field == null ? null : (string)field.GetValue(dialog);
                if (answer != null) answer(dialog);
                else dialog.Close();
            };
            timer.Start();
            // If open() shows no modal dialog, it returns before the first tick, and opened stays
            // false.
            open();
            timer.Stop();
            timer.Dispose();
            // The result is null when no dialog opened. It is an empty string when a dialog opened
            // but had no message text, and otherwise the message text itself. Example: pinging
            // with a long row selected opens nothing, so the result is null.
            return opened ? text ?? string.Empty : null;
        }

        void PressKeys(Keys keys)
        {
            Message message = new Message();
            // This invokes the form's protected ProcessCmdKey with an empty Message, so shortcut
            // handling is tested without real keyboard input.
            typeof(Default).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_form, new object[] { message, keys });
        }

        void OpenWithDialog(Action open, string path)
        {
            OpenFileDialog dialog = this.Control<OpenFileDialog>("openFileDialog1");
            // Mono's dialog refuses a file name while it shows a folder that does not exist.
            dialog.InitialDirectory = m_folder;
            Answer(open, form =>
            {
                // The dialog's private combo box and button are used to type the path and confirm
                // it, the same way a user would.
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        static int FreePort()
        {
            // Port 0 makes the operating system pick a free loopback port. The listener is stopped
            // at once so that a server can bind to the returned port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        #endregion

        [Fact]
        public void OpensTheFileGivenAsArgument()
        {
            // The window title must equal GetApplicationInfo. Each tab is named after the section,
            // with " - App" or " - Usr" after it. Row types come from the values: "3" gives long,
            // "true" gives bool, and the ArrayOfString XML gives BindingList<string>. Labels split
            // the setting names into words, so HostName shows as Host Name.
            this.Start(this.WriteFile("App.exe.config", Settings));

            Assert.Equal(Default.GetApplicationInfo(), m_form.Text);
            Assert.Matches(@"^ConfigEditor 1\.0\.0\.0 Copyright", m_form.Text);
            Assert.Equal(new[] { "Foo - App", "Foo - Usr" }, this.Tabs());
            this.AssertStatus("6 configuration settings read.", Resources.information);
            Assert.Equal(typeof(string), this.Select("Foo - App", "Host Name").PropertyType);
            Assert.Equal(typeof(long), this.Select("Foo - Usr", "Retry Count").PropertyType);
            Assert.Equal(typeof(bool), this.Select("Foo - Usr", "Enabled").PropertyType);
            Assert.Equal(typeof(BindingList<string>), this.Select("Foo - Usr", "Files").PropertyType);
            m_form.Dispose();

            // A file with no sectionGroup leaves the form empty, with no message.
            this.Start(this.WriteFile("Bad.exe.config", "<configuration><configSections /></configuration>"));
            // This is the second form. The first one was disposed above.
            Assert.Empty(this.Tabs());
            Assert.True(string.IsNullOrEmpty(this.Control<RadLabelElement>("lblMessage").Text));
        }

        [Fact]
        public void OpensTheFirstConfigInTheProgramFolder()
        {
            // The file is placed next to the program's assembly. Started with no arguments, the
            // form must load it and show its path in lblConfigFile.
            string path = Path.Combine(Path.GetDirectoryName(typeof(Default).Assembly.Location), "App.exe.config");
            File.WriteAllText(path, Settings);
            try
            {
                this.Start();
                Assert.Equal(path, this.Control<RadLabel>("lblConfigFile").Text);
                Assert.Equal(new[] { "Foo - App", "Foo - Usr" }, this.Tabs());
            }
            finally
            {
                // Deleting the file in finally keeps other tests that start without a file from
                // loading it.
                File.Delete(path);
            }
        }

        [Fact]
        public void OpensAFileChosenInTheDialog()
        {
            string valid = this.WriteFile("App.exe.config", Settings);
            string invalid = this.WriteFile("Bad.exe.config", "<configuration><configSections /></configuration>");
            // The two arguments name no file, so the tabs checked afterwards come from the dialog.
            this.Start("one", "two");

            // The button, the menu item and Ctrl+O each open the dialog. An invalid file empties
            // the tabs and shows an error status. Reopening the valid file brings back two tabs
            // and its path.
            this.OpenWithDialog(this.Control<RadButton>("btnOpen").PerformClick, valid);
            Assert.Equal(new[] { "Foo - App", "Foo - Usr" }, this.Tabs());

            this.OpenWithDialog(this.Control<RadMenuItem>("miOpen").PerformClick, invalid);
            Assert.Empty(this.Tabs());
            this.AssertStatus("Not a valid configuration file.", Resources.error);

            this.OpenWithDialog(() => this.PressKeys(Keys.Control | Keys.O), valid);
            Assert.Equal(valid, this.Control<RadLabel>("lblConfigFile").Text);
            Assert.Equal(2, this.Tabs().Length);
        }

        [Fact]
        public void EditingARowChangesTheDocument()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));

            // The row is typed long, so it is given 7L. The form writes "7" into the RetryCount
            // value node.
            this.Select("Foo - Usr", "Retry Count").SetValue(null, 7L);

            Assert.Equal("7", this.Value("/configuration/userSettings/Foo/setting[1]/value"));
            // The save button's icon changes to mark an unsaved change.
            Assert.Equal(Colour(Resources.checkbox_unchecked_new), Colour(this.Control<RadButton>("btnSaveFile").Image));
        }

        [Fact]
        public void EditingAListRewritesItsStrings()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            PropertyGridItem files = this.Select("Foo - Usr", "Files");
            XmlNode array = this.Control<XmlDocument>("m_xmlDocument").SelectSingleNode("/configuration/userSettings/Foo/setting[3]/value/ArrayOfString");
            XmlNode first = array.FirstChild;

            // Setting a list equal to the current one must leave the existing child nodes in
            // place, so the same first node object is still there.
            files.SetValue(null, new BindingList<string> { "a", "b" });
            Assert.Same(first, array.FirstChild);

            // A changed list rewrites the children to match it, here growing the array from two
            // strings to three.
            files.SetValue(null, new BindingList<string> { "a", "c", "d" });
            Assert.Equal(new[] { "a", "c", "d" }, array.ChildNodes.Cast<XmlNode>().Select(node => node.InnerText));
        }

        [Fact]
        public void TheSideTextBoxEditsTheSelectedString()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            RadTextBox tbValue = this.Control<RadTextBox>("tbValue");
            RadButton btnSaveValue = this.Control<RadButton>("btnSaveValue");
            PropertyGridItem hostName = this.Select("Foo - App", "Host Name");
            // Selecting a string row copies its value into the side text box.
            Assert.Equal("localhost", tbValue.Text);

            tbValue.Text = "example.org";
            // Typing in the box marks the value as unsaved, before anything is written.
            Assert.Equal(Colour(Resources.checkbox_unchecked_new), Colour(btnSaveValue.Image));
            // Clicking the button writes the text to the row and to the document, and resets the
            // icon.
            btnSaveValue.PerformClick();

            Assert.Equal("example.org", hostName.Value);
            Assert.Equal("example.org", this.Value("/configuration/applicationSettings/Foo/setting[1]/value"));
            Assert.Equal(Colour(Resources.checkbox_unchecked), Colour(btnSaveValue.Image));

            // Text with line breaks is edited in the box only; other types leave it disabled.
            Assert.True(this.Select("Foo - App", "Notes").IsReadOnly);
            this.Select("Foo - Usr", "Retry Count");
            // A long row disables the box and clears its text.
            Assert.False(tbValue.Enabled);
            Assert.Equal(string.Empty, tbValue.Text);
        }

        [Fact]
        public void SavesWithABackup()
        {
            string path = this.WriteFile("App.exe.config", Settings);
            this.Start(path);
            // These are the three save routes, tried in order.
            Action[] saves =
            {
                this.Control<RadButton>("btnSaveFile").PerformClick,
                this.Control<RadMenuItem>("miSave").PerformClick,
                () => this.PressKeys(Keys.Control | Keys.S),
            };

            for (int i = 0; i < saves.Length; i++)
            {
                string before = File.ReadAllText(path);
                // Each pass stores a different value (10, 11, then 12), so every save changes the
                // file and the backup can be told apart from it.
                this.Select("Foo - Usr", "Retry Count").SetValue(null, 10L + i);
                saves[i]();

                // The .bak file must hold exactly the text the file had before this save.
                Assert.Equal(before, File.ReadAllText(path + ".bak"));
                Assert.Contains("<value>" + (10 + i) + "</value>", File.ReadAllText(path));
                // After saving, the form still shows two tabs, a status naming the saved path, and
                // a checked save icon.
                Assert.Equal(2, this.Tabs().Length);
                this.AssertStatus("File '" + path + "' saved.", Resources.information);
                Assert.Equal(Colour(Resources.checkbox_checked), Colour(this.Control<RadButton>("btnSaveFile").Image));
            }
        }

        [Fact]
        public void PingsTheSelectedHost()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            RadMenuItem miPing = this.Control<RadMenuItem>("miPing");

            this.Select("Foo - App", "Host Name");
            // The ping result is shown in a message box, and Answer returns its text.
            Assert.Equal("Computer 'localhost' is reachable.", Answer(miPing.PerformClick));

            // Tool commands ignore rows that are not strings.
            this.Select("Foo - Usr", "Retry Count");
            // A null result means no dialog opened at all.
            Assert.Null(Answer(miPing.PerformClick));
        }

        [Fact]
        public void FormatsTheSqlInTheSideTextBox()
        {
            string options = Path.Combine(Path.GetDirectoryName(typeof(Default).Assembly.Location), "SQLFormatter.Wrapper.xml");
            // The options file beside the program is removed first, so the first format uses
            // default options.
            File.Delete(options);
            this.Start(this.WriteFile("App.exe.config", Settings));
            RadTextBox tbValue = this.Control<RadTextBox>("tbValue");
            RadMenuItem miFormatSQL = this.Control<RadMenuItem>("miFormatSQL");
            this.Select("Foo - App", "Query");
            try
            {
                // The first format uppercases keywords and aligns the WHERE clause. It also writes
                // the options file that the next step edits.
                miFormatSQL.PerformClick();
                Assert.StartsWith("SELECT a,", tbValue.Text);
                Assert.Contains("WHERE  x = 1;", tbValue.Text);

                // The options written beside the program are read the next time.
                File.WriteAllText(options, File.ReadAllText(options).Replace("<KeywordCasing>Uppercase<", "<KeywordCasing>Lowercase<"));
                miFormatSQL.PerformClick();
                Assert.StartsWith("select a,", tbValue.Text);

                tbValue.Text = "select from where";
                // Text that fails to parse is left unchanged, and the parser's line and column go
                // to the status label.
                miFormatSQL.PerformClick();
                Assert.Equal("select from where", tbValue.Text);
                Assert.StartsWith("Line 1, column ", this.Control<RadLabelElement>("lblMessage").Text);
            }
            finally
            {
                // Deleting the options file in finally lets later runs start from the defaults
                // again.
                File.Delete(options);
            }
        }

        [Fact]
        public void VerifiesTheSqlConnectionString()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            PropertyGridItem hostName = this.Select("Foo - App", "Host Name");
            RadMenuItem miVerify = this.Control<RadMenuItem>("miVerifySQLConnectionString");
            int port = FreePort();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "sqlserver.py"))) root = Path.GetDirectoryName(root);
            using (Process server = Process.Start(new ProcessStartInfo("python3", "stubs/sqlserver.py " + port) { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    // The stub's first line of output is taken as the sign that it is listening,
                    // so the connection is not tried too early.
                    server.StandardOutput.ReadLine();
                    hostName.Value = "Data Source=localhost," + port + ";User ID=sa;Password=x;Connect Timeout=5";
                    Assert.Equal("SQL connection string '" + hostName.Value + "' is valid.", Answer(miVerify.PerformClick));
                }
                finally
                {
                    // The server is killed in finally, so a failed assertion does not leave it
                    // running.
                    server.Kill();
                }
            }

            // A fresh port with nothing listening must produce an error message. Connect Timeout=2
            // limits how long the check waits.
            hostName.Value = "Data Source=localhost," + FreePort() + ";User ID=sa;Password=x;Connect Timeout=2";
            string error = Answer(miVerify.PerformClick);
            Assert.False(string.IsNullOrEmpty(error));
            Assert.DoesNotContain("is valid", error);
        }

        [Fact]
        public void VerifiesTheUncPath()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            PropertyGridItem hostName = this.Select("Foo - App", "Host Name");
            RadMenuItem miVerify = this.Control<RadMenuItem>("miVerifyUNCPath");

            // A local folder stands in for the path. The folder that exists is valid, and a
            // missing child of it is not.
            hostName.Value = m_folder;
            Assert.Equal("UNC path '" + m_folder + "' is valid.", Answer(miVerify.PerformClick));
            hostName.Value = m_folder + "/missing";
            Assert.Equal("UNC path '" + m_folder + "/missing' is not valid.", Answer(miVerify.PerformClick));
        }

        [Fact]
        public void VerifiesTheUrl()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            PropertyGridItem hostName = this.Select("Foo - App", "Host Name");
            RadMenuItem miVerify = this.Control<RadMenuItem>("miVerifyURL");
            string url = "http://localhost:" + FreePort() + "/";
            // The listener serves two requests, one for each click below. Disposing it at the end
            // of the block unblocks the background GetContext call.
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                Task.Run(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        HttpListenerContext context = listener.GetContext();
                        // Only a HEAD request for "/" gets 200, and every other request gets 404.
                        // So the first click passes only if the form sends HEAD to the root, and
                        // the second must report the 404.
                        context.Response.StatusCode = context.Request.HttpMethod == "HEAD" && context.Request.Url.AbsolutePath == "/" ? 200 : 404;
                        context.Response.Close();
                    }
                });

                hostName.Value = url;
                Assert.Equal("URL '" + url + "' is valid.", Answer(miVerify.PerformClick));
                hostName.Value = url + "missing";
                Assert.Contains("404", Answer(miVerify.PerformClick));
            }
        }

        [Fact]
        public void SetsAnEncryptedPassword()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            PropertyGridItem hostName = this.Select("Foo - App", "Host Name");
            RadMenuItem miSetEncryptedPassword = this.Control<RadMenuItem>("miSetEncryptedPassword");

            // Cancel must leave the value unchanged.
            Answer(miSetEncryptedPassword.PerformClick, dialog => Field<RadButton>(dialog, "btnCancel").PerformClick());
            Assert.Equal("localhost", hostName.Value);

            Answer(miSetEncryptedPassword.PerformClick, dialog =>
            {
                Field<RadTextBox>(dialog, "tbPassword").Text = "s3cret";
                Field<RadButton>(dialog, "btnOK").PerformClick();
            });
            // After OK, the value is Base64 text. It is checked by unprotecting it with
            // LocalMachine scope and no extra entropy, then decoding the result as UTF-8.
            byte[] encrypted = Convert.FromBase64String((string)hostName.Value);
            Assert.Equal("s3cret", Encoding.UTF8.GetString(ProtectedData.Unprotect(encrypted, null, DataProtectionScope.LocalMachine)));
            // The encrypted text is also written into the document node of the selected row.
            Assert.Equal(hostName.Value, this.Value("/configuration/applicationSettings/Foo/setting[1]/value"));
        }

        [Fact]
        public void ShowsTheApplicationInfo()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));
            string info = null;

            Answer(this.Control<RadMenuItem>("miAbout").PerformClick, dialog =>
            {
                // The label is read before closing the dialog, and it must match the text used for
                // the window title.
                info = Field<RadLabel>(dialog, "lblApplicationInfo").Text;
                dialog.Close();
            });

            Assert.Equal(Default.GetApplicationInfo(), info);
        }

        [Fact]
        public void CloseEndsTheProgram()
        {
            this.Start(this.WriteFile("App.exe.config", Settings));

            // The Close button must dispose the form, so Dispose skips it afterwards.
            this.Control<RadButton>("btnClose").PerformClick();

            Assert.True(m_form.IsDisposed);
        }
    }
}
