using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Caches reflection results per element type so the property grid and searches need not scan
	/// attributes again. The dictionary has no lock, so it assumes access from a single thread such
	/// as the UI thread.
	/// </summary>
	public static class PropertyCache
	{
		private static Dictionary<Type, PropertyInfo[]> _properties;

		#region Constructors
		static PropertyCache()
		{
			_properties = new Dictionary<Type,PropertyInfo[]>();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets the browseable properties given on a specific element. This method is optimized for speed.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static PropertyInfo[] GetBrowsableProperties(BaseElement element)
		{
			return GetBrowsableProperties(element.GetType());
		}

		/// <summary>
		/// Gets the browseable properties given on a specific type. This method is optimized for speed.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		public static PropertyInfo[] GetBrowsableProperties(Type type)
		{
			PropertyInfo[] collection;

			// Look if we alredy have them
			if(_properties.TryGetValue(type, out collection))
			{
				return collection;
			}
			else
			{
                // For performance reasons we only search public properties - feels absolutely safe
                var properties = type.GetProperties(); 
            
                List<PropertyInfo> properties_filtered = new List<PropertyInfo>();
				foreach(PropertyInfo info in properties)
				{                    
                    // Find browsable attribute if any
                    object[] attributes = info.GetCustomAttributes(typeof(BrowsableAttribute), true);

					// If no attribute was found or attribute was found and Browsable is true, add it
                    if ((attributes.Length <= 0) ||
                        !(attributes[0] is BrowsableAttribute) ||
                        ((attributes[0] as BrowsableAttribute).Browsable == true))
                    {
                        properties_filtered.Add(info);
                    }
				}

				collection = properties_filtered.ToArray();
				// Add rather than an indexer, so a second thread filling the same type at the same
				// moment would throw on the duplicate key.
				_properties.Add(type, collection);

				return collection;
			}
		}

		/// <summary>
		/// Searches for a specic property in the list of browsable properties. This method is optimized for speed.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns></returns>
		public static PropertyInfo GetProperty(BaseElement element, string propertyName)
		{
			// For performance reasons we only search browsable properties - does not feel unsafe this time	
			PropertyInfo[] infos = GetBrowsableProperties(element);
			foreach(PropertyInfo info in infos)
			{
				// The match ignores case through ToLower, and it returns the first match in
				// reflection order. A null propertyName throws here.
				if (info.Name.ToLower().Equals(propertyName.ToLower()))
				{
					return info;
				}
			}
			return null;
		}
		#endregion
	}
}
