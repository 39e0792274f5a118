/*
 * Loads a .NET settings file into an XmlDocument, turns each section listed under
 * configSections/sectionGroup into a tab holding a RadPropertyGrid, and writes grid edits straight
 * back into that document until the user saves. FillPropertyGrid builds the tabs by walking
 * indexed XPaths and stores each setting's XPath, prefixed with STRING: or XML:, in the grid
 * item's description; the grid event handlers read that prefix back to know where and how to
 * write. A side text box mirrors the selected string setting so long or multiline text can be
 * edited there and run through the SQL formatter or the host, connection string, share and web
 * address checks. Saving moves the old file to a .bak copy, writes the document and rebuilds the
 * tabs from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using FuncLib;
using SQLFormatter.Wrapper;
using System.Data.SqlClient;

namespace ConfigEditor
{
    public partial class Default : RadForm
    {
        /// <summary>
        /// The loaded document that every edit writes into; it is null whenever no valid file is
        /// loaded, which the save handler checks before writing.
        /// </summary>
        XmlDocument m_xmlDocument;
        /// <summary>
        /// Path the document was loaded from and is saved back to; its .bak sibling receives the
        /// previous file on each save.
        /// </summary>
        string m_configFile;
        /// <summary>
        /// String item chosen in the grid, set only by pg_SelectedGridItemChanged for string-typed
        /// items and read by btnSaveValue_Click; null when the selection is not a string item.
        /// </summary>
        PropertyGridItem m_propertyGridItem;
        /// <summary>
        /// Replaced with a new instance on every FormatSql call.
        /// </summary>
        SQLFormat sqlFormat;
        /// <summary>
        /// Command-line arguments, read only by Default_Load to pick the file to open at start.
        /// </summary>
        string[] m_args;

        /// <summary>
        /// Designer-created components, released in Dispose.
        /// </summary>
        private IContainer components;
        private RadStatusStrip radStatusStrip1;
        private RadButton btnClose;
        private RadMenuItem miActions;
        private RadLabelElement lblMessage;
        /// <summary>
        /// Its image shows the file state: unchecked after loading, unchecked_new after an edit,
        /// checked after a save.
        /// </summary>
        private RadButton btnSaveFile;
        private OpenFileDialog openFileDialog1;
        private RadLabel lblConfigFile;
        private RadButton btnOpen;
        private RadSplitContainer radSplitContainer1;
        private SplitPanel splitPanel1;
        private SplitPanel splitPanel2;
        /// <summary>
        /// Its image switches to unchecked_new when tbValue text changes and back to unchecked once
        /// the text is applied or another item is selected.
        /// </summary>
        private RadButton btnSaveValue;
        private RadTextBox tbValue;
        private RadLabel radLabel1;
        private RadMenuItem miHelp;
        private RadMenu radMenu1;
        private RadMenuItem miPing;
        private RadMenuItem miFormatSQL;
        private RadMenuItem miVerifyUNCPath;
        private RadMenuItem miVerifyURL;
        private RadMenuItem miVerifySQLConnectionString;
        private RadMenuItem miSetEncryptedPassword;
        private RadMenuItem miAbout;
        private RadPageView radPageView;
        private RadMenuItem miFile;
        private RadMenuItem miOpen;
        private RadMenuItem miSave;
        
        /// <summary>
        /// Only stores the arguments; loading happens in Default_Load, once the form's controls
        /// exist.
        /// </summary>
        public Default(string[] args)
        {
            this.InitializeComponent();
            m_args = args;
        }

        /// <summary>
        /// Tries two start-up sources in turn: an explicit single .config argument, then, only when
        /// no arguments were given, the first suitable .config in the program folder. With two or
        /// more arguments neither block runs and the form opens empty.
        /// </summary>
        private void Default_Load(object sender, EventArgs e)
        {
            this.Text = Default.GetApplicationInfo();

            // ctrl + O
            this.miOpen.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.O));
            // ctrl + S
            this.miSave.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));

            #region Try open single .exe.config

            // Any failure here is swallowed and the state cleared; the folder search below does
            // not act as a fallback, because it requires zero arguments.
            try
            {
                if (m_args.Length == 1)
                {
                    string configPath = m_args[0];
                    if (File.Exists(configPath))
                    {
                        FileInfo fileInfo = new FileInfo(configPath);
                        // The extension check is case-insensitive, so App.EXE.CONFIG is accepted;
                        // an existing path with another extension is ignored without a message.
                        if (fileInfo.Extension.ToLower() == ".config")
                        {
                            this.btnSaveFile.Image = Properties.Resources.checkbox_unchecked;

                            m_xmlDocument = new XmlDocument();
                            // Without a resolver, Load does not fetch external DTDs or entities
                            // referenced by the file.
                            m_xmlDocument.XmlResolver = null;
                            m_xmlDocument.Load(configPath);

                            // A file without at least one sectionGroup under configSections is
                            // rejected, since FillPropertyGrid finds sections only through those
                            // groups.
                            if (!FLibXML.XMLNodeExist(ref m_xmlDocument, "/configuration/configSections/sectionGroup"))
                            {
                                throw new Exception("Not a valid configuration file.");
                            }

                            m_configFile = configPath;
                            this.lblConfigFile.Text = m_configFile;

                            // Fill the property grid
                            FillPropertyGrid();
                            // Returning here skips the folder search below.
                            return;
                        }
                    }
                }
            }
            catch
            {
                m_xmlDocument = null;
                m_configFile = null;
                this.lblConfigFile.Text = null;
            }

            #endregion

            #region Try open single .exe.config in application folder

            try
            {
                if (m_args.Length == 0)
                {
                    // Searches the folder holding the running assembly, not the working directory.
                    string[] configPaths = Directory.GetFiles(GetCurrentDirectory(), "*.config");
                    if (configPaths.Length == 0)
                    {
                        return;
                    }

                    string configPath = string.Empty;
                    for (int i = 0; i < configPaths.Length; i++)
                    {
                        configPath = configPaths[i];
                        FileInfo fileInfo = new FileInfo(configPath);
                        // Skips the editor's own configuration and any name containing .vshost.;
                        // the first other file, in the order Directory.GetFiles returns them, is
                        // used.
                        if (fileInfo.Name.ToLower() != "configeditor.exe.config" && !fileInfo.Name.ToLower().Contains(".vshost."))
                        {
                            this.btnSaveFile.Image = Properties.Resources.checkbox_unchecked;

                            m_xmlDocument = new XmlDocument();
                            m_xmlDocument.XmlResolver = null;
                            m_xmlDocument.Load(configPath);

                            if (!FLibXML.XMLNodeExist(ref m_xmlDocument, "/configuration/configSections/sectionGroup"))
                            {
                                // An invalid candidate throws out of the loop, so later .config
                                // files in the folder are not tried.
                                throw new Exception("Not a valid configuration file.");
                            }

                            m_configFile = configPath;
                            this.lblConfigFile.Text = m_configFile;

                            // Fill the property grid
                            FillPropertyGrid();
                            break;
                        }
                    }
                }
            }
            catch
            {
                m_xmlDocument = null;
                m_configFile = null;
                this.lblConfigFile.Text = null;
            }

            #endregion
        }

        /// <summary>
        /// Check if two BindingLists are equal.
        /// </summary>
        /// <param name="sourceBindingList">Source BindingList.</param>
        /// <param name="targetBindingList">Target BindingList.</param>
        /// <returns>Boolean true is they're equal, else false.</returns>
        private bool BindingListsAreEqual(BindingList<string> sourceBindingList, BindingList<string> targetBindingList)
        {
            // Compares counts first, then each position with string equality, so order matters:
            // [a, b] and [b, a] differ, while two empty lists are equal. pg_Edited uses this to
            // skip rewriting an unchanged list.
            if (sourceBindingList.Count() != targetBindingList.Count()) return false;
            for (int i = 0; i < sourceBindingList.Count; i++)
            {
                if (sourceBindingList[i] != targetBindingList[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Handles the shortcuts at form level, before the focused control sees them; returning
        /// true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ctrl + O = Open
            if (keyData == (Keys.Control | Keys.O))
            {
                this.btnOpen_Click(null, null);
                return true;
            }

            // ctrl + S = Save
            if (keyData == (Keys.Control | Keys.S))
            {
                // Ctrl+S is consumed even while saving is disabled, so it never reaches the
                // focused control.
                if (this.btnSaveFile.Enabled) this.btnSaveFile_Click(null, null);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        
        /// <summary>
        /// Rebuilds every tab from m_xmlDocument, so it runs both after loading and after saving.
        /// It first collects group and section names, then reads each section's setting elements,
        /// choosing a grid type per value. Any exception leaves the form with no tabs, no document
        /// and saving disabled.
        /// </summary>
        private void FillPropertyGrid()
        {
            try
            {
                #region Fill grids

                this.Cursor = Cursors.WaitCursor;

                // Clean grid
                this.RemoveSections();
                // The handler is detached while clearing so this programmatic clear does not mark
                // the save-value button as changed; the same pattern recurs wherever code sets
                // tbValue.
                this.tbValue.TextChanged -= this.tbValue_TextChanged;
                this.tbValue.Clear();
                this.tbValue.TextChanged += this.tbValue_TextChanged;

                // Keyed by sectionGroup name, so groups are processed in name order; a repeated
                // group name makes Add throw, which the catch turns into an error message.
                SortedDictionary<string, List<string>> dictionary = new SortedDictionary<string, List<string>>();

                int sectionGroupCount = 1;
                // XPath positions are 1-based, so counting starts at 1 and stops at the first
                // missing index; with two groups, sectionGroup[3] ends the loop.
                string xPath = "/configuration/configSections/sectionGroup[" + sectionGroupCount.ToString() + "]";
                while (FLibXML.XMLNodeExist(ref m_xmlDocument, xPath))
                {
                    string sectionGroupName = FLibXML.XMLNodeGetAttributeValue(ref m_xmlDocument, xPath, "name");

                    List<string> list = new List<string>();
                    int sectionCount = 1;
                    string sectionXPath = xPath + "/section[" + sectionCount.ToString() + "]";
                    while (FLibXML.XMLNodeExist(ref m_xmlDocument, sectionXPath))
                    {
                        list.Add(FLibXML.XMLNodeGetAttributeValue(ref m_xmlDocument, sectionXPath, "name"));
                        sectionCount++;
                        sectionXPath = xPath + "/section[" + sectionCount.ToString() + "]";
                    }

                    dictionary.Add(sectionGroupName, list);
                    sectionGroupCount++;
                    xPath = "/configuration/configSections/sectionGroup[" + sectionGroupCount.ToString() + "]";
                }

                int propertyCount = 0;
                foreach (var dictionaryItem in dictionary)
                {
                    foreach (var listItem in dictionaryItem.Value)
                    {
                        RadPropertyStore radPropertyStore = new RadPropertyStore();
                        RadPropertyGrid propertyGrid = this.AddSection(listItem, dictionaryItem.Key, radPropertyStore);

                        int i = 1;
                        // Settings live under /configuration/<group>/<section>; group
                        // applicationSettings and section Foo give
                        // /configuration/applicationSettings/Foo/setting[1].
                        xPath = "/configuration/" + dictionaryItem.Key + "/" + listItem + "/setting[" + i.ToString() + "]";
                        while (FLibXML.XMLNodeExist(ref m_xmlDocument, xPath))
                        {
                            // Upper-cased so serializeAs values differing only in case still
                            // match; settings with a value other than STRING or XML get no grid
                            // item and are not counted.
                            string serializeAs = FLibXML.XMLNodeGetAttributeValue(ref m_xmlDocument, xPath, "serializeAs").ToUpper();

                            // Get property name
                            string propertyName = FLibXML.XMLNodeGetAttributeValue(ref m_xmlDocument, xPath, "name");

                            // Get property value
                            string inner = FLibXML.XMLNodeGetInnerText(ref m_xmlDocument, xPath + "/value");

                            // Add String
                            if (serializeAs == "STRING")
                            {
                                // String values become typed grid items: true or false in any case
                                // becomes Boolean, anything long.TryParse accepts, such as 30 or
                                // -5, becomes long, and the rest stay strings. The description
                                // carries STRING: plus the setting XPath, which
                                // pg_PropertyValueChanged strips to find the value node; only the
                                // display name goes through SplitCamelCase, so the XML name is
                                // never altered.
                                if ((inner.ToLower() == "true") || (inner.ToLower() == "false"))
                                {
                                    PropertyStoreItem PSI = new PropertyStoreItem(typeof(Boolean), Default.SplitCamelCase(propertyName), Boolean.Parse(inner), "STRING:" + xPath, Default.SplitCamelCase(dictionaryItem.Key));
                                    radPropertyStore.Add(PSI);
                                }
                                else
                                {
                                    long longNumber;
                                    if (long.TryParse(inner, out longNumber))
                                    {
                                        PropertyStoreItem PSI = new PropertyStoreItem(typeof(long), Default.SplitCamelCase(propertyName), longNumber, "STRING:" + xPath, Default.SplitCamelCase(dictionaryItem.Key));
                                        radPropertyStore.Add(PSI);
                                    }
                                    else
                                    {
                                        PropertyStoreItem PSI = new PropertyStoreItem(typeof(String), Default.SplitCamelCase(propertyName), inner, "STRING:" + xPath, Default.SplitCamelCase(dictionaryItem.Key));
                                        radPropertyStore.Add(PSI);
                                    }
                                }
                                propertyCount++;
                            }

                            // Add ArrayOfString
                            if (serializeAs == "XML")
                            {
                                // Array settings read the string children of value/ArrayOfString
                                // into a BindingList; edits to it are written back in pg_Edited,
                                // which finds them through the XML: prefix.
                                BindingList<string> bindingList = this.GetBindingList(ref m_xmlDocument, xPath + "/value/ArrayOfString");
                                PropertyStoreItem PSI = new PropertyStoreItem(typeof(BindingList<String>), Default.SplitCamelCase(propertyName), bindingList, "XML:" + xPath, Default.SplitCamelCase(dictionaryItem.Key));
                                radPropertyStore.Add(PSI);
                                propertyCount++;
                            }

                            i++;
                            xPath = "/configuration/" + dictionaryItem.Key + "/" + listItem + "/setting[" + i.ToString() + "]";
                        }

                        // Assigned again after all items are added, because AddSection received
                        // the same store while it was still empty.
                        propertyGrid.SelectedObject = radPropertyStore;
                    }
                }

                #endregion

                #region Sort pages

                // Pages are re-added in sorted order of their tab titles, since sections were
                // created in group order. Two pages with the same title make SortedList.Add throw,
                // which ends in the catch below.
                if (this.radPageView.Pages.Count > 1)
                {
                    SortedList<string, RadPageViewPage> sortedList = new SortedList<string, RadPageViewPage>();
                    foreach (RadPageViewPage item in this.radPageView.Pages)
                    {
                        sortedList.Add(item.Text, item);
                    }
                    this.radPageView.Pages.Clear();
                    foreach (KeyValuePair<string, RadPageViewPage> item in sortedList)
                    {
                        this.radPageView.Pages.Add(item.Value);
                    }
                }
                #endregion

                #region Update UI

                // Zero properties counts as failure: the throw reaches the catch, which clears the
                // tabs and the document.
                if (propertyCount == 0)
                {
                    this.tbValue.Enabled = false;
                    throw new Exception("No configuration properties found.");
                }
                else
                {
                    if (propertyCount == 1) this.SetMessage("1 configuration setting read.", FLibErrorLevels.Information);
                    else this.SetMessage(propertyCount + " configuration settings read.", FLibErrorLevels.Information);
                }

                // Saving is enabled only after a complete, non-empty load.
                this.btnSaveFile.Enabled = true;

                #endregion
            }
            catch (Exception ex)
            {
                // Resetting everything here keeps the rule that a null m_xmlDocument means no tabs
                // and no saving.
                this.tbValue.Enabled = false;
                this.btnSaveFile.Enabled = false;
                this.RemoveSections();
                m_xmlDocument = null;
                m_configFile = null;
                this.SetMessage(ex.Message, FLibErrorLevels.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds a tab titled with the section name plus - App for groups whose name starts with
        /// application, in any case, and - Usr for all others; section Foo in applicationSettings
        /// gives Foo - App. The page name uses the count before adding plus one and the grid name
        /// the count after, so the first page is PVP1 holding PG1. Every grid gets the same three
        /// handlers, which is how edits on any tab reach m_xmlDocument.
        /// </summary>
        private RadPropertyGrid AddSection(string SectionName, string SettingsName, Object SelectedObject)
        {
            #region New RadPageViewPage

            RadPageViewPage rpvp = new RadPageViewPage();
            if (SettingsName.ToLower().StartsWith("application"))
            {
                SettingsName = "- App";
            }
            else
            {
                SettingsName = "- Usr";
            }
            rpvp.Text = SectionName + " " + SettingsName;
            rpvp.Name = "PVP" + (radPageView.Pages.Count + 1).ToString();
            radPageView.Pages.Add(rpvp);

            #endregion

            #region New RadPropertyGrid

            RadPropertyGrid propertyGrid = new RadPropertyGrid();
            propertyGrid.PropertySort = PropertySort.CategorizedAlphabetical;
            propertyGrid.ToolbarVisible = true;
            propertyGrid.ItemIndent = 0;
            propertyGrid.Name = "PG" + radPageView.Pages.Count;
            propertyGrid.PropertyGridElement.SplitElement.HelpVisible = false;
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.SelectedObject = SelectedObject;

            // Handling event
            propertyGrid.PropertyValueChanged += this.pg_PropertyValueChanged;
            propertyGrid.Edited += this.pg_Edited;
            propertyGrid.SelectedGridItemChanged += this.pg_SelectedGridItemChanged;


            this.radPageView.Pages[rpvp.Name].Controls.Add(propertyGrid);

            return propertyGrid;

            #endregion
        }

        /// <summary>
        /// Empties each page before dropping all pages, leaving radPageView with no tabs.
        /// </summary>
        private void RemoveSections()
        {
            foreach (RadPageViewPage rpvp in this.radPageView.Pages)
            {
                rpvp.Controls.Clear();
            }
            this.radPageView.Pages.Clear();
        }

        /// <summary>
        /// Formats the text box contents, not the stored setting; the result lands in tbValue and
        /// reaches the setting only when the user applies it with btnSaveValue.
        /// </summary>
        private void FormatSql()
        {
            if (String.IsNullOrEmpty(this.tbValue.Text))
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            try
            {
                sqlFormat = new SQLFormat();
                try
                {
                    // Formatter settings are read from SQLFormatter.Wrapper.xml in the program
                    // folder when it exists; otherwise the current settings are written there so a
                    // file exists to edit. Errors in this step are ignored and formatting
                    // continues.
                    string configFilePath = Path.Combine(GetCurrentDirectory(), "SQLFormatter.Wrapper.xml");
                    if (File.Exists(configFilePath))
                    {
                        sqlFormat.LoadConfiguration(configFilePath);
                    }
                    else
                    {
                        sqlFormat.SaveConfiguration(configFilePath);
                    }
                }
                catch
                {
                }

                sqlFormat.FormatSQLString(this.tbValue.Text);
                // Setting Text raises TextChanged, which marks the save-value button as changed.
                this.tbValue.Text = sqlFormat.GetFormattedSQLString();

            }
            catch (Exception ex)
            {
                // A formatting error only updates the status line; tbValue keeps its previous
                // text, because the assignment above is never reached.
                this.SetMessage(ex.Message, FLibErrorLevels.Error);
            }
            this.Cursor = Cursors.Default;
        }

        public static String GetApplicationInfo()
        {
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute assemblyTitle = (System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyTitleAttribute));
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            string assemblyCopyright = String.Empty;
            if (customAttributes.Length > 0)
            {
                assemblyCopyright = ((AssemblyCopyrightAttribute) customAttributes[0]).Copyright;
            }
            
            return (assemblyTitle.Title + " " + assembly.GetName().Version + " " + assemblyCopyright).Trim();
        }

        /// <summary>
        /// Removes the executable's module name from its full location, then the trailing
        /// backslash, so C:\App\Editor.exe gives C:\App.
        /// </summary>
        private String GetCurrentDirectory()
        {
            string currentDirectory = Assembly.GetExecutingAssembly().Location.Replace(Assembly.GetExecutingAssembly().ManifestModule.Name, null);
            if (currentDirectory.EndsWith("\\"))
            {
                currentDirectory = currentDirectory.Substring(0, currentDirectory.Length - 1);
            }
            return currentDirectory;
        }

        /// <summary>
        /// Reads string[1], string[2] and so on below xPath until an index is missing, keeping
        /// document order; a missing or empty array yields an empty list.
        /// </summary>
        private BindingList<String> GetBindingList(ref XmlDocument xmlDocument, string xPath)
        {
            BindingList<String> bindingList = new BindingList<String>();
            int stringCount = 1;
            string stringXPath = xPath + "/string[" + stringCount.ToString() + "]";
            while (FLibXML.XMLNodeExist(ref xmlDocument, stringXPath))
            {
                bindingList.Add(FLibXML.XMLNodeGetInnerText(ref xmlDocument, stringXPath));
                stringCount++;
                stringXPath = xPath + "/string[" + stringCount.ToString() + "]";
            }
            return bindingList;
        }

        /// <summary>
        /// Returns the selected item of the first property grid on the current tab, or null when
        /// the tab has no grid or the item is not a PropertyGridItem. The menu commands use this
        /// rather than m_propertyGridItem.
        /// </summary>
        private PropertyGridItem GetPropertyGridItem()
        {
            try
            {
                RadPageViewPage rpvp = this.radPageView.SelectedPage;
                foreach (Object control in rpvp.Controls)
                {
                    RadPropertyGrid propertyGrid = control as RadPropertyGrid;
                    if (propertyGrid != null)
                    {
                        return propertyGrid.SelectedGridItem as PropertyGridItem;
                    }
                }
                return null;
            }
            catch
            {
                // Any failure, such as having no selected page, is reported as no selection.
                return null;
            }
        }

        /// <summary>
        /// Waits up to 3000 ms for one echo reply. Only IPStatus.Success counts as reachable; any
        /// other status, a null reply or an exception from Send, such as for an unknown host name,
        /// ends in the error box.
        /// </summary>
        private void Ping(string computerName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Ping ping = new Ping();
                PingReply pingReply = ping.Send(computerName, 3000);
                if (pingReply != null)
                {
                    switch (pingReply.Status)
                    {
                        case IPStatus.Success:
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("Computer '" + computerName + "' is reachable.", Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        default:
                            throw new Exception("Computer '" + computerName + "' is not reachable.");
                    }
                }
                else
                {
                    throw new Exception("Computer '" + computerName + "' is not reachable.");
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Levels other than the three handled keep the previous icon. DoEvents lets the status bar
        /// repaint at once, since callers such as FillPropertyGrid keep the UI thread busy.
        /// </summary>
        public void SetMessage(string Message, FLibErrorLevels ErrorLevel)
        {
            switch (ErrorLevel)
            {
                case FLibErrorLevels.Information:
                    this.lblMessage.Image = Properties.Resources.information;
                    break;

                case FLibErrorLevels.Warning:
                    this.lblMessage.Image = Properties.Resources.warning;
                    break;

                case FLibErrorLevels.Error:
                    this.lblMessage.Image = Properties.Resources.error;
                    break;
            }
            this.lblMessage.Text = Message;
            Application.DoEvents();
        }

        /// <summary>
        /// Inserts spaces at word boundaries for display names. The first pass splits before an
        /// upper-case letter followed by lower case when a non-lower-case character precedes it, so
        /// SQLServer gives SQL Server. The second splits after a lower-case letter followed by any
        /// non-lower-case character, so ConnectionString gives Connection String and port8080 gives
        /// port 8080.
        /// </summary>
        public static String SplitCamelCase(String strValue)
        {
            return Regex.Replace(Regex.Replace(strValue, @"(\P{Ll})(\P{Ll}\p{Ll})", "$1 $2"), @"(\p{Ll})(\P{Ll})", "$1 $2");
        }

        /// <summary>
        /// Treats a connection string as valid only if a connection opens with it; a malformed
        /// string throws on assignment and a failed open throws from Open, both shown as the
        /// exception message. The finally block restores the cursor and closes any opened
        /// connection on success and failure alike.
        /// </summary>
        private void VerifySqlConnectionString(string sqlConnectionString)
        {
            this.Cursor = Cursors.WaitCursor;
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection();
            try
            {
                //connection string
                conn.ConnectionString = sqlConnectionString;
                conn.Open();
                this.Cursor = Cursors.Default;
                MessageBox.Show("SQL connection string '" + sqlConnectionString + "' is valid.", Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Directory.Exists returns false rather than throwing, both for missing paths and for
        /// paths it cannot access, so both are reported as not valid; a local folder path also
        /// passes.
        /// </summary>
        private void VerifyUNCPath(string uncPath)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!Directory.Exists(uncPath))
                {
                    throw new Exception("UNC path '" + uncPath + "' is not valid.");
                }
                this.Cursor = Cursors.Default;
                MessageBox.Show("UNC path '" + uncPath + "' is valid.", Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// WebRequest.Create returns an HttpWebRequest only for http and https addresses, so other
        /// schemes fall to the not-valid branch. A HEAD request avoids downloading the body. Only
        /// status 200 counts as valid; error statuses make GetResponse throw a WebException and a
        /// malformed address makes Create throw, both shown by the catch.
        /// </summary>
        private void VerifyURL(string url)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
                if (webRequest != null)
                {
                    webRequest.Method = "HEAD";
                    using (HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
                    {
                        if ((webResponse == null) || (webResponse.StatusCode != HttpStatusCode.OK))
                        {
                            throw new Exception("URL '" + url + "' is not valid.");
                        }
                    }
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("URL '" + url + "' is valid.", Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    throw new Exception("URL '" + url + "' is not valid.");
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Default.GetApplicationInfo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Event handlers

        /// <summary>
        /// Returns without writing when nothing is loaded or saving is disabled, which also covers
        /// the menu and Ctrl+S routes.
        /// </summary>
        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            try
            {
                if ((m_xmlDocument == null) || !this.btnSaveFile.Enabled) return;

                // Rename original file to backup
                string backup = m_configFile + ".bak";
                // Order matters: the old .bak is deleted, the current file is moved to .bak, then
                // the document is written to the original path. If the write fails, the previous
                // content exists only in the .bak file.
                if (File.Exists(backup))
                {
                    File.Delete(backup);
                }
                FileInfo fileInfo = new FileInfo(m_configFile);
                fileInfo.MoveTo(backup);

                // Save XmlDocument to file
                m_xmlDocument.Save(m_configFile);

                this.btnSaveFile.Image = Properties.Resources.checkbox_checked;
                // Rebuilds the tabs from the in-memory document so the grid matches what was
                // written; the saved message is set afterwards so it replaces the read count.
                FillPropertyGrid();
                this.SetMessage("File '" + m_configFile + "' saved.", FLibErrorLevels.Information);
            }
            catch (Exception ex)
            {
                this.SetMessage(ex.Message, FLibErrorLevels.Error);
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves the current file loaded; a chosen file must pass the same
        /// sectionGroup check as at start-up.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.btnSaveFile.Image = Properties.Resources.checkbox_unchecked;

                    m_xmlDocument = new XmlDocument();
                    m_xmlDocument.XmlResolver = null;
                    m_xmlDocument.Load(this.openFileDialog1.FileName);

                    if (!FLibXML.XMLNodeExist(ref m_xmlDocument, "/configuration/configSections/sectionGroup"))
                    {
                        throw new Exception("Not a valid configuration file.");
                    }

                    m_configFile = this.openFileDialog1.FileName;
                    this.lblConfigFile.Text = m_configFile;

                    // Fill the property grid
                    FillPropertyGrid();
                }
            }
            catch (Exception ex)
            {
                // A failed open discards the previously loaded file too, since m_xmlDocument was
                // already replaced.
                m_xmlDocument = null;
                m_configFile = null;
                this.lblConfigFile.Text = null;
                this.RemoveSections();
                this.SetMessage(ex.Message, FLibErrorLevels.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes STRING items to the document: the text after the 7-character STRING: prefix plus
        /// /value is the node to modify, so STRING:/configuration/userSettings/Foo/setting[2] gives
        /// /configuration/userSettings/Foo/setting[2]/value. The value is stored through ToString,
        /// so a Boolean is written as True or False and a long as its digits. XML items are ignored
        /// here and handled in pg_Edited.
        /// </summary>
        private void pg_PropertyValueChanged(object sender, PropertyGridItemValueChangedEventArgs e)
        {
            PropertyGridItem pgi = e.Item as PropertyGridItem;
            if (pgi == null)
            {
                return;
            }

            // No write and no change mark happen when the grid reports the value as unchanged.
            if (pgi.OriginalValue == pgi.Value) return;

            this.btnSaveFile.Image = Properties.Resources.checkbox_unchecked_new;

            // Change value
            if (pgi.Description.StartsWith("STRING:"))
            {
                string xPath = pgi.Description.Substring(7) + "/value";
                FLibXML.XMLNodeModify(ref m_xmlDocument, xPath, pgi.Value.ToString());

                // String values are echoed into tbValue with TextChanged detached, keeping the
                // text box in step without marking it as changed.
                if (pgi.PropertyType.Name == "String")
                {
                    this.tbValue.TextChanged -= this.tbValue_TextChanged;
                    this.tbValue.Text = pgi.Value.ToString();
                    this.tbValue.TextChanged += this.tbValue_TextChanged;
                }
            }
        }

        /// <summary>
        /// Writes XML list items to the document after an edit ends. The 4-character XML: prefix is
        /// stripped and /value/ArrayOfString appended; the list is rebuilt only if it differs from
        /// what the document holds.
        /// </summary>
        private void pg_Edited(object sender, PropertyGridItemEditedEventArgs e)
        {
            PropertyGridItem pgi = e.Item as PropertyGridItem;
            if (pgi == null)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;

            // Change XML node value
            if (pgi.Description.StartsWith("XML:"))
            {
                string xPath = pgi.Description.Substring(4) + "/value/ArrayOfString";
                BindingList<String> sourceBindingList = this.GetBindingList(ref m_xmlDocument, xPath);
                BindingList<String> targetBindingList = (BindingList<String>)pgi.Value;

                if (this.BindingListsAreEqual(sourceBindingList, targetBindingList))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Clean XML
                while (FLibXML.XMLNodeExist(ref m_xmlDocument, xPath + "/string"))
                {
                    FLibXML.XMLNodeDelete(ref m_xmlDocument, xPath, "string");
                }

                // Add nodes
                foreach (string source in targetBindingList)
                {
                    FLibXML.XMLNodeAdd(ref m_xmlDocument, xPath, "string", source, FLibXMLModes.Append);
                }
            }

            // Mark file as changed
            this.btnSaveFile.Image = Properties.Resources.checkbox_unchecked_new;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Decides what the side text box may edit. Non-string items clear and disable it. For
        /// string items whose value contains a carriage return or line feed, the grid row is
        /// disabled so such text is edited only through the text box. The chosen string item is
        /// remembered for btnSaveValue_Click.
        /// </summary>
        private void pg_SelectedGridItemChanged(object sender, RadPropertyGridEventArgs e)
        {
            this.m_propertyGridItem = null;

            PropertyGridItem pgi = e.Item as PropertyGridItem;
            this.btnSaveValue.Image = Properties.Resources.checkbox_unchecked;
            
            if (pgi == null)
            {
                return;
            }
            
            if (pgi.PropertyType.Name != "String")
            {
                this.tbValue.TextChanged -= this.tbValue_TextChanged;
                this.tbValue.Enabled = false;
                this.tbValue.Clear();
                this.tbValue.TextChanged += this.tbValue_TextChanged;
                return;
            }

            bool hasCr = (pgi.Value != null && pgi.PropertyType.Name == "String" && (pgi.Value.ToString().Contains("\r") || pgi.Value.ToString().Contains("\n")));
            pgi.Enabled = !hasCr;

            this.m_propertyGridItem = pgi;

            this.tbValue.TextChanged -= this.tbValue_TextChanged;
            this.tbValue.Enabled = true;
            this.tbValue.Text = pgi.Value.ToString();
            this.tbValue.TextChanged += this.tbValue_TextChanged;
        }

        /// <summary>
        /// Applies the text box to the remembered grid item and clears the pending-change mark;
        /// nothing happens when the current selection is not a string item.
        /// </summary>
        private void btnSaveValue_Click(object sender, EventArgs e)
        {
            if (this.m_propertyGridItem == null)
            {
                return;
            }

            m_propertyGridItem.Value = this.tbValue.Text;
            this.btnSaveValue.Image = Properties.Resources.checkbox_unchecked;
        }

        /// <summary>
        /// Any user edit of tbValue marks the value as not yet applied; programmatic updates detach
        /// this handler first.
        /// </summary>
        private void tbValue_TextChanged(object sender, EventArgs e)
        {
            this.btnSaveValue.Image = Properties.Resources.checkbox_unchecked_new;
        }

        /// <summary>
        /// Each tool command acts on the current tab's selected item and only for string-typed
        /// values; other selections are ignored without a message.
        /// </summary>
        private void miPing_Click(object sender, EventArgs e)
        {
            PropertyGridItem pgi = this.GetPropertyGridItem();
            if ((pgi == null) || (pgi.PropertyType.Name != "String"))
            {
                return;
            }
            this.Ping(pgi.Value.ToString());
        }

        /// <summary>
        /// Checks that a string item is selected but formats the text in tbValue, which
        /// pg_SelectedGridItemChanged filled from that item.
        /// </summary>
        private void miFormatSQL_Click(object sender, EventArgs e)
        {
            PropertyGridItem pgi = this.GetPropertyGridItem();
            if ((pgi == null) || (pgi.PropertyType.Name != "String"))
            {
                return;
            }
            this.FormatSql();
        }

        private void miVerifySQLConnectionString_Click(object sender, EventArgs e)
        {
            PropertyGridItem pgi = this.GetPropertyGridItem();
            if ((pgi == null) || (pgi.PropertyType.Name != "String"))
            {
                return;
            }
            this.VerifySqlConnectionString(pgi.Value.ToString());
        }

        private void miVerifyUNCPath_Click(object sender, EventArgs e)
        {
            PropertyGridItem pgi = this.GetPropertyGridItem();
            if ((pgi == null) || (pgi.PropertyType.Name != "String"))
            {
                return;
            }
            this.VerifyUNCPath(pgi.Value.ToString());
        }

        private void miVerifyURL_Click(object sender, EventArgs e)
        {
            PropertyGridItem pgi = this.GetPropertyGridItem();
            if ((pgi == null) || (pgi.PropertyType.Name != "String"))
            {
                return;
            }
            this.VerifyURL(pgi.Value.ToString());
        }

        /// <summary>
        /// On OK the dialog's EncryptedPassword replaces the selected string value; cancelling
        /// leaves it untouched.
        /// </summary>
        private void miSetEncryptedPassword_Click(object sender, EventArgs e)
        {

            PropertyGridItem pgi = this.GetPropertyGridItem();
            if ((pgi == null) || (pgi.PropertyType.Name != "String"))
            {
                return;
            }

            PasswordEditor editor = new PasswordEditor();
            if (editor.ShowDialog() == DialogResult.OK)
            {
                pgi.Value = editor.EncryptedPassword;
            }
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ShowDialog();
        }

        private void miOpen_Click(object sender, EventArgs e)
        {
            this.btnOpen_Click(null, null);
        }

        /// <summary>
        /// Routes through btnSaveFile_Click, whose guard stops saving when nothing is loaded or
        /// saving is disabled.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            this.btnSaveFile_Click(null, null);
        }
        #endregion

        /// <summary>
        /// Releases the designer components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
