/*
 * Turns CSV text into a 2D string grid indexed [column, row]. SplitCsvGrid cuts the text into
 * lines, SplitCsvLine splits each line with a regular expression, and DebugOutputGrid logs a grid
 * back as pipe-separated rows.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Linq;
using System;

namespace Rooster{
	public class CSVReader {
	
		public static void DebugOutputGrid(string[,] grid)
		{
			string textOutput = "";
			// GetUpperBound is length minus one, so these loops stop just before the padding row
			// and column that SplitCsvGrid adds.
			for (int y = 0; y < grid.GetUpperBound(1); y++) {
				for (int x = 0; x < grid.GetUpperBound(0); x++) {
			
					textOutput += grid[x, y];
					textOutput += "|";
				}
				textOutput += "\n";
			}
			Debug.Log(textOutput);
		}
	
		public static string[,] SplitCsvGrid(string csvText)
		{
			// Splits only on '\n'; a trailing '\r' is kept out of fields by the pattern in
			// SplitCsvLine.
			string[] lines = csvText.Split("\n"[0]);
		
			// finds the max width of row
			int width = 0;
			for (int i = 0; i < lines.Length; i++)
			{
				string[] row = SplitCsvLine(lines[i]);
				width = Mathf.Max(width, row.Length);
			}
		
			// creates new 2D string grid to output to
			string[,] outputGrid = new string[width + 1, lines.Length + 1];
			for (int y = 0; y < lines.Length; y++)
			{
				string[] row = SplitCsvLine(lines[y]);
				for (int x = 0; x < row.Length; x++) 
				{
					outputGrid[x, y] = row[x];
				
					// replaces "" with "
					outputGrid[x, y] = outputGrid[x, y].Replace("\"\"", "\"");
				}
			}
		
			return outputGrid;
		}
	
		public static string[] SplitCsvLine(string line)
		{
			// Group x captures one of three forms: an empty field (a lookahead at a comma or line
			// break), a quoted field without its outer quotes, or an unquoted run. Under
			// ExplicitCapture, x is group 1.
			return (from Match m in Regex.Matches(line,
			                                      @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
			                                      RegexOptions.ExplicitCapture)
			        select m.Groups[1].Value).ToArray();
		}
	}
}
