using System;
using System.Linq;
using System.Reflection;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Provides a way for extending extensions methods to the System.Enum type
    /// </summary>
    public static class EnumExt
    {
        /// <summary>
        ///     Converts the enum value to its integer value
        /// </summary>
        /// <param name="value">The enum value being converted</param>
        /// <returns>
        ///     The integer value of the enum value
        /// </returns>
        public static int ToInt32(this Enum value)
        {            
            // "D" formats the underlying number; values outside Int32, such as a large ulong,
            // throw OverflowException.
            return Convert.ToInt32(value.ToString("D"));
        }

        /// <summary>
        ///     To get the maximum enum value in a given enum type
        /// </summary>
        /// <param name="value">Called from an enum object</param>
        /// <returns>
        ///     The maximum value in an enum
        /// </returns>
        public static int MaxValue(this Enum value)
        {            
            // DefaultIfEmpty(0) makes an enum with no members return 0 instead of throwing.
            return Enum.GetValues(value.GetType()).Cast<object>().Select(Convert.ToInt32).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        ///     To get the minimum enum value in a given enum type
        /// </summary>
        /// <param name="value">Called from an enum object</param>
        /// <returns>
        ///     The minimum value in an enum
        /// </returns>
        public static int MinValue(this Enum value)
        {
            return Enum.GetValues(value.GetType()).Cast<object>().Select(Convert.ToInt32).DefaultIfEmpty(0).Min();
        }

        /// <summary>
        /// Gives an empty string when the value has no [Description] or is not a named member; a
        /// combined flags value such as "A, B" finds no member.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var result = string.Empty;

            var members = value.GetType().GetMember(value.ToString());
            if (members != null && members.Length > 0)
            {
                if (members[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false) is
                    System.ComponentModel.DescriptionAttribute[] descriptions && descriptions.Length > 0)
                {
                    result = descriptions[0].Description;
                }
            }

            return result;
        }

        public static bool HasAttribute<T>(this Enum value) where T : Attribute
        {
            var type = value.GetType();
            // Gives null for an unnamed value, and GetField(null) then throws
            // ArgumentNullException.
            var name = Enum.GetName(type, value);

            // Matches the exact attribute type only; subclasses of T are not counted.
            return type.GetField(name)?.CustomAttributes?.Any(a => a.AttributeType == typeof(T)) == true;
        }

        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            var type = value.GetType();
            var name = Enum.GetName(type, value);

            // Exact type match as well, so an attribute derived from T gives null.
            return Attribute
                .GetCustomAttributes(type.GetField(name))
                ?.FirstOrDefault(a => a.GetType() == typeof(T)) as T;
        }
    }
}
