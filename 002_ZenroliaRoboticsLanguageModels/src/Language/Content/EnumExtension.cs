/*
 * Turns an enum value into display text: the DescriptionAttribute on the value's named member when
 * one exists, otherwise the value's ToString.
 */
using System;
using System.ComponentModel;

namespace Zenrolia.Robotics.Language.Models.Language.Content
{
    /// <summary>
    /// Class for some extension methods
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Get the description attribute attached to an enum
        /// </summary>
        /// <typeparam name="T">Type of the enum</typeparam>
        /// <param name="enumerationValue">Value of enum</param>
        /// <returns>Description string</returns>
        public static string GetDescription<T>(this T enumerationValue)
            where T : struct
        {
            Type type = enumerationValue.GetType();
            // The struct constraint also admits int, DateTime and other structs, so the enum check
            // can only be made at run time.
            if (!type.IsEnum)
            {
                throw new ArgumentException("EnumerationValue must be of Enum type", "enumerationValue");
            }

            //Tries to find a DescriptionAttribute for a potential friendly name
            //for the enum
            var memberInfo = type.GetMember(enumerationValue.ToString());
            // A value with no single named member, such as a cast number outside the enum or a
            // combination of flags, gives an empty array and falls through to ToString.
            if (memberInfo.Length > 0)
            {
                object[] attributes = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes.Length > 0)
                {
                    //Pull out the description value
                    return ((DescriptionAttribute)attributes[0]).Description;
                }
            }

            //If we have no description attribute, just return the ToString of the enum
            return enumerationValue.ToString();
        }
    }
}
