// Stand-in for the DevExpress WPF MVVM libraries (DevExpress.Mvvm, .Mvvm.POCO, .Mvvm.UI, .Mvvm.UI.Interactivity)
// that 022, 024 and 027 call. No package serves them. Written from those callers: only the types and members they use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace DevExpress.Mvvm
{
    /// <summary>Runs actions on the dispatcher of the view the service is attached to.</summary>
    public interface IDispatcherService
    {
        void BeginInvoke(Action action);
    }
}

namespace DevExpress.Mvvm.POCO
{
    /// <summary>
    /// Creates view models. This stand-in generates no proxy subclass: the view model itself is
    /// built and returned, and a POCO type is the type itself.
    /// </summary>
    public static class ViewModelSource
    {
        public static T Create<T>(Expression<Func<T>> constructorExpression) where T : class
        {
            return constructorExpression.Compile()();
        }

        public static Type GetPOCOType(Type type, object typeBuilder)
        {
            return type;
        }
    }

    /// <summary>
    /// Notifications of a generated view model. Without a generated proxy there is no
    /// PropertyChanged event and no command to raise, so the Raise methods have nothing to do.
    /// </summary>
    public static class POCOViewModelExtensions
    {
        public static bool IsInDesignMode(this object viewModel)
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        public static void RaisePropertiesChanged(this object viewModel)
        {
        }

        public static void RaisePropertyChanged<T, TProperty>(this T viewModel, Expression<Func<T, TProperty>> propertyExpression)
        {
        }

        public static void RaiseCanExecuteChanged<T>(this T viewModel, Expression<Action<T>> methodExpression)
        {
        }
    }
}

namespace DevExpress.Mvvm.UI
{
    using DevExpress.Mvvm.UI.Interactivity;

    /// <summary>A view service, attached to an element like a behavior.</summary>
    public abstract class ServiceBase : Behavior<FrameworkElement>
    {
    }

    /// <summary>Turns the arguments of an event into a command parameter.</summary>
    public abstract class EventArgsConverterBase<TArgs>
    {
        protected abstract object Convert(object sender, TArgs args);
    }

    /// <summary>Walks the visual tree, falling back to the logical tree where an element has no visual parent.</summary>
    public static class LayoutTreeHelper
    {
        public static IEnumerable<DependencyObject> GetVisualParents(DependencyObject child)
        {
            for (var parent = GetParent(child); parent != null; parent = GetParent(parent))
            {
                yield return parent;
            }
        }

        /// <summary>All descendants, depth first.</summary>
        public static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject parent)
        {
            if (!(parent is Visual || parent is Visual3D))
            {
                yield break;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                yield return child;
                foreach (var descendant in GetVisualChildren(child))
                {
                    yield return descendant;
                }
            }
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            var parent = element is Visual || element is Visual3D ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }
    }
}

namespace DevExpress.Mvvm.UI.Interactivity
{
    /// <summary>Names the element type a behavior is meant for.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TargetTypeAttribute : Attribute
    {
        public TargetTypeAttribute(Type targetType)
        {
            TargetType = targetType;
        }

        public Type TargetType { get; private set; }
    }

    /// <summary>Logic attached to an element through Interaction.Behaviors.</summary>
    public abstract class Behavior : DependencyObject
    {
        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        public new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }

    /// <summary>The behaviors of one element; adding a behavior attaches it, removing detaches it.</summary>
    public class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject element)
        {
            var behaviors = (BehaviorCollection)element.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(element);
                element.SetValue(BehaviorsProperty, behaviors);
            }

            return behaviors;
        }
    }

    public static class BindingHelpers
    {
        /// <summary>Binds targetProperty of target to the property at sourcePath of source.</summary>
        public static void SetBinding(DependencyObject source, string sourcePath, DependencyObject target, DependencyProperty targetProperty,
            BindingMode mode, UpdateSourceTrigger updateSourceTrigger)
        {
            BindingOperations.SetBinding(target, targetProperty,
                new Binding(sourcePath) { Source = source, Mode = mode, UpdateSourceTrigger = updateSourceTrigger });
        }
    }
}
