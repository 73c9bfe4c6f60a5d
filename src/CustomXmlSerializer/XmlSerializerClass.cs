using System;
using System.IO;
using System.Xml.Serialization;

namespace CustomXmlSerializer
{
	/// <summary>
	/// Writes and reads whole objects as XML files with XmlSerializer.
	/// </summary>
	public static class XmlSerializerClass
	{
		/// <summary>
		/// Returns false, with the reason on the console, when the file could not be written.
		/// </summary>
		public static bool SerializeObject(object obj, Type type, string path)
		{
			try
			{
				using (StreamWriter writer = new StreamWriter(path))
				{
					new XmlSerializer(type).Serialize(writer, obj);
				}
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}

		public static object DeserializeObjectFromFile(string path, Type type)
		{
			using (StreamReader reader = new StreamReader(path))
			{
				return new XmlSerializer(type).Deserialize(reader);
			}
		}
	}
}
