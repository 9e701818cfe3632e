using System;
using System.ComponentModel;

namespace ThreeDML.Upload2DB
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's Description attribute, or its name when it has none.
        /// </summary>
        public static string LocalizedDisplayName(this Enum value)
        {
            string name = value.ToString();
            DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(
                value.GetType().GetField(name), typeof(DescriptionAttribute));
            return description != null ? description.Description : name;
        }
    }
}
