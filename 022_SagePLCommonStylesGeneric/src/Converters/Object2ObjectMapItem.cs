namespace Sage.PL.Common.Styles.Generic.Converters
{
    /// <summary>
    /// One entry of ObjectToObjectConverter.Map: a bound value equal to Source converts to Target.
    /// </summary>
    public class Object2ObjectMapItem
    {
        public object Source { get; set; }

        public object Target { get; set; }
    }
}
