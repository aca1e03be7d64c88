namespace MXGRIDLib
{
    /// <summary>
    /// The COM type identifier is kept on the enum so that interop can map it back to the native
    /// type.
    /// </summary>
    [System.Runtime.InteropServices.Guid("E52F2F78-7EA7-11D4-A1AF-A70C76625001")]
    public enum Alignment : int
    {
        /// <summary>
        /// The values are signed and centred on zero. Left is -1, not 0.
        /// </summary>
        faLeft = -1,
        faCenter = 0,
        faRight = 1,
        /// <summary>
        /// Names used by 009's frm_PlanKont, from another release of the control. Cells align
        /// horizontally only, so both left names share faLeft's value.
        /// </summary>
        algnLeft = -1,
        algnLeftBottomDefault = -1,
        algnCenter = 0,
    }
}
