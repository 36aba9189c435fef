using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DiscScanner
{
	/// <summary>
	/// Reads and writes an INI file of [section] headers and key=value lines. Section and key names
	/// match without regard to case. Every call reads the file again, so several IniFile objects
	/// may work on one file at the same time. The file is made on the first write.
	/// </summary>
	public class IniFile
	{
		private string path;

		public IniFile(string path)
		{
			this.path = path;
		}

		public string GetValue(string section, string key, string def)
		{
			List<string> lines = ReadLines();
			int start, end;
			if (!FindSection(lines, section, out start, out end))
				return def;
			int index = FindEntry(lines, start, end, key);
			if (index < 0)
				return def;
			string line = lines[index];
			return line.Substring(line.IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// Reads 1/0 and true/false; anything else gives the default.
		/// </summary>
		public bool GetValue(string section, string key, bool def)
		{
			string value = GetValue(section, key, "").ToLowerInvariant();
			if (value == "1" || value == "true")
				return true;
			if (value == "0" || value == "false")
				return false;
			return def;
		}

		public int GetValue(string section, string key, int def)
		{
			int value;
			if (int.TryParse(GetValue(section, key, ""), out value))
				return value;
			return def;
		}

		/// <summary>
		/// Replaces the entry, or adds it at the end of its section; a missing section is added at
		/// the end of the file.
		/// </summary>
		public void SetValue(string section, string key, string value)
		{
			List<string> lines = ReadLines();
			string entry = key + "=" + (value ?? "");
			int start, end;
			if (!FindSection(lines, section, out start, out end))
			{
				lines.Add("[" + section + "]");
				lines.Add(entry);
			}
			else
			{
				int index = FindEntry(lines, start, end, key);
				if (index >= 0)
					lines[index] = entry;
				else
				{
					// New keys go after the last non-empty line of the section.
					while (end > start + 1 && lines[end - 1].Trim() == "")
						end--;
					lines.Insert(end, entry);
				}
			}
			WriteLines(lines);
		}

		public void SetValue(string section, string key, bool value)
		{
			SetValue(section, key, value ? "1" : "0");
		}

		public void SetValue(string section, string key, int value)
		{
			SetValue(section, key, value.ToString());
		}

		public void RemoveSection(string section)
		{
			List<string> lines = ReadLines();
			int start, end;
			if (!FindSection(lines, section, out start, out end))
				return;
			lines.RemoveRange(start, end - start);
			WriteLines(lines);
		}

		public void RemoveEntry(string section, string key)
		{
			List<string> lines = ReadLines();
			int start, end;
			if (!FindSection(lines, section, out start, out end))
				return;
			int index = FindEntry(lines, start, end, key);
			if (index < 0)
				return;
			lines.RemoveAt(index);
			WriteLines(lines);
		}

		private List<string> ReadLines()
		{
			if (!File.Exists(path))
				return new List<string>();
			return new List<string>(File.ReadAllLines(path, Encoding.UTF8));
		}

		private void WriteLines(List<string> lines)
		{
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
		}

		/// <summary>
		/// start is the header line, end the line after the section's last line.
		/// </summary>
		private static bool FindSection(List<string> lines, string section, out int start, out int end)
		{
			start = -1;
			end = lines.Count;
			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (!line.StartsWith("[") || !line.EndsWith("]"))
					continue;
				if (start >= 0)
				{
					end = i;
					break;
				}
				if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
					start = i;
			}
			return start >= 0;
		}

		private static int FindEntry(List<string> lines, int start, int end, string key)
		{
			for (int i = start + 1; i < end; i++)
			{
				string line = lines[i];
				int eq = line.IndexOf('=');
				if (eq > 0 && !line.TrimStart().StartsWith(";") && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}
	}
}
