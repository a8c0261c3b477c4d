/*
 * Declares nine small enumerations of fixed choices; several use lower-case member names, and an
 * enum value's ToString returns its member name with exactly that spelling.
 */
namespace BuildSidekick.DefaultTaskEditors
{
    public enum ComponentsLocation { HomeSite, Relative, Absolute };
    public enum DebugType { full, pdbonly };
    public enum TargetType { exe, library, module, winexe }
    public enum MessageImportance { high, normal, low };
    public enum PlatformType { AnyCPU, x86, x64, Itanium };
    public enum ErrorReportType { prompt, send, queue, none };
    public enum Manifest { Native, ClickOnce };
    public enum UpdateMode { Foreground, Background };
    public enum UpdateUnit { Hours, Days, Weeks };
}
