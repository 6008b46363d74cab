/*
 * Converts values to and from bytes in two ways: structs whose layout Marshal can handle go
 * through an unmanaged buffer, and serializable objects or string-keyed dictionaries go through
 * BinaryFormatter over a MemoryStream. The struct pair copies exactly Marshal.SizeOf(T) bytes and
 * frees the buffer on every path, rethrowing failures as a plain Exception with a prefixed
 * message. The object and dictionary readers map null bytes to null. An empty dictionary
 * serializes to null, so it comes back as null rather than as an empty dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace UnityEngineEx.Net
{
    public class SerializationUnit
    {
        /// <summary>
        /// 结构体转byte数组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">需要转换的结构体</param>
        /// <returns>byte数组</returns>
        public static byte[] StructToBytes<T>(T obj)
        {
            // Unmanaged size of T, which fixes both the buffer and the returned array length.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // fDeleteOld is false because the freshly allocated buffer holds no earlier
                // structure to release.
                Marshal.StructureToPtr(obj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            catch (System.Exception ex)
            {
                // Only the message survives; the original exception type and stack are not kept.
                throw new Exception("Error in StructToBytes ! " + ex.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// byte数组转结构体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="bytes">byte数组</param>
        /// <returns>转换后的结构体</returns>
        public static T BytesToStruct<T>(byte[] bytes, int startIndex = 0)
        {
            if (bytes == null)
                return default(T);
            // Null or empty input yields default(T) instead of an exception.
            if(bytes.Length<=0)
                return default(T);
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Needs at least startIndex + size bytes; a shorter array makes Marshal.Copy
                // throw, and that surfaces as the wrapped Exception below.
                Marshal.Copy(bytes, startIndex, buffer, size);
                return (T)Marshal.PtrToStructure(buffer, typeof(T));
            }
            catch (System.Exception ex)
            {
                throw new Exception("Error in BytesToStruct ! " + ex.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Byte[] SerializeObject(Object obj)
        {
            if (obj == null)
                return null;
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            // Throws if the object's type is not marked serializable.
            bf.Serialize(ms, obj);
            ms.Position = 0;
            byte[] bytes = new byte[ms.Length];
            ms.Read(bytes, 0, bytes.Length);
            ms.Close();
            return bytes;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Object DeserializeObject(Byte[] bytes)
        {
            Object obj=null;
            if (bytes == null)
                return obj;

            MemoryStream ms = new MemoryStream(bytes);
            ms.Position = 0;

            BinaryFormatter bf = new BinaryFormatter();
            obj = bf.Deserialize(ms);
            ms.Close();
            return obj;
        }

        /// <summary>
        /// 序列队
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static byte[] SerializeDic(Dictionary<String, Object> dic)
        {
            // An empty dictionary returns null, while a null dictionary fails on Count.
            if(dic.Count==0)
                return null;

            MemoryStream memoryStream = new MemoryStream();
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, dic);
            memoryStream.Position = 0;

            byte[] bytes = new byte[memoryStream.Length];
            memoryStream.Read(bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// 反序列队
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Dictionary<String, Object> DeserializeDic(byte[] bytes)
        {
            Dictionary<String, Object> dic=null;
            if (bytes == null)
                return dic;
            MemoryStream memoryStream = new MemoryStream(bytes);
            memoryStream.Position = 0;

            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // The cast throws InvalidCastException if the bytes hold some other serialized type.
            dic = (Dictionary<string, object>)binaryFormatter.Deserialize(memoryStream);
            return dic;
        }
    }
}
