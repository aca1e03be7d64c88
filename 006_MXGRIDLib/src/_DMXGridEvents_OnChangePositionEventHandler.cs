/*
 * Handler for a move from one row and column to another; cancel is ref, so the handler's value
 * returns to the caller.
 */
using System.Runtime.InteropServices;
using MXGRIDLib;


namespace MXGRIDLib
{
    [ComVisible(false)]
    public delegate void _DMXGridEvents_OnChangePositionEventHandler(int orgRow, short orgCol, int newRow, short newCol, ref bool cancel);
}
