/*
 * A single shared instance supplies the properties directory and returns properties unchanged.
 * InitializePropertiesSystem registers it as the customizer on Properties.
 */
using System.Collections;


namespace Gree.Unity
{
public class OFPropertiesCustomization : IPropertiesCustomization
{
	public OFPropertiesCustomization()
	{
	}
	
	private static OFPropertiesCustomization _instance = new OFPropertiesCustomization();
	public static OFPropertiesCustomization Instance
	{
		get {return _instance;}
	}
	
	public string PropertiesDirectory
	{
		get { return "GamePreferences/"; }
	}
	
	public Hashtable CustomizeProperties(Hashtable properties)
	{
		return properties;
	}
	
	public static void InitializePropertiesSystem()
	{
		Properties.PropertiesCustomizer = Instance;
	}
}
}
