/*
 * Four append modes, numbered 0 to 3: next, previous, first and last.
 */
namespace MXGRIDLib
{
    public enum AppendMode : int
    {
        amNext = 0,
        amPrev = 1,
        amFirst = 2,
        amLast = 3,
    }
}
