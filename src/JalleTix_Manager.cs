using UnityEngine;

public class JalleTix_Manager : MonoBehaviour {

	public static JalleTix_Manager Instance;
	
	public HeroControl mHeroControl;
	
	public XORLocalization Localization;
	
	public bool ShowPauseMenu;
	
	public Vector3 PlayerVelocity;
	
	private Vector3 mLastHeroPos;
	
	void Awake () {
	Instance = this;
	}
	
	void Start () {
	mLastHeroPos = mHeroControl.transform.position;
	}
	
	/// <summary>
	/// Measures how far the hero moved over the frame's time, whatever moves it; the camera follows at
	/// this speed.
	/// </summary>
	void Update () {
	
		Vector3 heroPos = mHeroControl.transform.position;
		
		if(Time.deltaTime > 0)
		{
		PlayerVelocity = (heroPos - mLastHeroPos) * (1 / Time.deltaTime);
		}
		
		mLastHeroPos = heroPos;
	}
}
