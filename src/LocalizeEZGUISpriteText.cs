/*
 * On Start, replaces a SpriteText's text with its localized string, using the text already set as
 * the lookup key.
 */
using UnityEngine;

[AddComponentMenu("Scripts/ReadLockit/LocalizeEZGUISpriteText")]
public class LocalizeEZGUISpriteText : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
		
		SpriteText sprite = GetComponent<SpriteText>();
		string id = sprite.Text;
		sprite.Text = JalleTix_Manager.Instance.Localization.GetText(id);
		
		
	}

}
