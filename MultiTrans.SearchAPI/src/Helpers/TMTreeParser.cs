/*
 * Flattens an XML tree of folders and memory references into a lazily produced sequence of
 * TextBase and Memory objects, each carrying its folder path. ParseXml loads the document eagerly,
 * then ParseElement recurses, passing each folder's path down to its children.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MultiTrans.SearchAPI.SearchResources;

namespace MultiTrans.SearchAPI.Helpers
{
	internal class TMTreeParser
	{
		public static IEnumerable<TM> ParseXml(string xml)
		{
			var doc = new XmlDocument();
			// With no resolver set, external DTDs or entities are not fetched while loading.
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			return ParseElement(doc.DocumentElement, string.Empty);
		}

		private static IEnumerable<TM> ParseElement(XmlElement element, string rootPath)
		{
			var name = DecodeString(element.GetAttribute("name"));
			var id = ParseId(element.GetAttribute("id"), 0);
			if (string.Compare(element.LocalName, "TextBaseReference", true) == 0)
			{
				// Only online references with a parsed non-zero id are kept, because a missing or
				// non-numeric id becomes 0 and is skipped.
				if ("true".Equals(element.GetAttribute("isOnline"), StringComparison.OrdinalIgnoreCase) && id != 0)
				{
					var memoryType = element.GetAttribute("MemoryType");
					if (memoryType == "TextBase")
						yield return new TextBase {Id = id, Name = name, Path = rootPath};
					else if (memoryType == "TranslationMemory")
						yield return new Memory() {Id = id, Name = name, Path = rootPath};
				}
			}
			else if (string.Compare(element.LocalName, "TextBaseFolder", true) == 0)
			{
				// For example, a root folder "A" yields "A", and its child folder "B" yields
				// "A/B".
				var folderPath = !String.IsNullOrEmpty(rootPath)?$"{rootPath}/{name}":name;
				foreach (XmlElement childElement in element.ChildNodes)
				{
					foreach (var tm in ParseElement(childElement, folderPath))
					{
						yield return tm;
					}	
				}
			}
		}

		private static string DecodeString(string value)
		{
			return System.Web.HttpUtility.HtmlDecode(value);
		}

		private static int ParseId(string idStr, int defaultValue)
		{
			var result = 0;
			if (idStr == null || !Int32.TryParse(idStr, out result))
				return defaultValue;
			return result;
		}
	}
}
