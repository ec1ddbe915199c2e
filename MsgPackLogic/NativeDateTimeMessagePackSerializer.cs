/*
 * Packs a DateTime as a single 64-bit integer from ToBinary and restores it with FromBinary.
 */
using System;
using MsgPack;
using MsgPack.Serialization;

namespace MsgPackLogic
{
    public sealed class NativeDateTimeMessagePackSerializer : MessagePackSerializer<DateTime>
    {
        public NativeDateTimeMessagePackSerializer(SerializationContext ownerContext)
            : base(ownerContext)
        {
        }

        protected override void PackToCore(Packer packer, DateTime objectTree)
        {
            // The kind is forced to Unspecified so Local and Utc values keep their clock ticks
            // unchanged and unpack as Unspecified.
            var unspecifiedDate = DateTime.SpecifyKind(objectTree, DateTimeKind.Unspecified);
            packer.Pack(unspecifiedDate.ToBinary());
        }

        protected override DateTime UnpackFromCore(Unpacker unpacker)
        {
            // Reads the value the unpacker has already positioned on.
            return DateTime.FromBinary(unpacker.LastReadData.AsInt64());
        }
    }
}
