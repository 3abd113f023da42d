/*
 * Localizes a weapon type's name; plural looks up the enum name with "s" appended.
 */
using Zenmetor.Localization;

public static class TypeExtension
{
    public static string ToLocalizedName(this WeaponData.Type type, bool plural)
    {
        return Strings.GetString(plural ? type + "s" : type.ToString());
    }
}
