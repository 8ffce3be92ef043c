using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace OBDEZA
{
	/// <summary>
	/// A CSV table: rows of cells, a cell in double quotes may hold commas, line breaks and "" for a
	/// quote. Every line counts as a row, so a text ending with a line break ends with an empty row.
	/// The binary form is the same table as a row count, then per row a cell count and the cells.
	/// </summary>
	public class MCSVFile
	{
		private readonly List<string[]> _rows = new List<string[]>();

		public static MCSVFile LoadStream(string text)
		{
			MCSVFile file = new MCSVFile();
			List<string> row = new List<string>();
			StringBuilder cell = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"')
				{
					cell.Append('"');
					i++;
				}
				else if (c == '"')
				{
					quoted = !quoted;
				}
				else if (quoted || (c != ',' && c != '\n'))
				{
					cell.Append(c);
				}
				else
				{
					row.Add(cell.ToString().TrimEnd('\r'));
					cell.Clear();
					if (c == '\n')
					{
						file._rows.Add(row.ToArray());
						row.Clear();
					}
				}
			}
			row.Add(cell.ToString());
			file._rows.Add(row.ToArray());
			return file;
		}

		public static MCSVFile LoadBinary(string resourcesPath)
		{
			TextAsset asset = Resources.Load(resourcesPath, typeof(TextAsset)) as TextAsset;
			return asset == null ? null : _ReadBinary(asset.bytes);
		}

		public static MCSVFile LoadBinaryFromBundle(AssetBundle bundle)
		{
			TextAsset asset = bundle.mainAsset as TextAsset;
			return asset == null ? null : _ReadBinary(asset.bytes);
		}

		private static MCSVFile _ReadBinary(byte[] bytes)
		{
			MCSVFile file = new MCSVFile();
			using (BinaryReader reader = new BinaryReader(new MemoryStream(bytes)))
			{
				int rows = reader.ReadInt32();
				for (int r = 0; r < rows; r++)
				{
					string[] row = new string[reader.ReadInt32()];
					for (int c = 0; c < row.Length; c++)
					{
						row[c] = reader.ReadString();
					}
					file._rows.Add(row);
				}
			}
			return file;
		}

		public int NumRow()
		{
			return _rows.Count;
		}

		public string GetString(int row, int column, string defaultValue)
		{
			if (row < 0 || row >= _rows.Count || column < 0 || column >= _rows[row].Length)
			{
				return defaultValue;
			}
			return _rows[row][column];
		}
	}
}
