/*
 * Builds, for each text key, the longest translation among the assigned language files, and writes
 * the result as a TextData list to the Unity console and to TextData_LONGEST.txt in the project's
 * data folder. Start calls GenerateLongest, which loads each language through ReadLocKit into its
 * own map. It then walks the English keys and picks the longest value for each. Because of
 * ExecuteInEditMode, Start also runs in the editor, so the file is regenerated there.
 */
using UnityEngine;
using System.IO; 
using System.Collections.Generic;
using System.Xml;

[ExecuteInEditMode]
public class GenerateLongestTexts_Lockit : MonoBehaviour {

	/// <summary>
	/// Source assets, one per language. An unassigned asset makes ReadLocKit log an error, and that
	/// language is left out of the comparison.
	/// </summary>
	public TextAsset FileLocKit_BRE;
	public TextAsset FileLocKit_ENG;
	public TextAsset FileLocKit_FRE;
	public TextAsset FileLocKit_GER;
	public TextAsset FileLocKit_ITA;
	public TextAsset FileLocKit_RUS;
	public TextAsset FileLocKit_SPA;
	public TextAsset FileLocKit_JPN;
	
	/// <summary>
	/// Parsed maps from element name to text. Each is null when its asset is unassigned or its text
	/// fails to parse.
	/// </summary>
	private Dictionary<string, string> TextsMap_BRE;
	private Dictionary<string, string> TextsMap_ENG;
	private Dictionary<string, string> TextsMap_FRE;
	private Dictionary<string, string> TextsMap_GER;
	private Dictionary<string, string> TextsMap_ITA;
	private Dictionary<string, string> TextsMap_RUS;
	private Dictionary<string, string> TextsMap_SPA;
	private Dictionary<string, string> TextsMap_JPN;
	/// <summary>
	/// Result map holding, for each English key, the longest text found across the loaded
	/// languages.
	/// </summary>
	private Dictionary<string, string> TextsMap_LARGEST;
	

	
	// Use this for initialization
	void Start () {
	
		GenerateLongest();
	}
	
	private void GenerateLongest()
	{
		
		// The IDs come from XORLocalization's static fields, so they match the comparisons inside
		// ReadLocKit.
		TextsMap_BRE = ReadLocKit(XORLocalization.LocKit_BRE);
		TextsMap_ENG = ReadLocKit(XORLocalization.LocKit_ENG);
		TextsMap_FRE = ReadLocKit(XORLocalization.LocKit_FRE);
		TextsMap_GER = ReadLocKit(XORLocalization.LocKit_GER);
		TextsMap_ITA = ReadLocKit(XORLocalization.LocKit_ITA);
		TextsMap_RUS = ReadLocKit(XORLocalization.LocKit_RUS);
		TextsMap_SPA = ReadLocKit(XORLocalization.LocKit_SPA);
		TextsMap_JPN = ReadLocKit(XORLocalization.LocKit_JPN);
		
		List<int> sizes = new List<int>();
		
		TextsMap_LARGEST = new Dictionary<string, string>();
		
		// English keys drive the loop, so keys missing from English are ignored. With no English
		// map, the output holds only the wrapper tags.
		if(TextsMap_ENG != null)
		{
			foreach(KeyValuePair<string, string> entry in TextsMap_ENG)
			{
				sizes.Clear();
				int size_BRE = 0;
				int size_ENG = 0;
				int size_FRE = 0;
				int size_GER = 0;
				int size_ITA = 0;
				int size_RUS = 0;
				int size_SPA = 0;
				int size_JPN = 0;
				
			
				// Each loaded map is indexed with the English key, so every loaded language must
				// contain every English key.
				if(TextsMap_BRE != null)
				{ 
					size_BRE = TextsMap_BRE[entry.Key].Length;
					sizes.Add(size_BRE); 
				}
				
				if(TextsMap_ENG != null)
				{ 
					size_ENG = TextsMap_ENG[entry.Key].Length;
					sizes.Add(size_ENG); 
				}
				
				if(TextsMap_FRE != null)
				{ 
					size_FRE = TextsMap_FRE[entry.Key].Length;
					sizes.Add(size_FRE); 
				}
				
				if(TextsMap_GER != null)
				{ 
					size_GER = TextsMap_GER[entry.Key].Length;
					sizes.Add(size_GER); 
				}
				
				if(TextsMap_ITA != null)
				{ 
					size_ITA = TextsMap_ITA[entry.Key].Length;
					sizes.Add(size_ITA); 
				}
				
				if(TextsMap_RUS != null)
				{ 
					size_RUS = TextsMap_RUS[entry.Key].Length;
					sizes.Add(size_RUS); 
				}
				
				if(TextsMap_SPA != null)
				{ 
					size_SPA = TextsMap_SPA[entry.Key].Length;
					sizes.Add(size_SPA); 
				}
				
				if(TextsMap_JPN != null)
				{ 
					size_JPN = TextsMap_JPN[entry.Key].Length;
					sizes.Add(size_JPN); 
				}
				
				// After the ascending sort, the last element is the maximum. The English length is
				// always in the list here, so the index is never negative.
				sizes.Sort();
				
				
				int length = sizes[sizes.Count-1];
				string res = string.Empty;
				
				// Later checks overwrite earlier ones, so on a tie the last language in this order
				// wins. Example: ENG "Play" (4), GER "Spielen" (7) and FRE "Jouer" (5) give length
				// 7 and res "Spielen". If ITA also had 7 characters, ITA would be chosen.
				if(TextsMap_BRE != null && length == TextsMap_BRE[entry.Key].Length){ res = TextsMap_BRE[entry.Key];}
				if(TextsMap_ENG != null && length == TextsMap_ENG[entry.Key].Length){ res = TextsMap_ENG[entry.Key];}
				if(TextsMap_FRE != null && length == TextsMap_FRE[entry.Key].Length){ res = TextsMap_FRE[entry.Key];}
				if(TextsMap_GER != null && length == TextsMap_GER[entry.Key].Length){ res = TextsMap_GER[entry.Key];}
				if(TextsMap_ITA != null && length == TextsMap_ITA[entry.Key].Length){ res = TextsMap_ITA[entry.Key];}
				if(TextsMap_RUS != null && length == TextsMap_RUS[entry.Key].Length){ res = TextsMap_RUS[entry.Key];}
				if(TextsMap_SPA != null && length == TextsMap_SPA[entry.Key].Length){ res = TextsMap_SPA[entry.Key];}
				if(TextsMap_JPN != null && length == TextsMap_JPN[entry.Key].Length){ res = TextsMap_JPN[entry.Key];}
				
				// Add cannot collide here, because the keys come from a single dictionary.
				TextsMap_LARGEST.Add(entry.Key, res);
			}
		}
		
		// The same lines are logged here and then written to the file below.
		Debug.Log("<TextData>");
		
		foreach(KeyValuePair<string, string> entry in TextsMap_LARGEST)
		{
			Debug.Log("<" + entry.Key + " txt=\"" + entry.Value + "\"/>");
		}
		
		Debug.Log("</TextData>");
		
		// StreamWriter replaces any existing file at this path on each run.
		StreamWriter sw =  new StreamWriter(Application.dataPath + "/TextData_LONGEST.txt");
		sw.WriteLine("<TextData>");
		
		foreach(KeyValuePair<string, string> entry in TextsMap_LARGEST)
		{
			sw.WriteLine("<" + entry.Key + " txt=\"" + entry.Value + "\"/>");
		}
		
		sw.WriteLine("</TextData>");
		
		sw.Close();
		
	}
	
	/// <summary>
	/// Parses like XORLocalization.ReadLocalization, but returns a fresh map instead of filling a
	/// shared one. Returns null when the asset for locID is unassigned or its text fails to parse.
	/// </summary>
	private Dictionary<string, string> ReadLocKit(string locID)
	{
		if(locID == XORLocalization.LocKit_BRE && FileLocKit_BRE == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		if(locID == XORLocalization.LocKit_ENG && FileLocKit_ENG == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		if(locID == XORLocalization.LocKit_FRE && FileLocKit_FRE == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		if(locID == XORLocalization.LocKit_GER && FileLocKit_GER == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		if(locID == XORLocalization.LocKit_ITA && FileLocKit_ITA == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		if(locID == XORLocalization.LocKit_RUS && FileLocKit_RUS == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		if(locID == XORLocalization.LocKit_SPA && FileLocKit_SPA == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		if(locID == XORLocalization.LocKit_JPN && FileLocKit_JPN == null)
		{
			 Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned");  
			 return null;
		}
		
		Dictionary<string, string> tMap = new Dictionary<string, string>();
		
		XmlDocument file = new XmlDocument();
		// With a null XmlResolver, the parser does not fetch external DTDs or entities.
		file.XmlResolver = null;
		StringReader _file = new StringReader("noe");
		
		
		// Only the branch whose ID equals locID replaces the reader; that asset was already
		// checked for null above.
		if(locID == XORLocalization.LocKit_BRE) {_file = new StringReader(FileLocKit_BRE.text);}
		if(locID == XORLocalization.LocKit_ENG) {_file = new StringReader(FileLocKit_ENG.text);}
		if(locID == XORLocalization.LocKit_FRE) {_file = new StringReader(FileLocKit_FRE.text);}
		if(locID == XORLocalization.LocKit_GER) {_file = new StringReader(FileLocKit_GER.text);}
		if(locID == XORLocalization.LocKit_ITA) {_file = new StringReader(FileLocKit_ITA.text);}
		if(locID == XORLocalization.LocKit_RUS) {_file = new StringReader(FileLocKit_RUS.text);}
		if(locID == XORLocalization.LocKit_SPA) {_file = new StringReader(FileLocKit_SPA.text);}
		if(locID == XORLocalization.LocKit_JPN) {_file = new StringReader(FileLocKit_JPN.text);}
		
		
		
		try
    	{
        	file.LoadXml(_file.ReadToEnd());
    	}
    	catch (System.Exception e)
    	{
        	Debug.LogError("Error reading localization kit for: " + locID + " " + e.Message);  
        	return null;
    	}

    	// XmlDocument was created above, so this branch never runs; a parse failure returns null
    	// above, as an unassigned file does.
    	if(file == null)
    	{
			Debug.LogError("Could not be loaded localization kit: " + locID); 
        	return null;
    	}
		
		// Each child element of every TextData element becomes one entry. The element name is the
		// key, and the value of its first attribute, whatever that attribute is called, is the
		// text. Example: <Play txt="Play"/> gives key Play, value Play.
		XmlNodeList nodeList = file.GetElementsByTagName("TextData");
		tMap.Clear();
		
		foreach (XmlNode node in nodeList)
    	{
        	foreach(XmlNode xn in node.SelectNodes("*"))
        	{
				// On a duplicate key, the first value is kept and the later one is only logged.
				if(!tMap.ContainsKey(xn.Name))
				{
					tMap.Add(xn.Name, xn.Attributes[0].Value);
				}
				else
				{
					Debug.LogError("Error in lockit key already added: " + xn.Name); 
				}
        	}
		}
		
		return tMap;
	}
	
}
