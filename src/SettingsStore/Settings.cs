using System.IO;
using System.Xml;

namespace SettingsStore
{
	/// <summary>
	/// A small XML settings file: the root element holds one element per section, and each
	/// section one element per key with the value as its text. A missing file, section or key
	/// reads as the default; nothing is written until Save.
	/// </summary>
	public class Settings
	{
		private string path;
		private XmlDocument doc = new XmlDocument();

		public Settings(string path, string rootName)
		{
			this.path = path;
			if (File.Exists(path))
				doc.Load(path);
			if (doc.DocumentElement == null)
				doc.AppendChild(doc.CreateElement(rootName));
		}

		public string ReadString(string section, string key, string defaultValue)
		{
			XmlElement element = doc.DocumentElement[section] == null ? null : doc.DocumentElement[section][key];
			return element == null ? defaultValue : element.InnerText;
		}

		public bool ReadBool(string section, string key, bool defaultValue)
		{
			bool value;
			return bool.TryParse(ReadString(section, key, ""), out value) ? value : defaultValue;
		}

		public void WriteString(string section, string key, string value)
		{
			XmlElement sectionElement = doc.DocumentElement[section];
			if (sectionElement == null)
				sectionElement = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(section));
			XmlElement element = sectionElement[key];
			if (element == null)
				element = (XmlElement)sectionElement.AppendChild(doc.CreateElement(key));
			element.InnerText = value;
		}

		public void WriteBool(string section, string key, bool value)
		{
			WriteString(section, key, value.ToString());
		}

		public void Save()
		{
			doc.Save(path);
		}
	}
}
