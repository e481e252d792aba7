/*
 * Length-prefixed framing for the chat connection. Write and Read are exact counterparts: a 4-byte
 * big-endian length that counts the kind byte plus the MessagePack payload, then the kind byte,
 * then the payload. Body<T> decodes the payload returned by Read. Read blocks until a whole frame
 * has arrived.
 */
using System;
using System.IO;
using MessagePack;

namespace Bellanex.Chat.Common.Protocol
{
    /// <summary>
    /// 聊天连接的帧读写, 客户端与服务器共用
    /// </summary>
    public static class Frame
    {
        public const int MaxLength = 64 * 1024 * 1024;

        public static void Write(Stream stream, FrameKind kind, object body)
        {
            var payload = MessagePackSerializer.Serialize(body.GetType(), body);
            var frame = new byte[5 + payload.Length];
            // The length includes the kind byte. For a 300-byte payload it is 301, written as the
            // bytes 00 00 01 2D.
            int length = payload.Length + 1;
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            frame[4] = (byte)kind;
            Buffer.BlockCopy(payload, 0, frame, 5, payload.Length);
            // Header and body go out in one Write inside a lock on the stream, so frames from
            // concurrent writers never interleave. Reads take no lock.
            lock (stream)
            {
                stream.Write(frame, 0, frame.Length);
                stream.Flush();
            }
        }

        /// <summary>
        /// 读取一帧; 连接关闭时返回 null
        /// </summary>
        public static byte[] Read(Stream stream, out FrameKind kind)
        {
            kind = 0;
            var header = new byte[4];
            if (!ReadFully(stream, header))
                return null;
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            // A length of zero would leave no kind byte. The upper limit of 67,108,864 bytes
            // includes the kind byte.
            if (length < 1 || length > MaxLength)
                throw new InvalidDataException($"bad frame length {length}");
            var data = new byte[length];
            // The stream ending partway through a frame also returns null, with kind still 0.
            if (!ReadFully(stream, data))
                return null;
            kind = (FrameKind)data[0];
            var payload = new byte[length - 1];
            Buffer.BlockCopy(data, 1, payload, 0, payload.Length);
            return payload;
        }

        public static T Body<T>(byte[] payload) => MessagePackSerializer.Deserialize<T>(payload);

        static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                // A Read that returns zero bytes means the stream has ended.
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }
    }
}
