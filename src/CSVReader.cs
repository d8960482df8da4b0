using UnityEngine;
using System;
using System.Collections.Generic;

public class CSVReader 
{
	private List<List<string>> _data;
	private String _text;

	public CSVReader(string assetName) 
	{
		TextAsset dataAsset = Resources.Load<TextAsset> (assetName);
		
		// If the asset is missing, no rows are parsed and data stays null.
		if (dataAsset != null)
		{
			_text = dataAsset.text;

			init ();
		}
	}
	
	// getter to return the read Data
	public List<List<string>> data {
		get {
			return _data;
		}
	}
	
	// splits the loaded text into rows of tab separated values
	private void init()

	{
		// Each '\n' starts a new row, so a trailing newline adds a final row with one empty cell.
		string[] rows = _text.Split('\n');

		_data = new List<List<string>>();
		
		for(int i = 0; i < rows.Length; i++) 
		{
			string[] elements = rows[i].Split('\t');

			_data.Add(new List<string>());
			
			for(int j = 0; j < elements.Length; j++) 
			{
				_data[i].Add(elements[j]);
				
				int index;

				// Remove any new line character
				while ((index = _data[i][j].LastIndexOf("\n")) >= 0)
				{
					_data[i][j] = _data[i][j].Substring(0, index);
				}
				
				// Remove any carrage return character
				while ((index = _data[i][j].LastIndexOf("\r")) >= 0)
				{
					// This cuts the cell at its first carriage return, so "Yes\r" from a CRLF file
					// becomes "Yes".
					_data[i][j] = _data[i][j].Substring(0, index);
				}
			}
		}
		

		// pass through the parsed data and replace instances of '\n' that were 
		// in the tab seperated file with a '\n' character. If we don't check
		// for that we'll get the encoded string in stead of a new line character
		for(int i = 0; i < _data.Count; i++) 
		{
			for(int j = 0; j < _data[i].Count; j++) 
			{
				// Escapes are expanded after stripping so the new line breaks survive.
				_data[i][j] = _data[i][j].Replace("\\n", "\n");
				_data[i][j] = _data[i][j].Replace("\\t", "\t");
			}
		}
	}	
}
