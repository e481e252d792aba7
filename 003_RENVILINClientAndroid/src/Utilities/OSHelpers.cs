/*
 * Checks the Android SDK level, and detects MIUI or EMUI by whether that system's version property
 * is non-empty.
 */
using System.Reflection;
using Android.OS;
using Java.Lang;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public static class OSHelpers
    {
        public const string MIUI = "ro.miui.ui.version.name";
        public const string EMUI = "ro.build.version.emui";

        public static bool IsSystemVersionAtLeast(BuildVersionCodes version) =>
            Build.VERSION.SdkInt >= version;

        public static bool IsSystemVersionAtLeast(int code) => (int)Build.VERSION.SdkInt >= code;

        /// <summary>
        /// Calls android.os.SystemProperties.get(String) through Java reflection. Any failure, such
        /// as the class or method being absent, gives null, which the callers read as false.
        /// </summary>
        private static string GetBuildProperties(string key)
        {
            string ret = null;
            try
            {
                ret = (string)Class.ForName("android.os.SystemProperties").GetMethod("get",
                    new[] { Class.FromType(typeof(String)) })
                    .Invoke(null, new Java.Lang.Object[] { key });
            }
            catch { }
            return ret;
        }

        public static bool IsRunningMIUI() => !string.IsNullOrEmpty(GetBuildProperties(MIUI));
        public static bool IsRunningEMUI() => !string.IsNullOrEmpty(GetBuildProperties(EMUI));
    }
}
