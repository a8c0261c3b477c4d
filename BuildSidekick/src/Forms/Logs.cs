/*
 * Identifies the four log outputs: project output, console, errors and warnings, and build order.
 */
using System;

namespace BuildSidekick.Forms
{
    public enum Logs
    {
        ProjectOutput,
        Console,
        ErrorWarning,
        BuildOrder
    }
}
