/*
 * Two-state flag, used or notUsed; used is the zero default.
 */
namespace CyreVan
{
    public enum SettingsUsedState
    { used, notUsed }
}
