using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Utility
{
    /// <summary>
    /// Class Json.
    /// </summary>
    public static class Json
    {
        /// <summary>
        ///     Serializes the specified object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>System.String.</returns>
        public static string Serialize<T>(T obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The runtime type is used, so a derived object is written with its own members; a
                // null object throws here.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
                serializer.WriteObject(memoryStream, obj);
                // The serializer writes UTF-8, so the bytes are decoded as UTF-8.
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        ///     Deserializes the specified JSON.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json">The json.</param>
        /// <returns>T.</returns>
        public static T Deserialize<T>(string json)
        {
            T obj;
            // The string is encoded as UTF-16 bytes, and the serializer detects that encoding from
            // the byte pattern.
            using (MemoryStream memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                obj = (T) serializer.ReadObject(memoryStream);
                memoryStream.Close();
                return obj;
            }
        }
        /// <summary>
        ///     Deserializes the specified JSON.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="memoryStrm">The json.</param>
        /// <returns>T.</returns>
        public static T Deserialize<T>(MemoryStream memoryStrm)
        {
            T obj;
            // The caller's stream is disposed here and cannot be reused after this call.
            using (memoryStrm)
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                obj = (T) serializer.ReadObject(memoryStrm);
                memoryStrm.Close();
                return obj;
            }
        }
    }
}
