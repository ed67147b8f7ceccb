/*
 * Reads the name that an enum member declares in its [Display] attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace HelperLibrary.Models;

public static class EnumExtensions
{
    public static string GetDisplayName(this Enum enumValue)
    {
        // Returns null if the member has no [Display]. First throws if ToString gives no member
        // name, as it does for an undefined value.
        return enumValue.GetType().GetMember(enumValue.ToString())
            .First()
            .GetCustomAttribute<DisplayAttribute>()
            ?.GetName();
    }
}
