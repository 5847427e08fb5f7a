using System.Xml.Linq;

namespace ApplicationToolsWithSupport.Xml {
	// Reads a file of <items><item key="..." value="..." size="..." /></items>.
	public class XMLSerializer {
		string path;
		string fileName;

		public XMLSerializer(string path, string fileName) {
			this.path = path;
			this.fileName = fileName;
		}

		// Null when the file is missing or unreadable.
		public LanguageDataPool LoadXML() {
			try {
				LanguageDataPool pool = new LanguageDataPool();
				foreach (XElement e in XDocument.Load(path + fileName).Root.Elements("item"))
					pool.items[(string) e.Attribute("key")] = new LanguageDataPool.Item { value = (string) e.Attribute("value"), size = (float?) e.Attribute("size") ?? 1f };
				return pool;
			} catch {
				return null;
			}
		}
	}
}
