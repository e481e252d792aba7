/*
 * An exception whose Message is meant to be shown to the user. The code constructor stores a
 * server error code in HResult so callers can test it; Connect uses it for the login ErrCode.
 */
using System;

namespace Bellanex.ChatClient
{
    /// <summary>
    /// 聊天客户端的错误; Message 可直接显示给用户. 带错误码时 HResult 为服务器的错误码
    /// </summary>
    public class ChatClientException : Exception
    {
        public ChatClientException(string message)
            : base(message)
        { }

        public ChatClientException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public ChatClientException(long code, string message)
            : base(message)
        {
            // The long code is cast to int without a range check, so only values that fit in an
            // int come back intact, for example 6 stays 6.
            HResult = (int)code;
        }
    }
}
