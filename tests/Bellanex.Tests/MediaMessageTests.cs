/*
 * Drives the Android app through `_device` while a second account, run directly through the chat
 * client library, sits on the other side of a one-to-one chat. Each test starts with
 * `InChatWithFriend`, which signs up and logs in the app user, befriends the library user and
 * opens their conversation, and then performs one media action on screen. `Received` polls the
 * library user's session for the newest message of a given composited type. `Download` fetches the
 * file that message points to, so the test can compare bytes or picture sizes with what was sent.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient;
using Bellanex.Interfaces;
using Newtonsoft.Json;
using Xunit;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them in a chat: files, pictures, voice messages, the camera, the text editor; the other party through the library
    /// </summary>
    public class MediaMessageTests : AppTestBase
    {
        /// <summary>The app's user in the chat with a friend of theirs through the library</summary>
        ViewModelClient InChatWithFriend(string mobile, string friendMobile)
        {
            Launch();
            Register(mobile, "secret");
            LogIn(mobile, "secret");
            var friend = OtherUser(friendMobile);
            ChatTests.MakeFriends(friend, Main.Client, mobile);
            // The friend's greeting gives the app a conversation to list; the wait holds until
            // that text is on screen, and tapping row 0 then opens it, which relies on this chat
            // being the first entry.
            friend.PostMessageAsync(friend.PreparePostMessage("hello", Main.Client.Uid));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("hello")));
            _device.TapItem("ReloadableTable", 0);
            return friend;
        }

        /// <summary>The last message of the kind that the library user got from the app's user</summary>
        static SQLiteChatMessage Received(ViewModelClient client, CompositedMessageType type)
        {
            // The wait ensures at least one matching message exists, so the `Last` call below
            // cannot throw on an empty match; with several matches it returns the newest.
            ChatTests.WaitFor(() => client.GetSessionMessages(Main.Client.Uid, UidType.User).Any(m => m.CompositedContent == (byte)type));
            return client.GetSessionMessages(Main.Client.Uid, UidType.User).Last(m => m.CompositedContent == (byte)type);
        }

        static byte[] Download(string path)
        {
            using var client = new HttpClient();
            // The path is joined to `Helpers.UserFileStorage` by plain string concatenation, so it
            // must already be relative to that base; `.Result` blocks until the bytes arrive, and
            // a failed request surfaces as an exception that fails the test.
            return client.GetByteArrayAsync(Helpers.UserFileStorage + path).Result;
        }

        [Fact]
        public void SendFile_APickedFileArrivesWithItsBytes_AndACancelledPickerSendsNothing()
        {
            var bob = InChatWithFriend("13800000091", "13800000092");
            var file = Path.Combine(Android.OS.Environment.Root, "Download", "notes.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "minutes of the meeting");

            // The first pass opens the file picker and backs out without choosing anything; the
            // `Assert.Single` below checks that this cancelled pick produced no second bundle.
            _device.Tap("ReplyAttachment");
            _device.Menu("AttachmentFiles");
            _device.Back();
            _device.Tap("ReplyAttachment");
            _device.Menu("AttachmentFiles");
            _device.Tap("Download/notes.txt");

            var bundle = JsonConvert.DeserializeObject<MessageFileBundle>(Received(bob, CompositedMessageType.MessageFileBundle).Content);
            Assert.Single(bob.GetSessionMessages(Main.Client.Uid, UidType.User), m => m.CompositedContent == (byte)CompositedMessageType.MessageFileBundle);
            Assert.Equal("notes.txt", bundle.Files[0].Name);
            // The bytes written to the phone must match byte for byte what the library user
            // downloads from the bundle's URL.
            Assert.Equal(File.ReadAllBytes(file), Download(bundle.Files[0].Url));
        }

        [Fact]
        public void ViewPicture_AReceivedPictureIsDownloadedAndShown()
        {
            var bob = InChatWithFriend("13800000101", "13800000102");
            // A fresh GUID in the name keeps repeated runs from reusing an old file.
            var picture = Path.Combine(Path.GetTempPath(), "bellanex-" + System.Guid.NewGuid().ToString("N") + ".jpg");
            using (var stream = File.Create(picture))
                Android.Graphics.Bitmap.CreateBitmap(64, 48, Android.Graphics.Bitmap.Config.Argb8888).Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, stream);
            // `MediaUrl` is the local path just written, and the dimensions 64 and 48 match the
            // bitmap, so the viewer text asserted below can be traced back to these values.
            var image = new MessageImage { Type = 1, Width = 64, Height = 48, MediaUrl = picture, Thumbnail = new byte[0] };
            bob.PostMessageAsync(bob.PreparePostMessage(JsonConvert.SerializeObject(image), Main.Client.Uid, UidType.User, CompositedMessageType.MessageImage));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("#message_content")));

            _device.Tap("message_content");
            var shown = _device.Screen();
            Assert.Matches(@"image viewer: \w+\.jpg 64×48", shown);
            // Exactly one file in the image cache shows the picture was downloaded once to be
            // shown.
            Assert.Single(Directory.GetFiles(Path.Combine(_device.DataDir, "cache", "image_manager_disk_cache")));
            File.Delete(picture);
        }

        [Fact]
        public void SendPicture_APickedPictureArrives_AndStaysOnThePhone()
        {
            var bob = InChatWithFriend("13800000131", "13800000132");
            // The width 64 given here is the width checked after the picture makes the round trip
            // through storage.
            var picture = PictureOnThePhone("DCIM/beach.png", 64, 48);
            _device.Tap("ReplyAttachment");
            _device.Menu("AttachmentGallery");
            _device.Tap("beach.png");
            _device.Menu("MI_Confirm");

            var image = JsonConvert.DeserializeObject<MessageImage>(Received(bob, CompositedMessageType.MessageImage).Content);
            var received = Path.Combine(_device.DataDir, "received.png");
            File.WriteAllBytes(received, Download(image.MediaUrl));
            Assert.Equal(64, Android.Graphics.BitmapFactory.DecodeFile(received).Width);
            // Letting the device go idle before the check means any work left after sending has
            // run, so the original gallery file must still exist afterwards.
            _device.Idle();
            Assert.True(File.Exists(picture));
        }

        [Fact]
        public void VoiceMessage_RecordedSentAndPlayedBack()
        {
            var bob = InChatWithFriend("13800000111", "13800000112");
            // held to the ear: the phone brought near records, taken away stops
            _device.Tap("ReplyVoice");
            // Proximity on starts recording and proximity off stops it. After about 1.2 s the
            // reported length should be 1, and the 1–3 range allows for rounding.
            _device.Proximity(true);
            System.Threading.Thread.Sleep(1200);
            _device.Proximity(false);
            _device.Tap("Send");
            Assert.InRange(JsonConvert.DeserializeObject<MessageVoice>(Received(bob, CompositedMessageType.MessageVoice).Content).Seconds, 1, 3);

            // a tapped recording unticks "Record when held to the ear": the phone near then records nothing
            _device.Tap("ReplyVoice");
            _device.Tap("Record");
            System.Threading.Thread.Sleep(1200);
            _device.Tap("Record");
            // After the tapped start/stop pair, bringing the phone near must no longer start a
            // recording.
            _device.Proximity(true);
            Assert.False(_device.Recording);
            _device.Tap("Send");

            // The earlier voice message already satisfies `Received`'s wait, so the test first
            // waits for a count of two; otherwise `Received` could return the first recording
            // instead of this one.
            ChatTests.WaitFor(() => bob.GetSessionMessages(Main.Client.Uid, UidType.User).Count(m => m.CompositedContent == (byte)CompositedMessageType.MessageVoice) == 2);
            var voice = JsonConvert.DeserializeObject<MessageVoice>(Received(bob, CompositedMessageType.MessageVoice).Content);
            Assert.InRange(voice.Seconds, 1, 3);
            Assert.NotEmpty(Download(voice.Url));
            _device.Tap("message_content");
            // The player shows the duration of the roughly 1.2 s recording as 00:01.
            Assert.Matches(@"audio player: playing \w+\.m4a \(00:01\)", _device.Screen());
        }

        [Fact]
        public void Camera_ACapturedPhotoIsConfirmedAndSent()
        {
            var bob = InChatWithFriend("13800000121", "13800000122");
            _device.Tap("ReplyAttachment");
            _device.Menu("AttachmentCamera");
            _device.Tap("Shoot");
            Assert.NotNull(_device.Find("ImagePreview"));
            _device.Tap("ConfirmButton");

            var image = JsonConvert.DeserializeObject<MessageImage>(Received(bob, CompositedMessageType.MessageImage).Content);
            var received = Path.Combine(_device.DataDir, "received.jpg");
            File.WriteAllBytes(received, Download(image.MediaUrl));
            // The photo taken by the in-app camera is expected to arrive 640 pixels wide.
            Assert.Equal(640, Android.Graphics.BitmapFactory.DecodeFile(received).Width);
        }
    }
}
