using Bellanex.AccessPoint.WebAPI;

namespace Bellanex.ChatClient
{
    /// <summary>
    /// 把 Web API 的异常转为界面显示的 ChatClientException
    /// </summary>
    public static class Pitcher
    {
        public static void ThrowChatClientException(APICommonException exc)
        {
            throw new ChatClientException(exc.ErrorInfo.Message, exc);
        }
    }
}
