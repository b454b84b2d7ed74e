using System.Runtime.Serialization.Formatters.Binary;


using System.IO;
using System.Collections.Generic;
using System.Formats.Nrbf;
using System.Linq;


public static class binarySerialization
{
	
	
	/// <summary>
	/// With append set, each call adds another serialized graph after the existing bytes; otherwise
	/// the file is truncated first.
	/// </summary>
	public static void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
	{
		using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
		{
			var binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(stream, objectToWrite);
		}
	}
	
	public static T ReadFromBinaryFile<T>(string filePath)
	{
		using (Stream stream = File.Open(filePath, FileMode.Open))
		{
			// Files come from a server anyone uploads to, so their records are read as data and no
			// type they name is made: only a string array or a list of strings is taken.
			SerializationRecord record = NrbfDecoder.Decode(stream);
			// A List<string> keeps a backing array "_items" that can be longer than its count
			// "_size", so only the first _size entries are taken: capacity 4 holding 3 strings
			// gives 3.
			if (record is ClassRecord list && list.TypeNameMatches(typeof(List<string>)))
				return (T)(object)((SZArrayRecord<string>)list.GetArrayRecord("_items")).GetArray().Take(list.GetInt32("_size")).ToList();
			// Any other record shape fails this cast with InvalidCastException.
			return (T)(object)((SZArrayRecord<string>)record).GetArray();
		}
	}
	
}
