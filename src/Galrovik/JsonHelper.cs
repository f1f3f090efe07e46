/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, using memory streams for
 * strings and file streams for the file variants; overloads without an encoding use
 * DefaultEncoding, which starts as UTF-8.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace Galrovik
{
    public static class JsonHelper
    {
        static JsonHelper()
        {
            DefaultEncoding = Encoding.UTF8;
        }

        public static Encoding DefaultEncoding { get; set; }

        public static string Serialize(object obj, Encoding encoding) 
        {
            // The serializer is built for obj's runtime type, so obj must not be null.
            DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream memoryStream = new MemoryStream())     
            {
                dataContractJsonSerializer.WriteObject(memoryStream, obj);
                // The serializer's bytes are turned into text with the given encoding.
                return encoding.GetString(memoryStream.ToArray());
            }
        }

        public static string Serialize(object obj)
        {
            return JsonHelper.Serialize(obj, JsonHelper.DefaultEncoding);
        }

        public static T Deserialize<T>(string json, Encoding encoding)
        {
            // The instance only supplies its runtime type to the serializer and is then replaced
            // by ReadObject's result, so T needs a public parameterless constructor.
            T t = Activator.CreateInstance<T>();       
            using (MemoryStream memoryStream = new MemoryStream(encoding.GetBytes(json)))        
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(t.GetType());
                t = (T)serializer.ReadObject(memoryStream);
                return t;
            }
        }

        public static T Deserialize<T>(string json)
        {
            return JsonHelper.Deserialize<T>(json, JsonHelper.DefaultEncoding);
        }

        public static T DeserializeFromFile<T>(string fileName) {
            T t = Activator.CreateInstance<T>();       
            // FileMode.Open throws FileNotFoundException when the file is missing.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open))        
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(t.GetType());
                t = (T)serializer.ReadObject(fileStream);
                return t;
            }
        }

        public static void SerializeToFile(object obj, string fileName) {
            // Overwrites any existing file; the text is written with File.WriteAllText's UTF-8
            // default, whatever DefaultEncoding is.
            System.IO.File.WriteAllText(fileName, JsonHelper.Serialize(obj));
        }
    }
}
