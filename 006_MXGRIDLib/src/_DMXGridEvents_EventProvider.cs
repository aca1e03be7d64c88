/*
 * Bridges the grid's COM connection point to .NET delegates, with one add_/remove_ pair per grid
 * event. The constructor only stores the container, and the first add_ call runs Init, which looks
 * up the connection point and creates the shared helper list. Each add_ wraps one handler in a new
 * _DMXGridEvents_SinkHelper, advises it on that connection point and keeps it with its cookie.
 * Each remove_ finds the first helper holding an equal delegate for that event, unadvises it, and
 * releases the connection point once the last helper of any kind goes. All add_ and remove_ calls
 * lock the provider instance.
 */
namespace MXGRIDLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class _DMXGridEvents_EventProvider : _DMXGridEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared; every Init call asks it for the
        /// connection point again, so it must stay usable for the provider's whole lifetime.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every live sink helper for every event kind, in subscription order. It is null
        /// before the first add_ and again after the last helper is removed, and the remove_
        /// methods treat null as having nothing to remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no subscription is active. The add_ methods test it to decide whether Init
        /// must run, and the remove_ methods set it back to null together with the list when the
        /// last helper goes.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast throws InvalidCastException at once if the object does not expose
        /// IConnectionPointContainer, so a wrong object fails here rather than at the first
        /// subscription.
        /// </summary>
        public _DMXGridEvents_EventProvider(object container)
        {
            // Only the container is kept; no connection point is looked up until a handler is
            // first added.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Called under the lock from an add_ method whenever m_ConnectionPoint is null, which
        /// happens on the first subscription and again after the last one was removed. Each call
        /// starts a new, empty helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint cpoint = null;
            // The GUID is built from its 16-byte form and identifies the outgoing interface the
            // container is asked for. FindConnectionPoint takes it by ref, so it has to be a local
            // variable.
            System.Guid tmpGuid = new System.Guid(new byte[] { 0x65, 0x2f, 0x2f, 0xe5, 0xa7, 0x7e, 0xd4, 0x11, 0xa1, 0xaf, 0xa7, 0x0c, 0x76, 0x62, 0x59, 0x40 });
            // If the lookup throws, neither field below is assigned, so m_ConnectionPoint stays
            // null and the exception leaves through the calling add_ method, whose finally block
            // releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out cpoint);
            // Both fields are set together here and cleared together in the remove_ methods, so
            // add_ can rely on the list existing whenever the connection point does.
            m_ConnectionPoint = cpoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call opens its own connection through a new helper. Adding the same delegate twice
        /// therefore leaves two helpers, each advised separately.
        /// </summary>
        public void add_OnValidateRow(_DMXGridEvents_OnValidateRowEventHandler AddHandler)
        {
            try
            {
                // Locks on the provider instance, so add_ and remove_ calls on one provider run
                // one at a time and cannot interleave Init, Advise and list updates.
                System.Threading.Monitor.Enter(this);

                // This is true on the very first subscription and after the last handler of any
                // event was removed, because removal clears this field.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // A fresh helper is made per subscription and only its row-validation delegate
                // field is set, so the remove_ methods for other events skip it through their null
                // checks.
                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper with the connection point and returns a cookie
                // naming this one connection. If it throws, the helper is never added to the list.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is stored on the helper because Unadvise in the matching remove_
                // method needs exactly this value to end the connection.
                helper.m_dwCookie = cookie;
                helper.m_OnValidateRowDelegate = AddHandler;
                // The helper is added last, after Advise has succeeded.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // Runs even when Init or Advise throws, so a failed subscription does not leave
                // the provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose row-validation delegate equals the given one. A
        /// handler that was never added, or a call made while nothing is subscribed, changes
        /// nothing.
        /// </summary>
        public void remove_OnValidateRow(_DMXGridEvents_OnValidateRowEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                // The list is null before any subscription and after the last removal, and the
                // search is skipped in that case.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read once before the loop. The loop breaks right after its
                    // single RemoveAt, so the shrinking list never shifts an index it still
                    // visits.
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality compares the target object and the method, so a new
                        // delegate made from the same method on the same instance matches the
                        // stored one. The null check skips helpers subscribed for other events.
                        if (helper.m_OnValidateRowDelegate != null && helper.m_OnValidateRowDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie ends only this helper's connection;
                            // other helpers advised on the same connection point keep theirs.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // intCount is the size before RemoveAt, so 1 means the list is now
                            // empty and the helper just removed was the last one of any event
                            // kind. With one OnZoom helper and this one, intCount is 2 and the
                            // connection point is kept.
                            if (intCount == 1)
                            {
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point, and the wrapper must not be called afterwards,
                                // so the field is nulled right after.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling both fields returns the provider to its unsubscribed
                                // state, so the next add_ of any event runs Init and looks up the
                                // connection point again.
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match, so one call removes one subscription
                            // even when the same handler was added several times.
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Runs even when Unadvise or ReleaseComObject throws.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_OnValidateRow but stores the handler in the
        /// cell-validation field. A null handler is still advised and listed, but no
        /// remove_OnValidateCell call can match it, because removal skips null delegates.
        /// </summary>
        public void add_OnValidateCell(_DMXGridEvents_OnValidateCellEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    // Init can run here even if handlers for other events were added earlier,
                    // provided all of them have since been removed.
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                // The 0 is only an initial value for the out argument; Advise overwrites it with
                // the connection's cookie.
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnValidateCellDelegate = AddHandler;
                // This list is shared by every event kind in the class, so its count mixes cell
                // handlers with all the others.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Searches the same shared list as every other remove_ method, but matches only on the
        /// cell-validation delegate field.
        /// </summary>
        public void remove_OnValidateCell(_DMXGridEvents_OnValidateCellEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        // The cast holds because every add_ method puts only
                        // _DMXGridEvents_SinkHelper objects into this list.
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnValidateCellDelegate != null && helper.m_OnValidateCellDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Example: with the list [row helper, cell helper], removing the cell
                            // handler skips i = 0 because its cell delegate is null. At i = 1 it
                            // matches, calls RemoveAt(1), then Unadvise with that cookie; intCount
                            // is 2, so the connection point stays.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                // Reached only when the removed helper was the only entry.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a position-change handler the same way. Monitor locks are reentrant, so a
        /// nested add_ or remove_ on the same thread while this lock is held does not block.
        /// </summary>
        public void add_OnChangePosition(_DMXGridEvents_OnChangePositionEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    // The lookup result is reused by every later subscription until the last
                    // handler is removed.
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                // Each position-change subscription gets its own cookie, even when several are
                // advised on the same connection point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The position-change field is the only one set; the helper's other delegate
                // fields stay null.
                helper.m_OnChangePositionDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one position-change subscription. Other events' helpers in the list are left in
        /// place and keep their connections.
        /// </summary>
        public void remove_OnChangePosition(_DMXGridEvents_OnChangePositionEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    // Captured once; the loop relies on the break after removal instead of
                    // re-reading Count.
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only helpers created by add_OnChangePosition have this field set, so at
                        // most one entry is removed per call.
                        if (helper.m_OnChangePositionDelegate != null && helper.m_OnChangePositionDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The helper is already out of the list when Unadvise runs, using the
                            // cookie Advise returned for it.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                // Both fields go null together here, keeping the rule that the
                                // list exists exactly when the connection point does.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a drop-down handler with its own helper and connection.
        /// </summary>
        public void add_OnDropDown(_DMXGridEvents_OnDropDownEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    // After Init, m_aEventSinkHelpers is a new empty list, so any helpers removed
                    // earlier are not carried over.
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the drop-down field is set on this helper.
                helper.m_OnDropDownDelegate = AddHandler;
                // On success the list grows by exactly one entry, whatever the event kind.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first drop-down helper whose delegate equals the given one; any duplicates
        /// added later remain subscribed.
        /// </summary>
        public void remove_OnDropDown(_DMXGridEvents_OnDropDownEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    // With no helpers left the list is null rather than empty, so this count is at
                    // least 1 whenever it is read.
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A null RemoveHandler never matches, because Equals is only reached for
                        // helpers that have a non-null drop-down delegate.
                        if (helper.m_OnDropDownDelegate != null && helper.m_OnDropDownDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Only this helper's connection ends; the connection point itself is
                            // released just below, and only when the list has emptied.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a double-click handler using the shared connection point, which is created on
        /// demand.
        /// </summary>
        public void add_OnDblClick(_DMXGridEvents_OnDblClickEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                // Advise is called while the lock is held, so two threads adding handlers at once
                // are advised one after the other.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is assigned after Advise returns and before the helper is listed.
                helper.m_OnDblClickDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one double-click subscription, matching by delegate equality rather than by
        /// reference.
        /// </summary>
        public void remove_OnDblClick(_DMXGridEvents_OnDblClickEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers are checked in subscription order, so the oldest matching
                        // subscription is the one removed.
                        if (helper.m_OnDblClickDelegate != null && helper.m_OnDblClickDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: one double-click helper alone gives intCount 1, so after
                            // its removal the connection point is released and both fields are
                            // nulled.
                            if (intCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a mouse-click handler. Every subscription, whatever its event, counts towards
        /// keeping the shared connection point alive.
        /// </summary>
        public void add_OnMouseClick(_DMXGridEvents_OnMouseClickEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    // The list is only created here, never in the constructor, so add_ depends on
                    // this call before its Add.
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the mouse-click delegate field is set on the helper.
                helper.m_OnMouseClickDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one mouse-click subscription. A call after every handler was removed finds a
        /// null list and returns at once.
        /// </summary>
        public void remove_OnMouseClick(_DMXGridEvents_OnMouseClickEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Equality also holds for a delegate rebuilt from the same method and
                        // target, so callers need not keep the original delegate instance.
                        if (helper.m_OnMouseClickDelegate != null && helper.m_OnMouseClickDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                // Releasing here means the next subscription of any kind performs
                                // a fresh FindConnectionPoint.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a try-to-edit handler with the same lazy Init, Advise and cookie bookkeeping.
        /// </summary>
        public void add_OnTryToEdit(_DMXGridEvents_OnTryToEditEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the list and the connection point stay as they were, apart
                // from any Init this call just performed.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the try-to-edit field is set, so only remove_OnTryToEdit can later match
                // this helper.
                helper.m_OnTryToEditDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one try-to-edit subscription; a delegate that is not found leaves the list and
        /// connections unchanged.
        /// </summary>
        public void remove_OnTryToEdit(_DMXGridEvents_OnTryToEditEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnTryToEditDelegate != null && helper.m_OnTryToEditDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie read here is the one Advise returned when this helper was
                            // added.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                // Triggered only when this helper was the last one of any event
                                // kind.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an expand handler; like the other add_ methods, it runs entirely inside the
        /// provider-wide lock.
        /// </summary>
        public void add_OnExpand(_DMXGridEvents_OnExpandEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    // Init runs at most once per period of subscriptions, since it is skipped
                    // while m_ConnectionPoint is set.
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the expand delegate field is set.
                helper.m_OnExpandDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one expand subscription while any helpers for other events stay advised.
        /// </summary>
        public void remove_OnExpand(_DMXGridEvents_OnExpandEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers from other add_ methods have a null expand field and are
                        // skipped.
                        if (helper.m_OnExpandDelegate != null && helper.m_OnExpandDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                // After this call the runtime wrapper must not be used again,
                                // which is why the field is nulled on the next line.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a zoom handler, adding one more connection on the shared connection point.
        /// </summary>
        public void add_OnZoom(_DMXGridEvents_OnZoomEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                // Every helper in the list holds the cookie of a connection that Advise returned.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the zoom delegate field is set on the helper.
                helper.m_OnZoomDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one zoom subscription from the shared list.
        /// </summary>
        public void remove_OnZoom(_DMXGridEvents_OnZoomEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first zoom helper with an equal delegate is chosen, even if an
                        // identical one follows later in the list.
                        if (helper.m_OnZoomDelegate != null && helper.m_OnZoomDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                // Example: once helpers for zoom and sort have both been removed,
                                // the second removal sees intCount 1 and releases the connection
                                // point here.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a sort handler in the same way, with one helper and one cookie per call.
        /// </summary>
        public void add_OnSort(_DMXGridEvents_OnSortEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                // The connection point advised here is the one from the current Init, shared with
                // every other live helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the sort delegate field is set.
                helper.m_OnSortDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one sort subscription. For example, with the list [zoom, sort], i = 1 matches,
        /// and since intCount is 2 the connection point is kept.
        /// </summary>
        public void remove_OnSort(_DMXGridEvents_OnSortEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Skips the zoom helper at index 0 because its sort field is null.
                        if (helper.m_OnSortDelegate != null && helper.m_OnSortDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a key-press handler through its own helper and connection.
        /// </summary>
        public void add_KeyPress(_DMXGridEvents_KeyPressEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the key-press delegate field is set.
                helper.m_KeyPressDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one key-press subscription; nothing else in the list is touched.
        /// </summary>
        public void remove_KeyPress(_DMXGridEvents_KeyPressEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegates that were never added produce no match, and the loop simply
                        // ends.
                        if (helper.m_KeyPressDelegate != null && helper.m_KeyPressDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a key-down handler, separate from any key-press subscription the same caller
        /// may hold.
        /// </summary>
        public void add_KeyDown(_DMXGridEvents_KeyDownEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the key-down delegate field is set.
                helper.m_KeyDownDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one key-down subscription, leaving key-press and all other helpers as they are.
        /// </summary>
        public void remove_KeyDown(_DMXGridEvents_KeyDownEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_KeyDownDelegate != null && helper.m_KeyDownDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                // The last helper has gone, so the connection point is released
                                // here.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a tag-changed handler with the same lazy lookup of the connection point.
        /// </summary>
        public void add_TagChanged(_DMXGridEvents_TagChangedEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the tag-changed delegate field is set.
                helper.m_TagChangedDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one tag-changed subscription by delegate equality.
        /// </summary>
        public void remove_TagChanged(_DMXGridEvents_TagChangedEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers subscribed for any other event have a null tag-changed field and
                        // are skipped.
                        if (helper.m_TagChangedDelegate != null && helper.m_TagChangedDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an append-data handler through a new helper and connection.
        /// </summary>
        public void add_OnAppendData(_DMXGridEvents_OnAppendDataEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the append-data delegate field is set on the helper.
                helper.m_OnAppendDataDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one append-data subscription; a null list means nothing is subscribed and
        /// nothing happens.
        /// </summary>
        public void remove_OnAppendData(_DMXGridEvents_OnAppendDataEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnAppendDataDelegate != null && helper.m_OnAppendDataDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // As in every remove_ method, this compares the count taken before
                            // RemoveAt, not the current one.
                            if (intCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the general OnEvent event, which follows the same pattern as
        /// the specific events.
        /// </summary>
        public void add_OnEvent(_DMXGridEvents_OnEventEventHandler AddHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);

                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _DMXGridEvents_SinkHelper helper = new _DMXGridEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the OnEvent delegate field is set.
                helper.m_OnEventDelegate = AddHandler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one OnEvent subscription.
        /// </summary>
        public void remove_OnEvent(_DMXGridEvents_OnEventEventHandler RemoveHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int intCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < intCount; i++)
                    {
                        _DMXGridEvents_SinkHelper helper = (_DMXGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches only helpers created by add_OnEvent whose delegate equals
                        // RemoveHandler.
                        if (helper.m_OnEventDelegate != null && helper.m_OnEventDelegate.Equals(RemoveHandler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (intCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // After this the provider is back in the state the constructor
                                // left it in, apart from the stored container.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs finalization now instead of waiting for the garbage collector. C# does not allow
        /// calling Finalize directly, so it is fetched from System.Object by reflection and invoked
        /// on this instance.
        /// </summary>
        public void Dispose()
        {
            // The lookup uses NonPublic | Instance because Object.Finalize is protected. Invoke
            // calls it virtually, so any finalizer this class declares is what runs, and the null
            // argument passes no parameters.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            // Removes the instance from the finalization queue so the finalizer thread does not
            // run the same cleanup a second time.
            System.GC.SuppressFinalize(this);
        }

    }
}
