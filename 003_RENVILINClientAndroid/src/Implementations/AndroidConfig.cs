/*
 * Supplies platform details to the shared chat client: the raw connection settings text bundled as
 * an app asset, the personal data folder as the storage root, and a description of the device.
 */
using System.Globalization;
using System.IO;
using Bellanex.ChatClient;
using Android.Content;
using Android.OS;
using Bellanex.Interfaces;
using Plugin.DeviceInfo;
using Sentry;

namespace Bellanex.Client.AndroidClient.Implementations {
    public class AndroidConfig : IPlatformInfo {
        public AndroidConfig(Context app) {
            context = app;
        }

        private readonly Context context;

        public string GetClientConfig() {
            using (var stream = context.Assets.Open("connection.data")) {
                using (var reader = new StreamReader(stream)) {
                    return reader.ReadToEnd();
                }
            }
        }

        public string GetRootFolder() {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        public ClientDeviceInfo GetClientDeviceInfo() {
            var info = new DeviceInfoImplementation();
            // VersionNumber keeps only major and minor, so a version of 9.0.1 becomes "9.0".
            var clientInfo = new ClientDeviceInfo {
                DeviceID = info.Id,
                Idiom = info.Idiom.ToString(),
                Model = info.Model,
                Platform = info.Platform.ToString(),
                Version = info.Version,
                VersionNumber = $"{info.VersionNumber.Major}.{info.VersionNumber.Minor}"
            };
            // Each call also tags the Sentry scope with the numeric API level in invariant form,
            // such as "28", and with the model, so later error reports carry them.
            SentrySdk.ConfigureScope(scope => {
                scope.SetTag("Android", ((int)Build.VERSION.SdkInt).ToString(CultureInfo.InvariantCulture));
                scope.SetExtra("Model", clientInfo.Model);
            });
            return clientInfo;
        }
    }
}
