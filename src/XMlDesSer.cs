/*
 * Converts objects to and from XML text with XmlSerializer, using UTF-8 in both directions.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
public class XMlDesSer
{
    //object obj转成xml字符
    public static string XmlSerialize<T>(T obj)
    {

        string xmlString = string.Empty;

        XmlSerializer xs = new XmlSerializer(typeof(T));
        using (MemoryStream stream = new MemoryStream())
        {
            xs.Serialize(stream, obj);

            xmlString = Encoding.UTF8.GetString(stream.ToArray());
        }

        return xmlString;
    }

    /// <summary>
    /// 返回object 对象  xmlString待读的xml字符串
    /// </summary>
    public static T XmlDeserialize<T>(string xmlString)
    {
        // Any deserialization error is swallowed and default(T) is returned, which is null for
        // classes, so callers see null instead of an exception.
        T obj = default(T);
        XmlSerializer serializer = new XmlSerializer(typeof(T));

        using (Stream st = new MemoryStream(Encoding.UTF8.GetBytes(xmlString)))
        {
            using (XmlReader reader = XmlReader.Create(st))
            {
                try
                {
                    obj = (T)serializer.Deserialize(reader);
                }
                catch (Exception)
                {
                }

                reader.Close();
            }

            st.Close();
        }

        return obj;
    }
}
