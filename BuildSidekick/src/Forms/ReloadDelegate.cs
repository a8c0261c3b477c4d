/*
 * Signature for a parameterless callback that returns a bool result.
 */
namespace BuildSidekick.Forms
{
    public delegate bool ReloadDelegate();
}
