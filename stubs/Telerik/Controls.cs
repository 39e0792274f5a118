/*
 * Stand-in for the Telerik UI for WinForms controls, which no registry serves: each control is the
 * System.Windows.Forms control it resembles, with the few Telerik members that ConfigEditor calls.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// A key combination shown on a menu item, such as Ctrl+O.
    /// </summary>
    public class RadShortcut
    {
        private readonly Keys m_modifiers;
        private readonly Keys[] m_keys;

        public RadShortcut(Keys modifiers, params Keys[] keys)
        {
            m_modifiers = modifiers;
            m_keys = keys;
        }

        public override string ToString()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Keys));
            return string.Join(", ", m_keys.Select(key => converter.ConvertToString(m_modifiers | key)));
        }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadForm : Form { }

    public class RadButton : Button { }

    public class RadLabel : Label { }

    public class RadTextBox : TextBox { }

    public class RadStatusStrip : StatusStrip { }

    public class RadLabelElement : ToolStripStatusLabel { }

    public class RadMenu : MenuStrip { }

    public class RadMenuItem : ToolStripMenuItem
    {
        public RadMenuItem()
        {
            this.Shortcuts = new RadShortcutCollection(this);
        }

        /// <summary>
        /// Shortcuts shown on the item; the form handles the keys themselves.
        /// </summary>
        public Collection<RadShortcut> Shortcuts { get; private set; }
    }

    public class RadShortcutCollection : Collection<RadShortcut>
    {
        private readonly ToolStripMenuItem m_owner;

        internal RadShortcutCollection(ToolStripMenuItem owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, RadShortcut item)
        {
            base.InsertItem(index, item);
            m_owner.ShortcutKeyDisplayString = string.Join(", ", this);
        }
    }

    /// <summary>
    /// Lays its split panels side by side in equal columns.
    /// </summary>
    public class RadSplitContainer : TableLayoutPanel
    {
        public RadSplitContainer()
        {
            this.RowCount = 1;
            this.ColumnCount = 2;
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        }
    }

    public class SplitPanel : Panel { }

    public class RadPageView : TabControl
    {
        public TabPageCollection Pages { get { return this.TabPages; } }

        public RadPageViewPage SelectedPage { get { return this.SelectedTab as RadPageViewPage; } }
    }

    public class RadPageViewPage : TabPage { }
}
