using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ObdeVik
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Copies a serializable object through a binary round trip; null stays null.
        /// </summary>
        public static T DeepCopy<T>(T obj)
        {
            if (obj == null) return obj;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, obj);
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }
    }
}
