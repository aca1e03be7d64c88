/*
 * Clones an object by XML-serializing it into a memory stream, rewinding to the start, and
 * deserializing a new instance. Only what XmlSerializer writes survives the copy.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	public static class XmlSerialization
	{
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "<Pending>")]
		public static T DeepCopy<T>(T obj)
		{
			using (var ms = new MemoryStream())
			{
				var serializer = new XmlSerializer(typeof(T));

				serializer.Serialize(ms, obj);
				ms.Position = 0;

				return (T)serializer.Deserialize(ms);
			}
		}
	}
}
