/*
 * Bit flags that combine to choose which tabs are shown; None is zero.
 */
using System;

namespace BuildSidekick.Controls
{
    [Flags]
    public enum VisibleTabs
    {
        None = 0,
        Properties = 1,
        ItemList = 2,
        RawXml = 4,
        Help = 8
    }
}
