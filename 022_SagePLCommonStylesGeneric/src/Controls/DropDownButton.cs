/*
 * A toggle button that opens the ContextMenu held in DropDown directly below itself when clicked.
 * Its checked state is bound to the menu's IsOpen, so the button looks pressed while the menu is
 * open and returns to unchecked when the menu closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.Controls
{
    public class DropDownButton : ToggleButton
    {
        public DropDownButton()
        {
            Binding IsChechedBinding = new Binding()
            {
                Path = new PropertyPath("DropDown.IsOpen"),
                Source = this
            };
            SetBinding(IsCheckedProperty, IsChechedBinding);
        }
        public ContextMenu DropDown
        {
            get
            {
                return GetValue(DropDownProperty) as ContextMenu;
            }
            set
            {
                SetValue(DropDownProperty, value);
            }
        }
        public static readonly DependencyProperty DropDownProperty = DependencyProperty.Register("DropDown", typeof(ContextMenu), typeof(DropDownButton));

        protected override void OnClick()
        {
            // OnClick is overridden without calling the base, so clicking never toggles IsChecked
            // directly. A click while the menu is already open, or with no menu set, does nothing
            // here.
            if (DropDown != null && !DropDown.IsOpen)
            {
                // Target and placement are set before IsOpen so the popup is positioned under this
                // button when it opens.
                DropDown.PlacementTarget = this;
                DropDown.Placement = PlacementMode.Bottom;
                DropDown.IsOpen = true;
                DropDown.StaysOpen = false;
            }
        }
    }
}
