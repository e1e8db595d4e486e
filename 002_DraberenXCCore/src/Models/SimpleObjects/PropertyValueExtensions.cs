using System.Reflection;

namespace Draberen.XC.Core.Models.SimpleObjects
{
    public static class PropertyValueExtensions
    {
        /// <summary>
        /// Reads prop from item as text, so values of any type compare as strings; a null value
        /// gives null.
        /// </summary>
        public static string GetPropertyValueAsString(this object item, PropertyInfo prop)
        {
            return prop.GetValue(item)?.ToString();
        }
    }
}
