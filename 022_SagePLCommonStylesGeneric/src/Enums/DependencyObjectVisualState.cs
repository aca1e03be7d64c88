namespace Sage.PL.Common.Styles.Generic.Enums
{
    /// <summary>
    /// Dependency Object Visual States available when evaluating styles
    /// </summary>
    public enum DependencyObjectVisualState
    {
        /// <summary>
        /// Default view
        /// </summary>
        Default = 0,
        /// <summary>
        /// Disabled visual state
        /// </summary>        
        Disabled = 1,
        /// <summary>
        /// Mouse is over control
        /// </summary>
        Hoover = 2,
        /// <summary>
        /// Control is pressed
        /// </summary>
        Pressed = 3
    }
}
