/*
 * Holds the text map for one active language and answers key lookups from it. Awake creates the
 * map and picks the language from Application.systemLanguage. English, German, Spanish, Italian
 * and French select their own files, and any other language falls back to English. setLocalization
 * goes through ReadLocalization, which parses the matching TextAsset and refills the map. GetText
 * then reads from that map, so lookups need Awake to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System;

public class XORLocalization : MonoBehaviour {

	public TextAsset FileLocKit_BRE;
	public TextAsset FileLocKit_ENG;
	public TextAsset FileLocKit_FRE;
	public TextAsset FileLocKit_GER;
	public TextAsset FileLocKit_ITA;
	public TextAsset FileLocKit_RUS;
	public TextAsset FileLocKit_SPA;
	public TextAsset FileLocKit_JPN;
	
	/// <summary>
	/// These language IDs are also used by GenerateLongestTexts_Lockit. They are static and not
	/// readonly, so reassigning one changes which file both classes load for it.
	/// </summary>
	public static string LocKit_BRE = "BRE";
	public static string LocKit_ENG = "ENG";
	public static string LocKit_FRE = "FRE";
	public static string LocKit_GER = "GER";
	public static string LocKit_ITA = "ITA";
	public static string LocKit_RUS = "RUS";
	public static string LocKit_SPA = "SPA";
	public static string LocKit_JPN = "JPN";
	
	/// <summary>
	/// Maps key to text for the current language only; ReadLocalization clears and refills it.
	/// </summary>
	private Dictionary<string, string> TextsMap;
	
	// Use this for initialization
	void Awake () {
		
		TextsMap = new Dictionary<string, string>();
		
		if(Application.systemLanguage == SystemLanguage.English){
			setLocalization(LocKit_ENG);
		}else if(Application.systemLanguage == SystemLanguage.German){
			setLocalization(LocKit_GER);
		}else if(Application.systemLanguage == SystemLanguage.Spanish){
			setLocalization(LocKit_SPA);
		}else if(Application.systemLanguage == SystemLanguage.Italian){
			setLocalization(LocKit_ITA);
		}else if(Application.systemLanguage == SystemLanguage.French){
			setLocalization(LocKit_FRE);
		}else{
			Debug.LogWarning("No Lockit for language: " + Application.systemLanguage.ToString());
			Debug.LogWarning("Set language to English");
			setLocalization(LocKit_ENG);
		}
	}
	
	public void setLocalization(string locID)
	{
		ReadLocalization(locID);
		Debug.Log("Language setted: " + locID);	
	}
	
	/// <summary>
	/// A missing key logs an error and returns "nf_" plus the key, and an empty value returns
	/// "epy_" plus the key. Example: GetText("Quit") with no Quit entry returns "nf_Quit".
	/// </summary>
	public string GetText(string wordID)
	{
		string text = string.Empty;
		
		try
		{
			text = TextsMap[wordID];
			if(text == string.Empty){text = "epy_"+wordID;}
			
		}
		catch (KeyNotFoundException e) 
		{
			Debug.LogError("Not key found: " + wordID + " err:" + e.Message);
			text = "nf_"+wordID;
		}
		
		
		
		return text;
	}
	public void ReadLocalization(string locID)
	{
		// These early returns happen before TextsMap is cleared, so a missing asset leaves the
		// previous language's texts in place.
		if(locID == LocKit_BRE && FileLocKit_BRE == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		if(locID == LocKit_ENG && FileLocKit_ENG == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		if(locID == LocKit_FRE && FileLocKit_FRE == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		if(locID == LocKit_GER && FileLocKit_GER == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		if(locID == LocKit_ITA && FileLocKit_ITA == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		if(locID == LocKit_RUS && FileLocKit_RUS == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		if(locID == LocKit_SPA && FileLocKit_SPA == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		if(locID == LocKit_JPN && FileLocKit_JPN == null){Debug.LogError("Data File for " + locID + " localization doesn't exist or not assigned"); return;}
		
		XmlDocument file = new XmlDocument();
		file.XmlResolver = null;
		StringReader _file = new StringReader("noe");
		
		if(locID == LocKit_BRE) {_file = new StringReader(FileLocKit_BRE.text);}
		if(locID == LocKit_ENG) {_file = new StringReader(FileLocKit_ENG.text);}
		if(locID == LocKit_FRE) {_file = new StringReader(FileLocKit_FRE.text);}
		if(locID == LocKit_GER) {_file = new StringReader(FileLocKit_GER.text);}
		if(locID == LocKit_ITA) {_file = new StringReader(FileLocKit_ITA.text);}
		if(locID == LocKit_RUS) {_file = new StringReader(FileLocKit_RUS.text);}
		if(locID == LocKit_SPA) {_file = new StringReader(FileLocKit_SPA.text);}
		if(locID == LocKit_JPN) {_file = new StringReader(FileLocKit_JPN.text);}
		
		
		// Unlike in ReadLocKit, a parse failure is only logged here and does not return, so
		// execution continues to the clear and refill below.
		try
    	{
        	file.LoadXml(_file.ReadToEnd());
    	}
    	catch (System.Exception e)
    	{
        	Debug.LogError("Error reading localization kit for: " + locID + " " + e.Message);  
    	}

    	if(file == null)
    	{
			Debug.LogError("Could not be loaded localization kit: " + locID); 
        	return;
    	}
		
		// Same format as ReadLocKit: each child of TextData gives one entry, with its name as the
		// key and its first attribute's value as the text.
		XmlNodeList nodeList = file.GetElementsByTagName("TextData");
		TextsMap.Clear();
		
		foreach (XmlNode node in nodeList)
    	{
        	foreach(XmlNode xn in node.SelectNodes("*"))
        	{
				// Duplicate keys keep their first value, and later ones are only logged.
				if(!TextsMap.ContainsKey(xn.Name))
				{
					TextsMap.Add(xn.Name, xn.Attributes[0].Value);
				}
				else
				{
					Debug.LogError("Error in lockit key already added: " + xn.Name); 
				}
        	}
		}
		
	}
}
