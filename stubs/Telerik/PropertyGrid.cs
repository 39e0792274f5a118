/*
 * Stand-in for the Telerik RadPropertyGrid and its property store, which no registry serves: a
 * System.Windows.Forms.PropertyGrid that shows the store's items as typed rows grouped by category,
 * edits string lists one string a line, and reports every committed value through Telerik's events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadPropertyGrid : PropertyGrid
    {
        private bool m_restoringSelection;

        public RadPropertyGrid()
        {
            this.PropertyGridElement = new PropertyGridElement(this);
            base.SelectedGridItemChanged += (sender, e) =>
            {
                if (!m_restoringSelection) this.SelectedGridItemChanged?.Invoke(this, new RadPropertyGridEventArgs(this.SelectedGridItem));
            };
        }

        public new event EventHandler<PropertyGridItemValueChangedEventArgs> PropertyValueChanged;

        public event EventHandler<PropertyGridItemEditedEventArgs> Edited;

        public new event EventHandler<RadPropertyGridEventArgs> SelectedGridItemChanged;

        public PropertyGridElement PropertyGridElement { get; private set; }

        public int ItemIndent { get; set; }

        /// <summary>
        /// The item of the selected row; null for a category row or no selection.
        /// </summary>
        public new PropertyGridItem SelectedGridItem
        {
            get { return base.SelectedGridItem == null ? null : base.SelectedGridItem.PropertyDescriptor as PropertyGridItem; }
        }

        public new object SelectedObject
        {
            get { return base.SelectedObject; }
            set
            {
                RadPropertyStore store = value as RadPropertyStore;
                if (store != null) store.Grid = this;
                // The same store is set again once it is filled: read its items anew.
                if (base.SelectedObject == value) this.Refresh();
                else base.SelectedObject = value;
            }
        }

        /// <summary>
        /// Mono's grid rebuilds its rows when it is disabled or enabled, as around a modal dialog.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            this.KeepSelection(() => base.OnEnabledChanged(e));
        }

        /// <summary>
        /// Runs an action that rebuilds the rows and selects the first, then selects the row that
        /// was selected before, without raising SelectedGridItemChanged.
        /// </summary>
        private void KeepSelection(Action rebuild)
        {
            PropertyGridItem item = this.SelectedGridItem;
            m_restoringSelection = true;
            rebuild();
            GridItem root = base.SelectedGridItem;
            while (root != null && root.Parent != null) root = root.Parent;
            GridItem row = root == null ? null : FindRow(root, item);
            if (row != null) row.Select();
            m_restoringSelection = false;
        }

        private static GridItem FindRow(GridItem parent, PropertyGridItem item)
        {
            foreach (GridItem child in parent.GridItems)
            {
                GridItem row = child.PropertyDescriptor == item ? child : FindRow(child, item);
                if (row != null) return row;
            }
            return null;
        }

        /// <summary>
        /// Called by an item whose value was set, by an edit in the grid or by code.
        /// </summary>
        internal void OnItemValueChanged(PropertyGridItem item)
        {
            this.PropertyValueChanged?.Invoke(this, new PropertyGridItemValueChangedEventArgs(item));
            this.Edited?.Invoke(this, new PropertyGridItemEditedEventArgs(item));
            this.KeepSelection(this.Refresh);
        }
    }

    public class PropertyGridElement
    {
        internal PropertyGridElement(PropertyGrid grid)
        {
            this.SplitElement = grid;
        }

        /// <summary>
        /// The grid whose HelpVisible shows or hides the description pane.
        /// </summary>
        public PropertyGrid SplitElement { get; private set; }
    }

    public class RadPropertyGridEventArgs : EventArgs
    {
        public RadPropertyGridEventArgs(PropertyGridItem item)
        {
            this.Item = item;
        }

        public PropertyGridItem Item { get; private set; }
    }

    public class PropertyGridItemValueChangedEventArgs : RadPropertyGridEventArgs
    {
        public PropertyGridItemValueChangedEventArgs(PropertyGridItem item) : base(item) { }
    }

    public class PropertyGridItemEditedEventArgs : RadPropertyGridEventArgs
    {
        public PropertyGridItemEditedEventArgs(PropertyGridItem item) : base(item) { }
    }

    /// <summary>
    /// One setting to show: its type, name, value, description and category.
    /// </summary>
    public class PropertyStoreItem
    {
        public PropertyStoreItem(Type type, string name, object value, string description, string category)
        {
            this.Type = type;
            this.Name = name;
            this.Value = value;
            this.Description = description;
            this.Category = category;
        }

        internal Type Type { get; private set; }
        internal string Name { get; private set; }
        internal object Value { get; private set; }
        internal string Description { get; private set; }
        internal string Category { get; private set; }
    }

    /// <summary>
    /// The object a grid shows: its properties are the rows made from the added items.
    /// </summary>
    public class RadPropertyStore : CustomTypeDescriptor
    {
        private readonly List<PropertyGridItem> m_items = new List<PropertyGridItem>();

        internal RadPropertyGrid Grid { get; set; }

        public void Add(PropertyStoreItem item)
        {
            m_items.Add(new PropertyGridItem(this, item));
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return new PropertyDescriptorCollection(m_items.ToArray());
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return this.GetProperties();
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }

    /// <summary>
    /// A row of the grid: the property descriptor the grid edits it through.
    /// </summary>
    public class PropertyGridItem : PropertyDescriptor
    {
        private readonly RadPropertyStore m_store;
        private readonly PropertyStoreItem m_item;
        private object m_value;

        internal PropertyGridItem(RadPropertyStore store, PropertyStoreItem item)
            : base(item.Name, new Attribute[] { new CategoryAttribute(item.Category) })
        {
            m_store = store;
            m_item = item;
            m_value = item.Value;
            this.Enabled = true;
        }

        /// <summary>
        /// Setting it raises the grid's PropertyValueChanged and Edited, as an edit in the grid does.
        /// </summary>
        public object Value
        {
            get { return m_value; }
            set { this.SetValue(m_store, value); }
        }

        public object OriginalValue { get { return m_item.Value; } }

        public override string Description { get { return m_item.Description; } }

        public override Type PropertyType { get { return m_item.Type; } }

        /// <summary>
        /// False makes the row read-only.
        /// </summary>
        public bool Enabled { get; set; }

        public override bool IsReadOnly { get { return !this.Enabled; } }

        public override Type ComponentType { get { return typeof(RadPropertyStore); } }

        public override TypeConverter Converter
        {
            get { return this.PropertyType == typeof(BindingList<string>) ? new StringListConverter() : base.Converter; }
        }

        public override object GetEditor(Type editorBaseType)
        {
            return this.PropertyType == typeof(BindingList<string>) ? new StringListEditor() : base.GetEditor(editorBaseType);
        }

        public override object GetValue(object component)
        {
            return m_value;
        }

        public override void SetValue(object component, object value)
        {
            m_value = value;
            if (m_store.Grid != null) m_store.Grid.OnItemValueChanged(this);
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }

    /// <summary>
    /// Shows a string list in its row as its strings joined by semicolons.
    /// </summary>
    internal class StringListConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            IEnumerable<string> list = value as IEnumerable<string>;
            return destinationType == typeof(string) && list != null ? string.Join("; ", list) : base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Edits a string list in a dialog, one string a line; OK with changed text gives a new list.
    /// </summary>
    internal class StringListEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string text = string.Join(Environment.NewLine, (IEnumerable<string>)value);
            using (Form form = new Form())
            {
                TextBox textBox = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text };
                Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = "String list: one string a line";
                form.Controls.Add(textBox);
                form.Controls.Add(btnOK);
                if (form.ShowDialog() != DialogResult.OK || textBox.Text == text) return value;
                return new BindingList<string>(textBox.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList());
            }
        }
    }
}
