/*
 * Five option enums; an unset field of each holds its first member, value 0.
 */
namespace PeldaVik
{
    public enum VSyncEnum
    { off, full, half }

    public enum AntiAliasLevelEnum
    { off, x2, x4, x8 }

    public enum SettingsUsedState
    { used, notUsed }

    public enum TextureQualityEnum
    { FullRes, HalfRes, QuarterRes, EighthRes }

    /// <summary>
    /// Has no off member, so the zero default is x2.
    /// </summary>
    public enum AnisotropicLevelEnum
    { x2, x4, x8, x16 }
}
