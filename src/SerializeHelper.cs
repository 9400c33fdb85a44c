/*
 * Converts objects to and from byte arrays with BinaryFormatter. DeSerialize installs
 * SaveDataBinder, which resolves each type named in the stream and throws SerializationException,
 * ending deserialization, for any type outside a fixed set. The set covers this assembly's own
 * types, primitives, enums, string, decimal and DateTime, plus arrays, System.Collections.Generic
 * types and Nullable built only from those.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class SerializeHelper
{
    /// <summary>
    /// 序列化任何实体类
    /// </summary>
    /// <param name="mdata">类型实例</param>
    public static byte[] Serialize(object mdata)
    {
        BinaryFormatter fmt = new BinaryFormatter();
        Stream stream = new MemoryStream();
        fmt.Serialize(stream, mdata);

        byte[] bytes = new byte[ stream.Length];
        // The formatter leaves the position at the end, so the stream is rewound before being
        // copied into bytes.
        stream.Seek(0, SeekOrigin.Begin);
        stream.Read(bytes, 0, bytes.Length);
        stream.Close();
        return bytes;
    }
    public static object DeSerialize(byte[] data)
    {
        BinaryFormatter fmt = new BinaryFormatter();
        fmt.Binder = new SaveDataBinder();
        Stream stream = new MemoryStream();
        stream.Write(data, 0, data.Length);
        // Rewinds after writing so Deserialize starts at the first byte.
        stream.Seek(0, SeekOrigin.Begin);
        object future = fmt.Deserialize(stream);
        stream.Close();
        return future;
    }

    /// <summary>
    /// 只允许存档中出现游戏自身的类型、基础类型和泛型集合
    /// </summary>
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that Type.GetType cannot resolve gives null and is rejected like a disallowed
            // type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Unexpected type in save data: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            // Arrays and generic arguments are checked recursively, so List<PersonData> passes
            // when PersonData is in this assembly, and Dictionary<string, int[]> passes too.
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                if (definition.Namespace != "System.Collections.Generic" && definition != typeof(Nullable<>))
                {
                    return false;
                }
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            // Enums pass whichever assembly declares them.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
            {
                return true;
            }
            // Any other type must come from the assembly that declares SaveDataBinder.
            return type.Assembly == typeof(SaveDataBinder).Assembly;
        }
    }

}
