/*
 * Holds one enum value together with its description text for display.
 */
namespace Sage.PL.Common.Styles.Generic.DTO
{
    public class ValueDescriptionPair
    {
        public object Value { get; set; }
        public string Description { get; set; }
    }
}
