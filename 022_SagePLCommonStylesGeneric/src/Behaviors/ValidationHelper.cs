/*
 * WPF behavior for a container that collects binding validation errors raised inside it into
 * Errors and HasErrors, counting only errors from controls flagged IsErrorVisibleToValidation.
 * Controls opt in with the IsDirtyEnabled attached property. Its callback finds the
 * ValidationHelper above the control, at once or on Loaded, and hooks focus, value, unload and
 * visibility events. Validation.Error events reaching the associated object fill a map from error
 * to control, and each change to that map or to the flagged set reruns UpdateErrors. ShowError is
 * set per control on focus loss, or for all opted-in descendants through ShowErrors and
 * ForceShowErrors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;
using Sage.PL.Common.Styles.Generic.Commons;
using DependencyObject = System.Windows.DependencyObject;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(FrameworkElement))]
    public class ValidationHelper : Behavior<FrameworkElement>
    {
        #region private fields

        /// <summary>
        /// Trace source named after the full type name, so its switch and listeners can be
        /// configured under that name; every trace call below is wrapped in a check of its switch
        /// level.
        /// </summary>
        private static TraceSource Logger = new TraceSource(typeof(ValidationHelper).FullName);

        /// <summary>
        /// Backing store for Errors, the errors that currently count for this container; the list
        /// given as default in this metadata is one object shared by every owner that never sets
        /// its own value.
        /// </summary>
        private static readonly DependencyProperty ErrorsProperty = DependencyProperty.Register("Errors",
            typeof(List<ValidationError>), typeof(ValidationHelper),
            new PropertyMetadata(new List<ValidationError>())); // Register

        /// <summary>
        /// Maps each ValidationError reported through Validation.Error to the element that raised
        /// it, or to null when that element is not a Control.
        /// </summary>
        private Dictionary<ValidationError, Control> errorsDict = new Dictionary<ValidationError, Control>();
        /// <summary>
        /// Controls whose IsErrorVisibleToValidation is true; only errors whose mapped control is
        /// in this set are copied into Errors.
        /// </summary>
        private HashSet<Control> errorVisibleToValidationList = new HashSet<Control>();

        #endregion

        #region properties

        /// <summary>
        /// Written by UpdateErrors as Errors.Count != 0; a value set from outside holds only until
        /// the next error, flag or unload event recomputes it.
        /// </summary>
        public static readonly DependencyProperty HasErrorsProperty = DependencyProperty.Register("HasErrors",
            typeof(bool), typeof(ValidationHelper), new PropertyMetadata(false)); // Register

        #endregion

        #region constructor

        public ValidationHelper()
        {
            // Gives each helper its own list, because UpdateErrors clears and refills the list in
            // place and the metadata default would otherwise be shared between instances.
            Errors = new List<ValidationError>();
        }

        #endregion

        #region public properties

        public List<ValidationError> Errors
        {
            get { return (List<ValidationError>) GetValue(ErrorsProperty); }
            set { SetValue(ErrorsProperty, value); }
        }

        public bool HasErrors
        {
            get { return (bool) GetValue(HasErrorsProperty); }
            set { SetValue(HasErrorsProperty, value); }
        }

        /// <summary>
        /// In OnAttached the callback is combined into whatever delegate this property already
        /// holds and the result is written back, so code that reads the property can invoke it with
        /// true or false to set ShowError on the opted-in descendants of the associated object.
        /// </summary>
        public Action<bool> ForceShowErrors
        {
            get { return (Action<bool>) GetValue(ForceShowErrorsProperty); }
            set { SetValue(ForceShowErrorsProperty, value); }
        }

        /// <summary>
        /// Read by ListenForChanges at the moment a control is hooked and by its LostFocus handler;
        /// changing it later does not add or remove the value-change handlers of controls already
        /// hooked.
        /// </summary>
        public bool DirtyValidationOnlyWhenValueChanged
        {
            get { return (bool) GetValue(DirtyValidationOnlyWhenValueChangedProperty); }
            set { SetValue(DirtyValidationOnlyWhenValueChangedProperty, value); }
        }

        /// <summary>
        ///     allows to set ShowError on ALL input controls within this toplevel container,
        ///     so it cause to display validation message (exclamation mark).
        /// </summary>
        public static DependencyProperty ForceShowErrorsProperty =
            DependencyProperty.Register("ForceShowErrors", typeof(Action<bool>), typeof(ValidationHelper));

        /// <summary>
        ///     when set, dirty validation only take place when value has changed.
        /// </summary>
        public static DependencyProperty DirtyValidationOnlyWhenValueChangedProperty =
            DependencyProperty.Register("DirtyValidationOnlyWhenValueChanged", typeof(bool), typeof(ValidationHelper),
                new PropertyMetadata());

        #endregion

        #region attached properties

        /// <summary>
        /// Setting this on a control inside the container runs OnIsDirtyEnabledChanged, which hooks
        /// the control's events; ShowErrors also only touches elements where it is true.
        /// </summary>
        public static DependencyProperty IsDirtyEnabledProperty = DependencyProperty.RegisterAttached("IsDirtyEnabled",
            typeof(bool), typeof(ValidationHelper), new PropertyMetadata(OnIsDirtyEnabledChanged)); // RegisterAttached

        /// <summary>
        /// Per-control flag set to true by the value-change handlers from ListenForChanges; with
        /// DirtyValidationOnlyWhenValueChanged on, focus loss shows the error only once this is
        /// true, and nothing in this class sets it back to false.
        /// </summary>
        public static DependencyProperty DirtyValidationValueChangedProperty =
            DependencyProperty.RegisterAttached("DirtyValidationValueChanged", typeof(bool), typeof(ValidationHelper),
                new PropertyMetadata());

        /// <summary>
        /// Turned on for a control at its first qualifying focus loss and set either way by
        /// ShowErrors; AffectsRender makes each change invalidate the control's rendering.
        /// </summary>
        public static DependencyProperty ShowErrorProperty =
            DependencyProperty.RegisterAttached("ShowError", typeof(bool), typeof(ValidationHelper),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender)); // RegisterAttached

        /// <summary>
        /// Toggling this on a control adds it to or removes it from errorVisibleToValidationList of
        /// the helper above it and recomputes Errors.
        /// </summary>
        public static DependencyProperty IsErrorVisibleToValidationProperty =
            DependencyProperty.RegisterAttached("IsErrorVisibleToValidation", typeof(bool), typeof(ValidationHelper),
                new PropertyMetadata(false, OnIsErrorVisibleToValidationPropertyChanged)); // RegisterAttached

        /// <summary>
        /// Defaults to true and is rewritten by ControlVisibilityChanged each time the control's
        /// visibility is re-evaluated.
        /// </summary>
        public static DependencyProperty VisibleToValidationProperty =
            DependencyProperty.RegisterAttached("VisibleToValidation", typeof(bool), typeof(ValidationHelper),
                new PropertyMetadata(true)); // RegisterAttached

        /// <summary>
        /// Read on DXTabControl ancestors in ControlVisibilityChanged: false keeps controls on
        /// hidden tab pages marked visible to validation, true lets the upward walk continue past
        /// the tab control.
        /// </summary>
        public static DependencyProperty ValidateOnlyCurrentPageOnDXTabControlProperty =
            DependencyProperty.RegisterAttached("ValidateOnlyCurrentPageOnDXTabControl", typeof(bool),
                typeof(ValidationHelper),
                new PropertyMetadata(false, OnValidateOnlyCurrentPageOnDXTabControlChanged));

        #endregion

        #region static methods

        public static bool GetIsDirtyEnabled(DependencyObject d)
        {
            return (bool) d.GetValue(IsDirtyEnabledProperty);
        }

        public static void SetIsDirtyEnabled(DependencyObject d, bool value)
        {
            d.SetValue(IsDirtyEnabledProperty, value);
        }

        public static bool GetDirtyValidationValueChangedProperty(DependencyObject d)
        {
            return (bool) d.GetValue(DirtyValidationValueChangedProperty);
        }

        public static void SetDirtyValidationValueChangedProperty(DependencyObject d, bool value)
        {
            d.SetValue(DirtyValidationValueChangedProperty, value);
        }

        public static bool GetShowError(DependencyObject d)
        {
            return (bool) d.GetValue(ShowErrorProperty);
        }

        public static void SetShowError(DependencyObject d, bool value)
        {
            d.SetValue(ShowErrorProperty, value);
        }

        public static bool GetIsErrorVisibleToValidation(DependencyObject d)
        {
            return (bool) d.GetValue(IsErrorVisibleToValidationProperty);
        }


        public static void SetIsErrorVisibleToValidation(DependencyObject d, bool value)
        {
            d.SetValue(IsErrorVisibleToValidationProperty, value);
        }

        public static bool GetVisibleToValidation(DependencyObject d)
        {
            return (bool) d.GetValue(VisibleToValidationProperty);
        }

        public static void SetVisibleToValidation(DependencyObject d, bool value)
        {
            d.SetValue(VisibleToValidationProperty, value);
        }

        public static bool GetValidateOnlyCurrentPageOnDXTabControl(DependencyObject d)
        {
            return (bool) d.GetValue(ValidateOnlyCurrentPageOnDXTabControlProperty);
        }

        public static void SetValidateOnlyCurrentPageOnDXTabControl(DependencyObject d, bool value)
        {
            d.SetValue(ValidateOnlyCurrentPageOnDXTabControlProperty, value);
        }

        #endregion

        #region behavior overrides

        /// <summary>
        /// Validation.Error is a routed event that bubbles from descendants whose bindings raise
        /// it, so one handler on the associated object sees every reported error in the container.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            Validation.AddErrorHandler(AssociatedObject, OnAssociatedObjectError);
            ForceShowErrors += ForceShowErrorsCallback;
        }

        /// <summary>
        /// Undoes both subscriptions made in OnAttached before the base detach runs.
        /// </summary>
        protected override void OnDetaching()
        {
            Validation.RemoveErrorHandler(AssociatedObject, OnAssociatedObjectError);
            ForceShowErrors -= ForceShowErrorsCallback;
            base.OnDetaching();
        }

        #endregion

        #region attached properties changed callback

        private static void OnValidateOnlyCurrentPageOnDXTabControlChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d != null)
            {
                return;
            }
            throw new InvalidOperationException("Property ValidateOnlyCurrentPageOnDXTabControl works only with DXTabControl");
        }

        /// <summary>
        /// Works on d as a Control. The update action reads the flag again from d instead of using
        /// e.NewValue, so a run deferred to Loaded applies the value current at load time. If no
        /// helper is found and the control is already loaded, the change is dropped.
        /// </summary>
        private static void OnIsErrorVisibleToValidationPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var ctrl = d as Control;
            Action<ValidationHelper> update = vr =>
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose(
                        "IsErrorVisibleToValidation (update), {0} => {1}, Type: {2}, Name: {8}, IsDirtyEnabled: {3}, HasError: {4}, ShowError: {5}, IsEnabled: {6}, VisibleToValidation: {7}",
                        e.OldValue, e.NewValue,
                        ctrl.GetType().Name,
                        GetIsDirtyEnabled(ctrl),
                        Validation.GetHasError(ctrl),
                        GetShowError(ctrl),
                        ctrl.IsEnabled,
                        GetVisibleToValidation(ctrl), ctrl.Name);
                }

                // Example: flag set to true puts the control into the set once and any errors it
                // raised start counting in Errors; set to false removes it, and its errors drop
                // out of Errors while staying in errorsDict.
                if (GetIsErrorVisibleToValidation(d))
                {
                    if (!vr.errorVisibleToValidationList.Contains(ctrl))
                    {
                        vr.errorVisibleToValidationList.Add(ctrl);
                    }
                }
                else
                {
                    vr.errorVisibleToValidationList.Remove(ctrl);
                }

                vr.UpdateErrors();
            };

            // Only the helper returned by FindBehaviorUp from the control is updated.
            var validationHelper = ctrl.FindBehaviorUp<ValidationHelper>();
            if (validationHelper != null)
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose(
                        "IsErrorVisibleToValidation (vr != null), {0} => {1}, Type: {2}, Name: {8}, IsDirtyEnabled: {3}, HasError: {4}, ShowError: {5}, IsEnabled: {6}, VisibleToValidation: {7}",
                        e.OldValue, e.NewValue,
                        ctrl.GetType().Name,
                        GetIsDirtyEnabled(ctrl),
                        Validation.GetHasError(ctrl),
                        GetShowError(ctrl),
                        ctrl.IsEnabled,
                        GetVisibleToValidation(ctrl), ctrl.Name);
                }
                update(validationHelper);
            }
            else
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose(
                        "IsErrorVisibleToValidation (vr == null), {0} => {1}, Type: {2}, Name: {8}, IsDirtyEnabled: {3}, HasError: {4}, ShowError: {5}, IsEnabled: {6}, VisibleToValidation: {7}",
                        e.OldValue, e.NewValue,
                        ctrl.GetType().Name,
                        GetIsDirtyEnabled(ctrl),
                        Validation.GetHasError(ctrl),
                        GetShowError(ctrl),
                        ctrl.IsEnabled,
                        GetVisibleToValidation(ctrl), ctrl.Name);
                }
                if (ctrl.IsLoaded == false)
                {
                    // in some case, IsErrorVisibleToValidation is set on a control
                    // before ValidationHelper is available on parent.
                    // After ValidationHelper available, update again.
                    ctrl.Loaded += (s1, e1) =>
                    {
                        if (Logger.Switch.Level <= SourceLevels.Verbose)
                        {
                            Logger.TraceVerbose(
                                "IsErrorVisibleToValidation (loaded), {0} => {1}, Type: {2}, Name: {8}, IsDirtyEnabled: {3}, HasError: {4}, ShowError: {5}, IsEnabled: {6}, VisibleToValidation: {7}",
                                e.OldValue, e.NewValue,
                                ctrl.GetType().Name,
                                GetIsDirtyEnabled(ctrl),
                                Validation.GetHasError(ctrl),
                                GetShowError(ctrl),
                                ctrl.IsEnabled,
                                GetVisibleToValidation(ctrl), ctrl.Name);
                        }
                        // Looked up again at load time because the tree above the control may only
                        // now carry the helper; the handler stays subscribed, so every later
                        // Loaded repeats the update.
                        validationHelper = ctrl.FindBehaviorUp<ValidationHelper>();
                        if (validationHelper != null)
                        {
                            update(validationHelper);
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Keeps errorsDict in step with Validation.Error: an Added action stores the error with
        /// its source element, any other action removes it, and Errors is then rebuilt.
        /// </summary>
        private void OnAssociatedObjectError(object sender, ValidationErrorEventArgs e)
        {
            if (Logger.Switch.Level <= SourceLevels.Verbose)
            {
                Logger.TraceVerbose(
                    "OnAssociatedObjectError, {0}, {1}", e.Action,
                    e.OriginalSource.GetType().Name);
            }
            var ctrl = e.OriginalSource as Control;

            if (e.Action == ValidationErrorEventAction.Added)
            {
                // The same error object can be reported as Added more than once, and
                // Dictionary.Add would throw on a repeated key, so only the first report is
                // stored.
                if (!errorsDict.Keys.Contains(e.Error))
                {
                    errorsDict.Add(e.Error, ctrl);
                }
            }
            else
            {
                // Removing an error that was never stored returns false and leaves the map
                // unchanged.
                errorsDict.Remove(e.Error);
            }

            UpdateErrors();
        }

        /// <summary>
        /// Same find-or-defer pattern as the IsErrorVisibleToValidation callback, but here the
        /// deferred work hooks the control's events and computes its initial VisibleToValidation.
        /// </summary>
        private static void OnIsDirtyEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = d as Control;
            Action<ValidationHelper> prepare = (vr) =>
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose("OnIsDirtyEnabledChanged (prepare), {0}, {1}",
                        ctrl.GetType().Name, ctrl.Name);
                }
                // ListenForChanges runs first, so an unsupported control type throws before its
                // visibility is evaluated.
                vr.ListenForChanges(ctrl);
                vr.ControlVisibilityChanged(ctrl);
            };

            var validationHelper = ctrl.FindBehaviorUp<ValidationHelper>();
            if (validationHelper != null)
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose("OnIsDirtyEnabledChanged (vr != null), {0}, {1}",
                        ctrl.GetType().Name, ctrl.Name);
                }
                prepare(validationHelper);
            }
            else
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose("OnIsDirtyEnabledChanged (vr == null), {0}, {1}",
                        ctrl.GetType().Name, ctrl.Name);
                }
                if (ctrl.IsLoaded == false)
                {
                    ctrl.Loaded += (s2, e2) =>
                    {
                        if (Logger.Switch.Level <= SourceLevels.Verbose)
                        {
                            Logger.TraceVerbose("OnIsDirtyEnabledChanged (loaded), {0}, {1}",
                                ctrl.GetType().Name, ctrl.Name);
                        }
                        validationHelper = ctrl.FindBehaviorUp<ValidationHelper>();
                        if (Logger.Switch.Level <= SourceLevels.Verbose)
                        {
                            Logger.TraceVerbose("OnIsDirtyEnabledChanged (loaded, vr), {0}, {1}",
                                ctrl.GetType().Name, ctrl.Name);
                        }
                        if (validationHelper != null)
                        {
                            prepare(validationHelper);
                        }
                    };
                }
            }
        }

        #endregion

        #region private methods

        // Update HasError
        private void UpdateErrors()
        {
            // Errors is rebuilt in place, so only the HasErrors assignment raises a property
            // change. Example: e1 and e2 from control A and e3 from B with only A flagged gives
            // Errors = [e1, e2] and HasErrors true; unflagging A then gives an empty list and
            // HasErrors false.
            Errors.Clear();
            foreach (var error in errorsDict)
            {
                if (errorVisibleToValidationList.Contains(error.Value))
                {
                    Errors.Add(error.Key);
                }
            }
            HasErrors = Errors.Count != 0;
            if (Logger.Switch.Level <= SourceLevels.Verbose)
            {
                Logger.TraceVerbose(
                    "UpdateErrors, HasErrors: {0}, Error count: {1}, Visible error count: {2}",
                    HasErrors, errorsDict.Count, errorVisibleToValidationList.Count);
            }
        }

        /// <summary>
        /// Target of the ForceShowErrors delegate; applies ShowErrors to the whole subtree of the
        /// associated object.
        /// </summary>
        private void ForceShowErrorsCallback(bool showErrors)
        {
            ShowErrors(AssociatedObject, showErrors);
        }

        /// <summary>
        /// Static, so it can be applied to any subtree even without a helper. The callback returns
        /// false for every element visited; controls whose IsDirtyEnabled is unset or false are
        /// left alone, and every other one gets ShowError = showErrors, so passing false also hides
        /// errors already shown by focus loss.
        /// </summary>
        public static void ShowErrors(DependencyObject parent, bool showErrors)
        {
            parent.WalkDown(false, (v) =>
            {
                var isDirtyEnabled = v.GetValue(IsDirtyEnabledProperty);
                if (isDirtyEnabled == DependencyProperty.UnsetValue)
                {
                    return false;
                }
                var isDirtyEnabledBool = (bool) isDirtyEnabled;
                if (!isDirtyEnabledBool)
                {
                    return false;
                }
                v.SetValue(ShowErrorProperty, showErrors);
                return false;
            });
        }

        /// <summary>
        /// Each case hooks the events that mean the user changed the value, and only when
        /// DirtyValidationOnlyWhenValueChanged is true at hook time. Cases are tried top to bottom
        /// and the first type that matches wins, so a control deriving from several listed types
        /// gets only that case's handlers. The focus, unload and visibility handlers after the
        /// switch are added for every supported type regardless of the flag.
        /// </summary>
        private void ListenForChanges(Control ctrl)
        {
            switch (ctrl)
            {
                case var _ when ctrl is DevExpress.Xpf.Editors.TextEdit:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        (ctrl as DevExpress.Xpf.Editors.TextEdit).EditValueChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }
                    break;
                case var _ when ctrl is System.Windows.Controls.TextBox:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        (ctrl as System.Windows.Controls.TextBox).TextChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }
                    break;
                case var _ when ctrl is DevExpress.Xpf.Editors.PasswordBoxEdit:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        (ctrl as DevExpress.Xpf.Editors.PasswordBoxEdit).EditValueChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }

                    break;
                case var _ when ctrl is System.Windows.Controls.ComboBox:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        // The ComboBox class exposes no TextChanged event of its own, so the
                        // routed TextChanged from the text box of an editable ComboBox is caught
                        // with AddHandler on the ComboBox; SelectionChanged covers picks from the
                        // list.
                        ctrl.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler((s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        }));

                        (ctrl as System.Windows.Controls.ComboBox).SelectionChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }
                    break;
                case var _ when ctrl is DevExpress.Xpf.Editors.ComboBoxEdit:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        (ctrl as DevExpress.Xpf.Editors.ComboBoxEdit).EditValueChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };

                        (ctrl as DevExpress.Xpf.Editors.ComboBoxEdit).SelectedIndexChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }
                    break;
                case var _ when ctrl is System.Windows.Controls.RadioButton:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        (ctrl as System.Windows.Controls.RadioButton).Checked += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }
                    break;
                case var _ when ctrl is DevExpress.Xpf.Grid.LookUp.LookUpEdit:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        (ctrl as DevExpress.Xpf.Grid.LookUp.LookUpEdit).EditValueChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                        (ctrl as DevExpress.Xpf.Grid.LookUp.LookUpEdit).SelectedIndexChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }
                    break;
                case var _ when ctrl is DevExpress.Xpf.Editors.DateEdit:
                    if (DirtyValidationOnlyWhenValueChanged)
                    {
                        (ctrl as DevExpress.Xpf.Editors.DateEdit).EditValueChanged += (s, e) =>
                        {
                            SetDirtyValidationValueChangedProperty(ctrl, true);
                        };
                    }
                    break;
                // Other controls are NOT supported by IsDirty
                case var _ :
                    throw new NotSupportedException(ctrl.GetType().FullName);
            }

            // LostFocus bubbles from inner elements, so focus moves that stay inside ctrl, as
            // judged by IsParent on the newly focused element, are ignored. ShowError is only ever
            // switched on here, never off.
            ctrl.LostFocus += (s2, e2) =>
            {
                if (ctrl.IsParent(Keyboard.FocusedElement as DependencyObject))
                {
                    return;
                }

                if (!GetShowError(ctrl))
                {
                    // The setting is read from the helper found above ctrl at the moment of focus
                    // loss; without such a helper the error is shown unconditionally.
                    var vr = ctrl.FindBehaviorUp<ValidationHelper>();
                    if (vr != null && vr.DirtyValidationOnlyWhenValueChanged)
                    {
                        if (GetDirtyValidationValueChangedProperty(ctrl))
                        {
                            ctrl.SetValue(ShowErrorProperty, true);
                        }
                    }
                    else
                    {
                        ctrl.SetValue(ShowErrorProperty, true);
                    }
                }
            };

            // When the control leaves the tree, it leaves the flagged set and all errors it raised
            // are dropped, so they stop counting in Errors.
            ctrl.Unloaded += (s3, e3) =>
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose("Unloaded, {0}", ctrl.GetType().Name);
                }
                errorVisibleToValidationList.Remove(ctrl);

                // Keys are copied to a list first because removing entries from a dictionary while
                // enumerating it throws InvalidOperationException.
                foreach (var e in errorsDict
                    .Where(el => el.Value == ctrl)
                    .Select(el => el.Key).ToList())
                {
                    errorsDict.Remove(e);
                }

                UpdateErrors();
            };

            // IsVisibleChanged reports visibility changes caused by ancestors; the descriptor
            // below reports changes to the control's own Visibility, which can change while
            // IsVisible stays false, for example Visible to Collapsed inside a panel that is
            // already collapsed.
            ctrl.IsVisibleChanged += (s4, e4) =>
            {
                ControlVisibilityChanged(ctrl);
            };

            // The descriptor subscription is removed on Unloaded and added again on Loaded, so it
            // is attached only while the control is in a loaded tree.
            var visibilityDescriptor = DependencyPropertyDescriptor
                .FromProperty(UIElement.VisibilityProperty, typeof(FrameworkElement));
            EventHandler visibilityChanged = (s, e) =>
                {
                    ControlVisibilityChanged(ctrl);
                };
            visibilityDescriptor.AddValueChanged(ctrl, visibilityChanged);
            ctrl.Unloaded += (s5, e5) => visibilityDescriptor.RemoveValueChanged(ctrl, visibilityChanged);
            ctrl.Loaded += (s6, e6) =>
            {
                // Removing before adding keeps a single subscription when Loaded fires while the
                // handler is still attached, such as the first load after the control is hooked.
                visibilityDescriptor.RemoveValueChanged(ctrl, visibilityChanged);
                visibilityDescriptor.AddValueChanged(ctrl, visibilityChanged);
                // Visibility changes made while unloaded were not seen, so they are applied now.
                ControlVisibilityChanged(ctrl);
            };
        }

        /// <summary>
        /// Decides VisibleToValidation in order: the control's own Visibility not Visible gives
        /// false; shown on screen gives true; otherwise an ancestor hides it and the walk up
        /// decides. Example: a Visible control on an unselected page of a DXTabControl with
        /// CacheAllTabs and ValidateOnlyCurrentPageOnDXTabControl false stays true, while the same
        /// control in a collapsed panel below the helper becomes false.
        /// </summary>
        private void ControlVisibilityChanged(Control ctrl)
        {
            Action<string, bool> setVisibleToValidation = (str, b) =>
            {
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose(
                        "ControlVisibilityChanged ({0}), Type: {1}, Name: {2}, IsDirtyEnabled: {3}, HasError: {4}, ShowError: {5}, IsEnabled: {6}, VisibleToValidation: {7}",
                        str,
                        ctrl.GetType().Name,
                        ctrl.Name,
                        GetIsDirtyEnabled(ctrl),
                        Validation.GetHasError(ctrl),
                        GetShowError(ctrl),
                        ctrl.IsEnabled,
                        GetVisibleToValidation(ctrl));
                }
                SetVisibleToValidation(ctrl, b);
                if (Logger.Switch.Level <= SourceLevels.Verbose)
                {
                    Logger.TraceVerbose(
                        "ControlVisibilityChanged ({0}), Type: {1}, Name: {2}, IsDirtyEnabled: {3}, HasError: {4}, ShowError: {5}, IsEnabled: {6}, VisibleToValidation: {7}",
                        str,
                        ctrl.GetType().Name,
                        ctrl.Name,
                        GetIsDirtyEnabled(ctrl),
                        Validation.GetHasError(ctrl),
                        GetShowError(ctrl),
                        ctrl.IsEnabled,
                        GetVisibleToValidation(ctrl));
                }
            };

            // Hidden and Collapsed are both treated as not visible to validation without walking
            // the tree.
            if (ctrl.Visibility != Visibility.Visible)
            {
                setVisibleToValidation("ctrl.Visibility != Visibility.Visible", false);
            }
            else if (ctrl.IsVisible)
            {
                setVisibleToValidation("ctrl.IsVisible", true);
            }
            else
            {
                // The callback returns true once it has set a value; when no visited ancestor
                // decides, VisibleToValidation keeps its previous value.
                ctrl.WalkUp<Control>(false, (el) =>
                {
                    if (el.FindBehavior<ValidationHelper>() != null)
                    {
                        setVisibleToValidation("invisible, not in validation", false);
                        return true;
                    }
                    // These throws happen only for a hidden control whose walk meets such an
                    // ancestor before the helper; a visible control inside one never reaches this
                    // check.
                    if (el is TabControl)
                    {
                        throw new InvalidOperationException("TabControl doesn't work with validation");
                    }

                    if (el is Expander)
                    {
                        throw new InvalidOperationException("Expander doesn't work with validation");
                    }

                    var tc = el as DevExpress.Xpf.Core.DXTabControl;
                    if (tc != null)
                    {
                        // Any DXTabControl met on the walk must cache all tabs, otherwise the walk
                        // throws.
                        if (tc.TabContentCacheMode != DevExpress.Xpf.Core.TabContentCacheMode.CacheAllTabs)
                        {
                            throw new InvalidOperationException(
                                "DXTabControl doesn't work with validation when TabContentCacheMode is not CacheAllTabs");
                        }

                        // When the flag is true the walk goes on upward and normally reaches the
                        // helper, which sets false, so controls on pages other than the current
                        // one drop out of validation.
                        if (!GetValidateOnlyCurrentPageOnDXTabControl(tc))
                        {
                            setVisibleToValidation("invisible, but within validation", true);
                            return true;
                        }
                    }

                    return false;
                });
            }
        }

        #endregion
    }
}
