/*
 * Where a debugging run pauses: at a breakpoint or at the next element.
 */
namespace BuildSidekick.Forms
{
    public enum DebugStopType
    {
        OnBreakpoint,
        OnNextElement
    }
}
