using System;
using System.Reflection;

using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Tools
{
	public static class EnumDisplayExtensions
	{
		public static string ToDisplayString(this ElementType elementType)
		{
			// Looks up the enum field by its name; a value with no named member makes this null
			// and the next line throws.
			FieldInfo fieldInfo = elementType.GetType().GetField(elementType.ToString());

			EnumDisplayNameAttribute[] attributes = (EnumDisplayNameAttribute[])fieldInfo.GetCustomAttributes(typeof(EnumDisplayNameAttribute), false);

			// Falls back to the member name, so only members with EnumDisplayNameAttribute get a
			// friendly text.
			if (attributes.Length > 0)
			{
				return attributes[0].DisplayName;
			}
			else
			{
				return elementType.ToString();
			}
		}
	}

	/// <summary>
    /// Allows ENUMs to have a friendly name, like "Development environment" for an ENUM like "VisualStudio".
    /// </summary>
    /// <example>
    ///[EnumDisplayName("My friendly name")]
    ///</example>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field)]
    public class EnumDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        #region public EnumDisplayNameAttribute
		/// <summary>
		/// Create an EnumDisplayNameAttribute.
		/// </summary>
		/// <param name="displayName">Display name to assign to an ENUM.</param>
		public EnumDisplayNameAttribute(string displayName) : base(displayName) {}
#endregion public EnumDisplayNameAttribute
    }
}
