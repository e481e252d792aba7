/*
 * Sets up the process-wide application. It sends NLog output at all levels to log.txt in the app's
 * files directory, loads the default shared preferences, initializes the client, creates
 * notification channels and registers lifecycle callbacks. It starts JPush only when the device
 * runs neither EMUI nor MIUI, and installs the Google emoji provider. It also turns chat client
 * session updates into notifications while the app is not in the foreground. The static Client and
 * Settings are shared across the app, and StartEventListeners must be called again whenever Client
 * is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Preferences;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Callbacks;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Notifications;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient {
    [Application(Name = "com.bellanex.android.MainApplication")]
    public class Main : Application {
        /// <summary>
        /// Set from outside this class; OnClientEvent notifies only for the client most recently
        /// passed to StartEventListeners.
        /// </summary>
        public static ViewModelClient Client { get; set; }

        public static ISharedPreferences Settings { get; private set; }

        /// <summary>The file the library's log (NLog) is written to, which the scratch pad shows</summary>
        public static string LogPath { get; private set; }

        /// <summary>
        /// While true, OnClientEvent posts no notifications.
        /// </summary>
        public bool IsInForeground { get; set; }

        /// <summary>
        /// The client that currently holds OnClientEvent, kept so the handler can be detached
        /// before another client is attached.
        /// </summary>
        private ViewModelClient listenedClient;

        public Main(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) {
        }

        public override void OnCreate() {
            base.OnCreate();
            LogPath = System.IO.Path.Combine(FilesDir.AbsolutePath, "log.txt");
            var logging = new NLog.Config.LoggingConfiguration();
            logging.AddRuleForAllLevels(new NLog.Targets.FileTarget("log") { FileName = LogPath });
            NLog.LogManager.Configuration = logging;
            Settings = PreferenceManager.GetDefaultSharedPreferences(this);
            ConfigHelpers.InitClient(this);
            NotificationHelpers.CreateChannels(this);
            RegisterActivityLifecycleCallbacks(new ActivityLifecycleCallbacks());
            if (!OSHelpers.IsRunningEMUI() && !OSHelpers.IsRunningMIUI()) {
                JPush.Xamarin.JPushInterface.SetDebugMode(false);
                JPush.Xamarin.JPushInterface.Init(this);
            }
            Com.Vanniktech.Emoji.EmojiManager.Install(new Com.Vanniktech.Emoji.Google.GoogleEmojiProvider());
        }

        /// <summary>
        /// Post a notification for each message that reaches the current client while the app is in the background.
        /// </summary>
        public void StartEventListeners() {
            // Detaching first means repeated calls, even with the same client, leave exactly one
            // subscription, so no message is notified twice.
            if (listenedClient != null) listenedClient.NewEvent -= OnClientEvent;
            listenedClient = Client;
            Client.NewEvent += OnClientEvent;
        }

        private void OnClientEvent(ViewModelClient client, ViewModelEventType type, object arg) {
            // Acts only on SessionUpdate events whose argument is a List of SQLiteChatMessage, and
            // only in the background.
            if (type != ViewModelEventType.SessionUpdate || IsInForeground || !(arg is List<SQLiteChatMessage> messages)) return;
            // Skips the user's own messages and system messages.
            foreach (var message in messages.Where(x => x.SenderID != client.Uid && x.Type != (byte)Chat.Common.Protocol.ClientMessageType.SystemMessage)) {
                var sender = client.GetUserDisplayName(message.SenderID, message.SessionID);
                var body = client.MyHomePage.GetContentFromMessage(message);
                // For a group, the body becomes "sender: text" and the title becomes the cached
                // group name, falling back to the sender's name when the group is not cached.
                if (message.SessionType == (byte)UidType.ChatGroup) {
                    body = $"{sender}: {body}";
                    sender = client.GetChatGroupInfoFromLocalCache(message.SessionID)?.Name ?? sender;
                }
                NotificationHelpers.PostNotification(this, sender, body, new MessageInfo {
                    Type = 0,
                    SenderID = message.SenderID,
                    SenderType = message.SenderType,
                    ReceiverID = message.ReceiverID,
                    ReceiverType = message.ReceiverType,
                    InstanceReceiveTime = message.InstanceReceiveTime
                });
            }
        }
    }
}
