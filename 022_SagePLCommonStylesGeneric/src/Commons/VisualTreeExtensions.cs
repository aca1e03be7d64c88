using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Interactivity;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	/// <summary>
	/// Visual tree utils. Based on DevExpress code suggestion.
	/// Ref:
	/// https://supportcenter.devexpress.com/ticket/details/aa-2169/how-to-find-element-in-visual-tree
	/// https://supportcenter.devexpress.com/ticket/details/q320150/how-to-traverse-control-parent-tree.
	/// This sample shows how to get the element's layout ancestors/descendants using the LayoutTreeHelper class.
	/// Ref: https://supportcenter.devexpress.com/ticket/details/aa-2169/how-to-find-element-in-visual-tree
	/// </summary>
	public static class VisualTreeExtensions
	{
		/// <summary>
		/// Walks up visual tree from start to the root. Condition could be customized.
		/// </summary>
		/// <typeparam name="T">Object type to start at</typeparam>
		/// <typeparam name="R">Object type to return</typeparam>
		/// <param name="start">Object from which to start searching</param>
		/// <param name="condition">Condition to work on, if null there's no check condition, will search the tree towards the root</param>
		/// <param name="checkCurrent">Checks the start node</param>
		/// <returns></returns>
		public static R WalkUp<T, R>(this DependencyObject start, bool checkCurrent, Func<T, R> condition)
					where T : DependencyObject
					where R : DependencyObject
		{
			// Ancestors that are not of type T are skipped, but the walk still passes through
			// them.
			IEnumerable<T> ancestors = LayoutTreeHelper.GetVisualParents(start).OfType<T>();
			// The start node is tried before its ancestors, only when checkCurrent is true and it
			// is a T.
			if (checkCurrent)
			{
				var c = start as T;
				if (c != null)
				{
					R res = condition(c);
					if (res != null)
						return res;
				}
			}

			// The query is lazy, so condition runs only until the first non-null result.
			var condRes = from T t in ancestors
						  select condition(t)
							  into el
							  where el != null
							  select el;

			return condRes.FirstOrDefault();
		}

		/// <summary>
		/// Walks up visual tree from start to the root. Condition could be customized.
		/// </summary>
		/// <typeparam name="T">Object type to work on</typeparam>
		/// <param name="start">Object from which to start searching</param>
		/// <param name="condition">Condition to work on, if null there's no check condition, will search the tree towards the root</param>
		/// <param name="checkCurrent">Checks the start node</param>
		/// <returns></returns>
		public static T WalkUp<T>(this DependencyObject start, bool checkCurrent, Func<T, bool> condition)
					where T : DependencyObject
		{
			// The bool condition is adapted so that a match returns the node itself and a miss
			// returns null.
			return WalkUp<T, T>(start, checkCurrent, t => condition(t) ? t : null);
		}

		/// <summary>
		/// Walks up visual tree from start to the root. Without condition.
		/// </summary>
		/// <typeparam name="T">Object type to work on</typeparam>
		/// <param name="start">Object from which to start searching</param>
		/// <param name="checkCurrent">Checks the start node</param>
		/// <returns></returns>
		public static T WalkUp<T>(this DependencyObject start, bool checkCurrent) where T : DependencyObject
		{
			return WalkUp<T>(start, checkCurrent, v => true);
		}

		/// <summary>
		/// Walks down visual tree from start to the root. Condition could be customized.
		/// </summary>
		/// <param name="start">Object from which to start searching</param>
		/// <param name="includeStart">Should check the start node or not</param>
		/// <param name="condition">Condition to work on</param>
		/// <returns>First object which meets the condition (depth first search)</returns>
		public static DependencyObject WalkDown(this DependencyObject start, bool includeStart, Func<DependencyObject, bool> condition)
		{
			// Only the first child for which condition is true stops the search. A start node that
			// matches returns itself without visiting children.
			if (includeStart && condition(start))
				return start;

			return LayoutTreeHelper.GetVisualChildren(start).FirstOrDefault(v => condition(v));
		}

		/// <summary>
		/// Walks down visual tree from start to the root. Without condition.
		/// </summary>
		/// <param name="start">Object from which to start searching</param>
		/// <param name="includeStart">Should call the action on start node</param>
		/// <param name="action">Action which would be called then on node related</param>
		public static void WalkDown(this DependencyObject start, bool includeStart, Action<DependencyObject> action)
		{
			// The condition always returns false, so no node stops the search, and action runs on
			// every node the walk visits.
			WalkDown(start, includeStart, dp =>
			{
				action(dp);

				return false;
			});
		}

		/// <summary>
		/// Checks if there's some connection between child and parent within a visual tree
		/// </summary>
		/// <param name="parent">Parent to check</param>
		/// <param name="child">Child to find</param>
		/// <returns>true if connected</returns>
		public static bool IsParent(this DependencyObject parent, DependencyObject child)
		{
			// The child itself is not checked, so a node is never its own parent here.
			return WalkUp<Visual>(child, false, v => parent == v) != null;
		}

		/// <summary>
		/// Find a behavior up in visual tree which type meets the type T specified
		/// </summary>
		/// <typeparam name="T">Type to search (Behavior)</typeparam>
		/// <param name="start">Object from which to start searching</param>
		/// <returns>Found behavior or null</returns>
		public static T FindBehaviorUp<T>(this DependencyObject start) where T : Behavior
		{
			return WalkUp<DependencyObject, T>(start, true, (d) => FindBehavior<T>(d));
		}

		/// <summary>
		/// Find a behavior down in visual tree which type meets the type T specified
		/// </summary>
		/// <typeparam name="T">Type to search (Behavior)</typeparam>
		/// <param name="start">Object from which to start searching</param>
		/// <returns>Found behavior or null</returns>
		public static T FindBehaviorDown<T>(this DependencyObject start) where T : Behavior
		{
			Behavior b = default(T);
			WalkDown(start, true, (d) =>
			{
				if (d is Decorator || d is ContentControl)
				{
					b = FindBehavior<T>(d);
					return b != null;
				}

				return false;
			});

			return (T)b;
		}

		/// <summary>
		/// Find a behavior on a specific visual object of type T
		/// </summary>
		/// <typeparam name="T">Type to search (Behavior)</typeparam>
		/// <param name="obj">Object on which to search</param>
		/// <returns>Found behavior or null</returns>
		public static T FindBehavior<T>(this DependencyObject obj) where T : Behavior
		{
			var bc = Interaction.GetBehaviors(obj);

			// Interaction.GetBehaviors may return UnsetValue, which is mapped to null.
			// SingleOrDefault throws if two behaviors of type T are attached to the same element.
			return ((object)bc == DependencyProperty.UnsetValue) ? default(T) : bc.OfType<T>().SingleOrDefault();
		}

		/// <summary>
		/// Finds attahced property value down the visual tree
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="start">Start point in visual tree</param>
		/// <param name="property">Property float</param>
		/// <returns></returns>
		public static T FindAttachedPropertyValueDown<T>(this DependencyObject start, DependencyProperty property) where T : class
		{
			var result = default(T);

			WalkDown(start, true, (d) =>
			{
				// Only Decorator and ContentControl elements are read. Any other element is
				// skipped and the search continues.
				if (d is Decorator || d is ContentControl)
				{
					var obj = d.GetValue(property);
					if (obj != null)
					{
						var val = obj as T;
						if (val != null)
						{
							result = val;

							return true;
						}

					}

					return false;
				}

				return false;
			});

			return result;
		}

		/// <summary>
		/// Finds attahced property value up the visual tree
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="start">Start point in visual tree</param>
		/// <param name="property">Property float</param>
		/// <returns></returns>
		public static T FindAttachedPropertyValueUp<T>(this DependencyObject start, DependencyProperty property) where T : class
		{
			var result = default(T);

			WalkUp<DependencyObject>(start, true, (d) =>
			{
				// The first element whose value has type T sets result. That returns true, so the
				// walk stops.
				var val = d.GetValue(property) as T;
				if (val != null)
				{
					result = val;

					return true;
				}

				return false;
			});

			return result;
		}
	}

}
