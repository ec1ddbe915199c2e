/*
 * Builds one shared MessagePack serialization context, once per process in the static constructor.
 * The context packs enums by their underlying value and packs DateTime through the custom
 * serializer. It then loads two assemblies from the current directory and creates a serializer for
 * each of their types, caching each one by type. If any type fails, the error goes to debug output
 * and type initialization is aborted.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using MsgPack.Serialization;

namespace MsgPackLogic
{
    public class MsgPackSerializer
    {
        private static Dictionary<System.Type, MessagePackSerializer> Serializers { get; } =
            new Dictionary<System.Type, MessagePackSerializer>();

        private static SerializationContext Context { get; } = new SerializationContext();

        static MsgPackSerializer()
        {
            Context.EnumSerializationOptions.SerializationMethod = EnumSerializationMethod.ByUnderlyingValue;
            // The override is registered before the loop so the serializers built below use it for
            // DateTime members.
            Context.Serializers.RegisterOverride(new NativeDateTimeMessagePackSerializer(Context));
            var child = Assembly.LoadFile(Path.Combine(Directory.GetCurrentDirectory(), "Child.dll"));
            var parent = Assembly.LoadFile(Path.Combine(Directory.GetCurrentDirectory(), "Parent.dll"));
            var list = new List<System.Type>();
            list.AddRange(child.GetTypes()); // parent also included make sure childs are first in list
            list.AddRange(parent.GetTypes());

            foreach (var type in list)
            {
                try
                {
                    var serializer = MessagePackSerializer.Get(type, Context);
                    Serializers[type] = serializer;
                }
                catch (System.Exception e)
                {
                    Debug.WriteLine(e);
                    // Rethrowing from a static constructor leaves the class unusable, and later
                    // access throws TypeInitializationException.
                    throw;
                }
            }
        }
    }
}
