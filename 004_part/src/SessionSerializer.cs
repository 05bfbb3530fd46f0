/*
 * Writes a StoreSnapshot to a stream as UTF-16 text lines and reads it back. The layout is: a
 * header line; the count of Names, then each name; then the count of Records, and for each record
 * its dictionary key, the record's Guid, its Revision, its property count and then alternating key
 * and value lines. Load returns null when the first line is not the header, and reads everything
 * else back in the order Save wrote it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal sealed class SessionSerializer 
{
	
	public SessionSerializer() 
	{
	}

	public void Save(System.IO.Stream stream, StoreSnapshot graph)
	{
		// The writer is flushed but not disposed, so the caller's stream stays open.
		StreamWriter writer = new StreamWriter(stream, CreateEncoding());
		writer.WriteLine(ResourceStrings.vi(83581689));
		writer.WriteLine(graph.Names().Count.ToString());
		foreach (string trigger in graph.Names()) {
			writer.WriteLine(trigger);
		}
		writer.WriteLine(graph.Records().Count.ToString());
		foreach (KeyValuePair<Guid, ProfileRecord> action in graph.Records()) {
			writer.WriteLine(action.Key.ToString());
			writer.WriteLine(action.Value.Id());
			writer.WriteLine(action.Value.Revision());
			writer.WriteLine(action.Value.Properties().Count);
			// Each key and value must fit on one line, because Load reads each one back with a
			// single ReadLine.
			foreach (KeyValuePair<string, string> state in action.Value.Properties()) {
				writer.WriteLine(state.Key.ToString());
				writer.WriteLine(state.Value.ToString());
			}
		}
		writer.Flush();
	}

	public StoreSnapshot Load(System.IO.Stream stream)
	{
		StreamReader reader = new StreamReader(stream, CreateEncoding());
		string line = reader.ReadLine();
		// An empty stream gives a null first line, so Load returns null in that case too.
		if (((line != ResourceStrings.vi(83581689)))) 
		{
			return null;
		}
		StoreSnapshot graph = new StoreSnapshot();
		string triggersCount = reader.ReadLine();
		// Example: a line "2" means two name lines follow. A missing line gives null, which
		// Convert.ToInt32 turns into 0; text that is not a number throws FormatException.
		int triggers = System.Convert.ToInt32(triggersCount);
		graph.Names(new List<string>());
		int i;
		string trigger;
		for (i = 0; (i < triggers); i++) {
			trigger = reader.ReadLine();
			graph.Names().Add(trigger);
		}
		graph.Records(new Dictionary<Guid, ProfileRecord>());
		string actionsCount = reader.ReadLine();
		int actions = System.Convert.ToInt32(actionsCount);
		for (int j = 0; (j < actions); j++) {
			string action = reader.ReadLine();
			// new Guid throws a FormatException on a malformed line.
			Guid actionId = new Guid(action);
			ProfileRecord record = new ProfileRecord();
			string procId = reader.ReadLine();
			record.Id(new Guid(procId));
			string procPid = reader.ReadLine();
			record.Revision(System.Convert.ToInt32(procPid));
			string stateCount = reader.ReadLine();
			int states = System.Convert.ToInt32(stateCount);
			for (int k = 0; (k < states); k++) {
				string key = reader.ReadLine();
				string state = reader.ReadLine();
				string state1 = state;
				record.Properties()[key] = state1;
			}
			// If a key repeats, the record read last wins.
			graph.Records()[actionId] = record;
		}
		return graph;
	}
	
	private static Encoding CreateEncoding() 
	{
		// The parameterless UnicodeEncoding writes little-endian UTF-16 with a byte-order mark;
		// Save and Load must use the same encoding.
		return new UnicodeEncoding();
	}
}
