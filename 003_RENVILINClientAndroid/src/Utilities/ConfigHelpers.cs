/*
 * Builds the global client: MessagePack setup runs only when not logging out, then web APIs are
 * pointed at the config's not-logged-in server before a new client replaces Main.Client.
 */
using Android.Content;
using Chat.Common;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Implementations;

namespace Bellanex.Client.AndroidClient.Utilities
{
    internal static class ConfigHelpers
    {
        public static void InitClient(Context app, bool logout = false)
        {
            if (!logout)
                MsgPackInit.Init();
            AndroidConfig config = new AndroidConfig(app);
            WebApis.InitWebAPI(ClientConfig.LoadFromString(config.GetClientConfig()).GetNotLoggedInAPIServer());
            Main.Client = new ViewModelClient(config);
        }
    }
}
