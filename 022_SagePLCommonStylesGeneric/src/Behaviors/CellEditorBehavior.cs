/*
 * Exposes, as read-only dependency properties, whether the grid cell editor hosting the associated
 * element is read-only, whether its editor can be shown, and whether the element sits in a data
 * cell at all. OnAttached finds the enclosing CellEditor, caches its column and view, subscribes
 * to changes of the column's ReadOnly and AllowEditing and the view's AllowEditing, and computes
 * both flags once. Each change notification recomputes only the flag it affects, by reflecting
 * into non-public grid members. OnDetaching removes the same three subscriptions.
 */
namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows;

    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Grid;

    using Sage.PL.Common.Styles.Generic.Commons;

    [TargetType(typeof(FrameworkElement))]
    internal class CellEditorBehavior : Behavior<FrameworkElement>
    {
        #region Dependency Properties

        /// <summary>
        /// The key stays private, so only this class can write the value through the protected
        /// setter. The public IsReadOnlyProperty below lets styles and triggers read and bind it.
        /// CanShowEditor and IsInCell follow the same pattern.
        /// </summary>
        private static readonly DependencyPropertyKey IsReadOnlyPropertyKey = DependencyProperty.RegisterReadOnly("IsReadOnly", typeof(bool), typeof(CellEditorBehavior), new PropertyMetadata(false));

        public static readonly DependencyProperty IsReadOnlyProperty = IsReadOnlyPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey CanShowEditorPropertyKey = DependencyProperty.RegisterReadOnly("CanShowEditor", typeof(bool), typeof(CellEditorBehavior), new PropertyMetadata(false));

        public static readonly DependencyProperty CanShowEditorProperty = CanShowEditorPropertyKey.DependencyProperty;

        /// <summary>
        /// Stays false when the element is inside a filter-row editor or the column or view is
        /// missing, because OnAttached returns before setting it.
        /// </summary>
        private static readonly DependencyPropertyKey IsInCellPropertyKey = DependencyProperty.RegisterReadOnly("IsInCell", typeof(bool), typeof(CellEditorBehavior), new PropertyMetadata(false));
        public static readonly DependencyProperty IsInCellProperty = IsInCellPropertyKey.DependencyProperty;

        #endregion

        #region Properties

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            protected set { SetValue(IsReadOnlyPropertyKey, value); }
        }

        public bool CanShowEditor
        {
            get { return (bool)GetValue(CanShowEditorProperty); }
            protected set { SetValue(CanShowEditorPropertyKey, value); }
        }

        public bool IsInCell
        {
            get { return (bool)GetValue(IsInCellProperty); }
            protected set { SetValue(IsInCellPropertyKey, value); }
        }

        #endregion

        /// <summary>
        /// Set only after OnAttached has found a column with a view. OnDetaching uses a non-null
        /// view to know that the subscriptions exist.
        /// </summary>
        private CellEditor cellEditor;
        private DataViewBase view;
        private ColumnBase column;

        protected override void OnAttached()
        {
            base.OnAttached();

            cellEditor = this.AssociatedObject.WalkUp<CellEditor>(true);
            if (cellEditor == null)
            {
                // A filter-row editor is accepted with no subscriptions. Any other host without a
                // CellEditor ancestor throws NotSupportedException.
                if (AssociatedObject.WalkUp<FilterRowCellEditor>(true) != null)
                {
                    return;
                }

                throw new NotSupportedException();
            }

            if (cellEditor.Column == null || cellEditor.Column.View == null)
            {
                return;
            }

            IsInCell = true;
            view = cellEditor.Column.View;
            column = cellEditor.Column;

            // These descriptor subscriptions keep references from the column and view to this
            // behavior's handlers until OnDetaching removes them.
            DependencyPropertyDescriptor.FromProperty(ColumnBase.ReadOnlyProperty, typeof(ColumnBase)).AddValueChanged(cellEditor.Column, this.ColumnReadOnlyChanged);
            DependencyPropertyDescriptor.FromProperty(ColumnBase.AllowEditingProperty, typeof(ColumnBase)).AddValueChanged(cellEditor.Column, this.ColumnAllowEditingPropertyChanged);
            DependencyPropertyDescriptor.FromProperty(DataViewBase.AllowEditingProperty, typeof(DataViewBase)).AddValueChanged(view, this.ViewAllowEditingPropertyChanged);

            // The initial values are read after subscribing, so the flags start in step with the
            // column and view rather than at their false defaults.
            IsReadOnly = GetIsReadOnly();
            CanShowEditor = GetCanShowEditor();
        }

        protected override void OnDetaching()
        {
            if (cellEditor != null && view != null)
            {
                // The column stored when subscribing is used, so removal matches the column that
                // was subscribed.
                DependencyPropertyDescriptor.FromProperty(ColumnBase.ReadOnlyProperty, typeof(ColumnBase)).RemoveValueChanged(column, this.ColumnReadOnlyChanged);
                DependencyPropertyDescriptor.FromProperty(ColumnBase.AllowEditingProperty, typeof(ColumnBase)).RemoveValueChanged(column, this.ColumnAllowEditingPropertyChanged);
                DependencyPropertyDescriptor.FromProperty(DataViewBase.AllowEditingProperty, typeof(DataViewBase)).RemoveValueChanged(view, this.ViewAllowEditingPropertyChanged);
            }

            base.OnDetaching();
        }

        #region Reflection
        //Here is some reflection use. It's versioned-sesitive.
        //I tried to get these values from dev express VisualElementStates but it updates asynchronically and I can't get values immediately
        private bool GetCanShowEditor()
        {
            // Reads the editor's non-public RowHandle and View, then calls the view's non-public
            // CanShowEditor with that row handle and the column. If any of these members is not
            // found, GetProperty or GetMethod returns null and the next call throws.
            var rowHandleInfo = cellEditor.GetType().GetProperty("RowHandle", BindingFlags.NonPublic | BindingFlags.Instance);
            var viewInfo = cellEditor.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance);
            var rowHandle = (int)rowHandleInfo.GetValue(cellEditor, null);
            var dataView = viewInfo.GetValue(cellEditor, null);
            object result = typeof(DataViewBase).GetMethod("CanShowEditor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dataView, new object[] { rowHandle, cellEditor.Column });

            return (bool)result;
        }

        private bool GetIsReadOnly()
        {
            var propertyInfo = cellEditor.GetType().GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
            return (bool)propertyInfo.GetValue(cellEditor, null);
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// An AllowEditing change on the column or the view affects only CanShowEditor, so only
        /// that flag is recomputed. A ReadOnly change recomputes only IsReadOnly.
        /// </summary>
        private void ColumnAllowEditingPropertyChanged(object sender, EventArgs e)
        {
            CanShowEditor = GetCanShowEditor();
        }

        private void ColumnReadOnlyChanged(object sender, EventArgs e)
        {
            IsReadOnly = GetIsReadOnly();
        }

        private void ViewAllowEditingPropertyChanged(object sender, EventArgs e)
        {
            CanShowEditor = GetCanShowEditor();
        }
        #endregion
    }
}
