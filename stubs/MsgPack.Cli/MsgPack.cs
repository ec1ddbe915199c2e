// Stand-in for the MsgPack.Cli package, handing the encoding on to MessagePack.
using System;
using System.Collections.Generic;
using System.IO;
using MessagePack.Resolvers;

namespace MsgPack
{
    public class Packer : MemoryStream
    {
        public void Pack(long value)
        {
            MessagePack.MessagePackSerializer.Serialize(this, value);
        }
    }

    public class Unpacker
    {
        public MessagePackObject LastReadData { get; set; }
    }

    public class MessagePackObject
    {
        public byte[] Bytes { get; set; }

        public long AsInt64()
        {
            return MessagePack.MessagePackSerializer.Deserialize<long>(Bytes);
        }
    }
}

namespace MsgPack.Serialization
{
    /// <summary>
    /// Only ByUnderlyingValue exists here, so it is also the default; MsgPack.Cli also has ByName,
    /// which is its default.
    /// </summary>
    public enum EnumSerializationMethod
    {
        ByUnderlyingValue
    }

    public class EnumSerializationOptions
    {
        public EnumSerializationMethod SerializationMethod { get; set; }
    }

    public class SerializerRepository
    {
        internal Dictionary<Type, MessagePackSerializer> Registered { get; } = new Dictionary<Type, MessagePackSerializer>();

        public void RegisterOverride<T>(MessagePackSerializer<T> serializer)
        {
            Registered[typeof(T)] = serializer;
        }
    }

    public class SerializationContext
    {
        public EnumSerializationOptions EnumSerializationOptions { get; } = new EnumSerializationOptions();

        public SerializerRepository Serializers { get; } = new SerializerRepository();
    }

    public class MessagePackSerializer
    {
        public static MessagePackSerializer Get(Type type, SerializationContext context)
        {
            if (context.Serializers.Registered.TryGetValue(type, out var serializer))
            {
                return serializer;
            }
            return (MessagePackSerializer)Activator.CreateInstance(typeof(MessagePackSerializer<>).MakeGenericType(type), context);
        }
    }

    public class MessagePackSerializer<T> : MessagePackSerializer
    {
        public MessagePackSerializer(SerializationContext ownerContext)
        {
        }

        public byte[] PackSingleObject(T objectTree)
        {
            var packer = new Packer();
            PackToCore(packer, objectTree);
            return packer.ToArray();
        }

        public T UnpackSingleObject(byte[] buffer)
        {
            return UnpackFromCore(new Unpacker { LastReadData = new MessagePackObject { Bytes = buffer } });
        }

        /// <summary>
        /// In MsgPack.Cli these two members are abstract; this stub gives them bodies that use
        /// MessagePack's contractless resolver instead.
        /// </summary>
        protected virtual void PackToCore(Packer packer, T objectTree)
        {
            MessagePack.MessagePackSerializer.Serialize(packer, objectTree, ContractlessStandardResolver.Options);
        }

        protected virtual T UnpackFromCore(Unpacker unpacker)
        {
            return MessagePack.MessagePackSerializer.Deserialize<T>(unpacker.LastReadData.Bytes, ContractlessStandardResolver.Options);
        }
    }
}
