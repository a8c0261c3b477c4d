/*
 * Licensing states the program chooses between: trial, blocked or registered.
 */
namespace BuildSidekick
{
    internal enum AppMode
    {
        Trial,
        Blocked,
        Registered
    }
}
