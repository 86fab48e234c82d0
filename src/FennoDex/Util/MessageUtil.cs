using System;
using com.fennodex.framework.message.common;
using FennoDex.Network.Http.Request;
using Thrift.Protocol;
using Thrift.Transport;

namespace FennoDex.Util
{
    /// <summary>
    /// Makes request messages and decodes the MessageWrappers of replies into the message class
    /// that their type name gives.
    /// </summary>
    public static class MessageUtil
    {
        /// <summary>
        /// A new, empty message of the given Thrift type.
        /// </summary>
        public static TBase createRequestData(Type msgType)
        {
            return Activator.CreateInstance(msgType) as TBase;
        }

        /// <summary>
        /// The reply to a request, decoded; null when the request has no MessageWrapper reply.
        /// Also callable as req.getResponseData().
        /// </summary>
        public static TBase getResponseData(this IRequest req)
        {
            MessageWrapper wrapper = req.ResponseData as MessageWrapper;
            if (wrapper == null)
            {
                return null;
            }
            return getMessageData(wrapper);
        }

        public static TBase getMessageData(MessageWrapper wrapper)
        {
            return getMessageData(wrapper.MsgTypeName, wrapper.MsgBody);
        }

        /// <summary>
        /// Decodes a Thrift-binary body into a new instance of the type named by its full name.
        /// </summary>
        public static TBase getMessageData(string msgTypeName, byte[] msgBody)
        {
            Type type = Type.GetType(msgTypeName);
            if (type == null)
            {
                throw new ArgumentException("Unknown message type: " + msgTypeName);
            }
            TBase msg = Activator.CreateInstance(type) as TBase;
            msg.Read(new TBinaryProtocol(new TMemoryBuffer(msgBody)));
            return msg;
        }
    }
}
