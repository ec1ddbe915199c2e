/*
 * Checks that constructing MsgPackSerializer throws nothing, and that a UTC DateTime packed and
 * unpacked by NativeDateTimeMessagePackSerializer keeps its ticks.
 */
using System;
using MsgPack.Serialization;
using MsgPackLogic;
using Xunit;

namespace Tests
{
    public class JobTests
    {
        [Fact]
        public void CreatesSerializersForChildAndParent()
        {
            Assert.Null(Record.Exception(() => new MsgPackSerializer()));
        }

        [Fact]
        public void DateTimeComesBackFromItsBinaryForm()
        {
            var serializer = new NativeDateTimeMessagePackSerializer(new SerializationContext());
            var date = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            var result = serializer.UnpackSingleObject(serializer.PackSingleObject(date));
            Assert.Equal(date.Ticks, result.Ticks);
            // Only the ticks survive: the Utc kind is expected back as Unspecified.
            Assert.Equal(DateTimeKind.Unspecified, result.Kind);
        }
    }
}
