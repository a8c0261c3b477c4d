/*
 * Offers the values for a ContinueOnError setting in a property grid. Only "True" and "False" are
 * listed for schema versions Framework20 through Framework45. For any other schema version, three
 * named modes are listed before them. The list is not exclusive, so other text can still be typed.
 */
using System.ComponentModel;

using BuildSidekick.Configuration;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Editors
{
    public class ContinueOnErrorConverter : StringConverter
    {
        public static string cWarnAndContinue = "WarnAndContinue";
        public static string cErrorAndContinue = "ErrorAndContinue";
        public static string cErrorAndStop = "ErrorAndStop";
        public static string cTrue = bool.TrueString;
        public static string cFalse = bool.FalseString;

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The schema version is read on each call, so the list follows changes to the current
            // project's configuration.
            if (Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework20 || 
                Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework35 ||
                Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework40 ||
                Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework45
                )
            {
                return new StandardValuesCollection(new string[] { cTrue, cFalse });
            }
            else
            {
                return new StandardValuesCollection(new string[] { cWarnAndContinue, cErrorAndContinue, cErrorAndStop, cTrue, cFalse });
            }
        }
    }
}
