/*
 * Declares an abstract localizer that subclasses implement for objects and forms, exposes a
 * settable shared Instance, and resolves string keys directly through the Localization resource
 * manager.
 */
using System.Globalization;

namespace BridaVel.Resources
{
    public abstract class LocalizationManager
    {
        public abstract void Localize(object obj);
        public abstract void Localize(string formName, object obj);
        public abstract void Relocalize();

        public static LocalizationManager Instance { get; set; }

        /// <summary>
        /// GetString without a culture uses the current UI culture; a one-argument call binds here
        /// rather than to the static overload, which C# ranks lower because it needs its optional
        /// parameter filled.
        /// </summary>
        public string Localize(string key)
        {
            return Localization.ResourceManager.GetString(key);
        }

        /// <summary>
        /// If no culture is passed, lookup uses "en", not the current UI culture.
        /// </summary>
        public static string Localize(string key, string culture = "en")
        {
            return Localization.ResourceManager.GetString(key, CultureInfo.GetCultureInfo(culture));
        }
    }
}
