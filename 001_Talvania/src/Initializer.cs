/*
 * Unity test screen for an Android plugin reached through UnityToAndroid. Start finds the
 * AndroidToUnity scene object, registers it with the plugin as the listener, logs an id and the
 * device UUID, then shows the logo. OnGUI draws a status label and a grid of buttons, each making
 * one plugin call. The text and bTogle fields hold state between frames.
 */
using UnityEngine;

public class Initializer : MonoBehaviour {
	
	public string text;
	/// <summary>
	/// Set in Start. The CPI Reward button reads its AndroidToUnity component, so that object must
	/// be in the scene.
	/// </summary>
	GameObject m_GVListener;
	/// <summary>
	/// Starts false, so the first Hide and Show click shows the elements.
	/// </summary>
	bool bTogle;
	
	// Use this for initialization
	void Start () {
		 
		// 1. 기기에서 실행될 때, 리스너 얻고
		//    유니티 버전에 따라 <GameObject>, <UnityEngine.GameObject> 사용
		m_GVListener = GameObject.Find("AndroidToUnity");
		
		// Only logged. It is never passed to the plugin.
		int ralratiaAppId = 123123123;

		Debug.Log("Initialize Start() : \"" + ralratiaAppId);
		Debug.Log("Initialize UUID : \"" + UnityToAndroid.getUUID());
		
		// 2. Android Plug-in에 리스너 세팅
		//    Listener는 AndroidToUnity 객체에서 사용 중임.
		UnityToAndroid.setUnityListerner(m_GVListener);
		
		text = string.Empty ;
		bTogle = false ;
		
		UnityToAndroid.showRalratiaLogo() ;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
	    GUILayout.BeginArea(new Rect(20, 400, 600, 40));
		GUILayout.Label(text);
	    GUILayout.EndArea();
		
		if(GUI.Button(new Rect(20,80,100,60), "Hide and Show"))
		{
			// The toggled value goes to all three calls below, so the banner, live button and
			// offer button show or hide together.
			if(bTogle)
				bTogle = false ;
			else
				bTogle = true ;
			
			UnityToAndroid.showNewsBanner(bTogle, 1015) ;
			UnityToAndroid.showRalratiaLiveButton(bTogle) ;
			UnityToAndroid.showOfferButton(bTogle) ;
		}
		
		
		if(GUI.Button(new Rect(140,80,100,60), "Full Banner")) {
			 // Always passes true, with 1017 rather than 1015.
			 UnityToAndroid.showNewsBanner(true, 1017) ;
		}
		
		
		if(GUI.Button(new Rect(20,160,100,60), "Local Push"))
		{
			// GVPacketKey.GVC2DMType.C2DM_LOCAL_PUSH
			
			int type = 1;				
			string pushTitle = "Title" ;
			string pushSender = "Sender" ;
			string pushMessage = "This is test message from local. " ;
			string pushURI = " ";				
			int delayTime = 10;			
			
			UnityToAndroid.setLocalPushNotification(type, pushTitle, pushSender, pushMessage, pushURI, delayTime) ;
		}
		
		
		if(GUI.Button(new Rect(140,160,100,60), "Push On&Off")) 
		{
			// Stores the opposite of the current accept state and updates the label to match.
			if(UnityToAndroid.isUserAcceptC2dm()){
				UnityToAndroid.setUserAcceptC2dm(false) ;
				text = "Push is OFF" ;
			}else{
				UnityToAndroid.setUserAcceptC2dm(true) ;
				text = "Push is ON" ;
			}
		}
		
		if(GUI.Button(new Rect(20,240,100,60), "CPI Reward")) 
		{
			UnityToAndroid.requestRalratiaGift();
			text = "Reqest CPI Reward" ;
			
			// Clears the listener's CPIResultOK flag after the request call.
			m_GVListener.GetComponent<AndroidToUnity>().CPIResultOK = false ;
		}
		
		if(GUI.Button(new Rect(140,240,100,60), "Live Login")) 
		{
			// Sends a login request only when the plugin does not report 1.
			if(UnityToAndroid.isRalratiaLiveLogined() == 1) {
				text = "Already logined" ;
			} 
			else {
				UnityToAndroid.requestRalratiaLiveLogin();
				text = "Reqest Ralratia Live Login Only" ;				
			}
		}
		
		if(GUI.Button(new Rect(20,320,100,60), "Request Auth")) 
		{
			UnityToAndroid.requestAuthAndFinish();
		}
		
		if(GUI.Button(new Rect(140,320,100,60), "RalratiaLogo")) 
		{
			UnityToAndroid.showRalratiaLogo();
		}

		
	}
			
}
