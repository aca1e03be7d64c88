// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Core, .Xpf.Editors, .Xpf.Grid, .Xpf.Grid.LookUp) that 022 calls.
// No package serves them. A plain stand-in: the controls derive from the WPF types they extend and carry only the
// members 022 uses (some of them read by reflection in CellEditorBehavior); they draw nothing of their own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Xpf.Core
{
    /// <summary>A named theme; registered themes are found by name.</summary>
    public class Theme
    {
        private static readonly List<Theme> RegisteredThemes = new List<Theme>();

        public Theme(string name, string fullName, string category, Uri smallGlyph, Uri largeGlyph)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Assembly holding the theme's resources.</summary>
        public string AssemblyName { get; set; }

        public static Theme FindTheme(string name)
        {
            lock (RegisteredThemes)
            {
                return RegisteredThemes.FirstOrDefault(t => t.Name == name);
            }
        }

        public static void RegisterTheme(Theme theme)
        {
            lock (RegisteredThemes)
            {
                RegisteredThemes.Add(theme);
            }
        }
    }

    public static class ThemeManager
    {
        private static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(ThemeManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Theme of every window of the application; null for none.</summary>
        public static string ApplicationThemeName { get; set; }

        public static void SetTheme(DependencyObject element, Theme theme)
        {
            element.SetValue(ThemeProperty, theme);
        }
    }

    /// <summary>Message box; this stand-in shows the WPF one.</summary>
    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon, defaultResult);
        }

        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(owner, messageBoxText, caption, button, icon, defaultResult);
        }
    }

    public enum TabContentCacheMode
    {
        None,
        CacheAllTabs
    }

    /// <summary>Tab control; not a WPF TabControl.</summary>
    public class DXTabControl : Selector
    {
        public TabContentCacheMode TabContentCacheMode { get; set; }
    }
}

namespace DevExpress.Xpf.Editors
{
    /// <summary>Base of the editors: EditValueChanged is raised whenever EditValue changes.</summary>
    public class BaseEdit : Control
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public event EventHandler EditValueChanged;

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BaseEdit)d).EditValueChanged?.Invoke(d, EventArgs.Empty);
        }
    }

    public class TextEdit : BaseEdit
    {
        /// <summary>True when Enter types a new line.</summary>
        public bool AcceptsReturn { get; set; }
    }

    public class PasswordBoxEdit : BaseEdit
    {
    }

    public class DateEdit : BaseEdit
    {
    }

    public class ComboBoxEdit : BaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(ComboBoxEdit));

        public ComboBoxEdit()
        {
            Items = new ObservableCollection<object>();
        }

        /// <summary>Items given directly; ItemsSource is used when this is empty.</summary>
        public ObservableCollection<object> Items { get; private set; }

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>Name of the item property shown as its text; empty shows ToString.</summary>
        public string DisplayMember { get; set; }

        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedIndexChanged));

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public event EventHandler SelectedIndexChanged;

        private static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ComboBoxEdit)d).SelectedIndexChanged?.Invoke(d, EventArgs.Empty);
        }
    }

    public class ClosePopupEventArgs : EventArgs
    {
    }
}

namespace DevExpress.Xpf.Grid.LookUp
{
    using DevExpress.Xpf.Editors;

    public class LookUpEdit : ComboBoxEdit
    {
        public event EventHandler<ClosePopupEventArgs> PopupClosing;

        /// <summary>Reads ItemsSource again from its binding.</summary>
        public void RefreshData()
        {
            BindingOperations.GetBindingExpressionBase(this, ItemsSourceProperty)?.UpdateTarget();
        }
    }
}

namespace DevExpress.Xpf.Grid
{
    using DevExpress.Xpf.Editors;

    /// <summary>
    /// Data grid. In this stand-in a row handle is the index of the row in Items, and there are no
    /// group rows.
    /// </summary>
    public class GridControl : ItemsControl
    {
        private readonly List<int> selectedRowHandles = new List<int>();
        private DataViewBase view;
        private int dataUpdates;
        private IDisposable deferredRefresh;

        public DataViewBase View
        {
            get { return view; }
            set
            {
                view = value;
                if (view != null)
                {
                    view.Grid = this;
                }
            }
        }

        public object CurrentItem { get; set; }

        /// <summary>Bound list of the selected rows; may be null.</summary>
        public IList SelectedItems { get; set; }

        public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < Items.Count ? Items[rowHandle] : null;
        }

        public bool IsGroupRowHandle(int rowHandle)
        {
            return false;
        }

        public int[] GetSelectedRowHandles()
        {
            return selectedRowHandles.ToArray();
        }

        public void UnselectItem(int rowHandle)
        {
            selectedRowHandles.Remove(rowHandle);
        }

        public void UnselectAll()
        {
            selectedRowHandles.Clear();
        }

        /// <summary>Holds back refreshes of the rows until the matching EndDataUpdate.</summary>
        public void BeginDataUpdate()
        {
            if (dataUpdates++ == 0)
            {
                deferredRefresh = Items.DeferRefresh();
            }
        }

        public void EndDataUpdate()
        {
            if (dataUpdates > 0 && --dataUpdates == 0)
            {
                deferredRefresh.Dispose();
                deferredRefresh = null;
            }
        }
    }

    public class GridSelectionChangedEventArgs : EventArgs
    {
        public GridSelectionChangedEventArgs(CollectionChangeAction action)
        {
            Action = action;
        }

        public CollectionChangeAction Action { get; private set; }
    }

    public class DataViewBase : Control
    {
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool), typeof(DataViewBase), new PropertyMetadata(true));

        internal GridControl Grid { get; set; }

        /// <summary>Row under the mouse, or int.MinValue when there is none.</summary>
        public int GetRowHandleByMouseEventArgs(MouseEventArgs e)
        {
            var container = Grid == null ? null : Grid.ContainerFromElement(e.OriginalSource as DependencyObject);
            return container == null ? int.MinValue : Grid.ItemContainerGenerator.IndexFromContainer(container);
        }

        /// <summary>Read by name, through reflection, by 022's CellEditorBehavior.</summary>
        internal bool CanShowEditor(int rowHandle, ColumnBase column)
        {
            return (bool)GetValue(AllowEditingProperty) && (bool)column.GetValue(ColumnBase.AllowEditingProperty) && !(bool)column.GetValue(ColumnBase.ReadOnlyProperty);
        }
    }

    public class GridViewBase : DataViewBase
    {
        public event EventHandler<EditorEventArgs> ShownEditor;

        public event EventHandler<EditorEventArgs> HiddenEditor;
    }

    public class TableView : GridViewBase
    {
        /// <summary>The stand-in lays out no columns of its own, so there is nothing to fit.</summary>
        public void BestFitColumns()
        {
        }
    }

    public class ColumnBase : DependencyObject
    {
        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register("ReadOnly", typeof(bool), typeof(ColumnBase), new PropertyMetadata(false));

        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));

        public DataViewBase View { get; set; }
    }

    /// <summary>Editor in a grid cell. RowHandle, View and IsReadOnly are read through reflection by 022.</summary>
    public class CellEditor : Control
    {
        public ColumnBase Column { get; set; }

        internal int RowHandle { get; set; }

        internal DataViewBase View
        {
            get { return Column == null ? null : Column.View; }
        }

        internal bool IsReadOnly
        {
            get { return Column != null && (bool)Column.GetValue(ColumnBase.ReadOnlyProperty); }
        }
    }

    /// <summary>Editor in the grid's filter row; not a CellEditor.</summary>
    public class FilterRowCellEditor : Control
    {
    }

    public class EditorEventArgs : EventArgs
    {
        public EditorEventArgs(BaseEdit editor)
        {
            Editor = editor;
        }

        public BaseEdit Editor { get; private set; }
    }
}
