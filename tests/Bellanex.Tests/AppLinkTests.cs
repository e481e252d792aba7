/*
 * Checks AppLinkParser on link strings and AppLinkSerializer on JSON payloads. A valid link must
 * split into its prefix and id. A foreign host, an unknown prefix or plain text must give null or
 * an invalid result. Deserialize picks the concrete type from the Type field and returns null for
 * an unknown Type or malformed JSON.
 */
using Bellanex.AppLink;
using Xunit;

namespace Bellanex.Tests
{
    public class AppLinkTests
    {
        [Theory]
        [InlineData("https://bellanex.com/u/Ab3-x", "u", "Ab3-x")]
        [InlineData("https://bellanex.com/g/77_q", "g", "77_q")]
        public void LinkOfEachKindIsParsed(string link, string prefix, string linkId)
        {
            var info = AppLinkParser.Parse(link);
            Assert.True(info.IsValid());
            // The prefix and the id are compared together as one tuple.
            Assert.Equal((prefix, linkId), (info.Prefix, info.LinkID));
        }

        [Theory]
        [InlineData("https://example.com/u/abc")]
        [InlineData("https://bellanex.com/x/abc")]
        [InlineData("not a link")]
        public void BadLinkIsRejected(string link)
        {
            var info = AppLinkParser.Parse(link);
            // Both a null result and an invalid one count as rejection.
            Assert.False(info != null && info.IsValid());
        }

        [Fact]
        public void LinkDataOfEachKindIsRead()
        {
            var serializer = new AppLinkSerializer();
            // Each payload's Type value selects the class, and the class's own field must be
            // filled from the JSON.
            Assert.Equal("ann", Assert.IsType<AppLink_UserInfo_V1>(serializer.Deserialize("{\"Type\":\"UserInfo_V1\",\"UserName\":\"ann\"}")).UserName);
            Assert.Equal(2, Assert.IsType<AppLink_UserInfo_V2>(serializer.Deserialize("{\"Type\":\"UserInfo_V2\",\"User_ID\":2}")).User_ID);
            Assert.Equal(30, Assert.IsType<AppLink_ChatGroupInfo_V1>(serializer.Deserialize("{\"Type\":\"ChatGroupInfo_V1\",\"Chat_Group_ID\":30}")).Chat_Group_ID);
            Assert.Equal(5, Assert.IsType<AppLink_ChatGroupInfo_V2>(serializer.Deserialize("{\"Type\":\"ChatGroupInfo_V2\",\"School_ID\":5}")).School_ID);
            // An unknown version of a known kind gives null, not an exception.
            Assert.Null(serializer.Deserialize("{\"Type\":\"UserInfo_V9\"}"));
            Assert.Null(serializer.Deserialize("{broken"));
        }
    }
}
