/*
 * Drives the game's menu screens and the black "shadow" overlay used for fades between them. The
 * shared process flag marks a running fade coroutine: SmoothShow starts no new transition while it
 * is set, and StartGame does not start a game then. StartGame fades to black, builds the chosen
 * level and fades back once the level generator reports it ready. ShowFinishScreen takes a
 * screenshot, offers sharing until NoShare clears waitForShare, clears the level, and then shows
 * either the rating screen or level selection. The static m is set in Awake so other scripts can
 * reach the single instance.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System;

public class Menu : MonoBehaviour {
	
	public GameObject startMenu;
	public PatternGenerator patgen;
	public Font font;
	/// <summary>
	/// Serialized in the inspector, but no shown code reads it.
	/// </summary>
	public MenuElement[] elements;
	public GameObject[] screens;
	public GameObject tutorialText;
	public GameObject finishScreen;
    public GameObject lvlSlelectScreen;
	public GameObject RateScreen;
	public GameObject friendInvitationScreen;
	public GameObject shareOfferScreen;
	public GameObject upperScreen;
	public GameObject controlBtns;
	public GameObject loHlbl;
	
	public UI2DSprite shadow;
	

	public bool buildMenu = false;
	
	/// <summary>
	/// Counts games started this session. It is not saved, and from five onward the finish sequence
	/// offers the rating screen.
	/// </summary>
	private int playedGame = 0;
	
	/// <summary>
	/// True while a fade coroutine owns the shadow overlay. Each coroutine that sets it clears it
	/// at its end, except where the finish sequence hands over to SmoothShow.
	/// </summary>
	public bool process = false;
	
	public static Menu m;
	
	/// <summary>
	/// Set by the finish sequence while the share offer is open. NoShare clears it to let the
	/// sequence continue.
	/// </summary>
	public bool waitForShare = false;
	
	[System.Serializable]
	public class MenuElement{
		public string name;
		public ElementTarget elementTarget;
		public int levelInt;
		public string levelName;
		public GameObject screen;
		
	}
	
	void Awake(){
		m = this;
	}
	
	// Use this for initialization
	void Start () {
     
	}
	
	
	void BuildMenuElements(){
	}
	

	public void LoadLevel(int l){
		Application.LoadLevel(l);
	}
	
	public void RatetheGame(){
		// The stored flag and the in-memory flag are both set, so the finish sequence stops
		// offering the rating screen.
		PlayerPrefs.SetInt("RatedGame", 1);
		GlobalAssets.ga.rated = true;
		Application.OpenURL("market://details?id=com.example.linesofharmony");
		RateScreen.SetActive(false);
		// The overlay is reset directly here because the rating screen was opened by SmoothShow,
		// which had already faded it out.
		ShowScreen(finishScreen);
		shadow.alpha = 0;
		shadow.gameObject.SetActive(false);
		process = false;
	}
	
	
	public void FBGeneralPost(){
		if(SocialNetInteraction.si!=null){
			SocialNetInteraction.si.shareImg = GlobalAssets.ga.frintGameImg;
			SocialNetInteraction.si.PostToAndroidFB();
		}
	}
	
	public void TwitterGeneralPost(){
		if(SocialNetInteraction.si!=null){
			SocialNetInteraction.si.shareImg = GlobalAssets.ga.frintGameImg;
			SocialNetInteraction.si.PostToAndroidTwitter();
		}
	}
	
	public void FBImagePost(){
		SocialNetInteraction.si.PostToAndroidFB("I've solved the puzzle and restored Lines of Harmony https://play.google.com/store/apps/details?id=com.example.linesofharmony", ScreenShot.SS.screnshotTexture);
	}
	
	public void TwitterImagePost(){
		SocialNetInteraction.si.PostToAndroidTwitter("I've solved the puzzle and restored Lines of Harmony https://play.google.com/store/apps/details?id=com.example.linesofharmony",ScreenShot.SS.screnshotTexture);
		
	}
	
	public void ShowFriendInvitation(){
		SmoothShow(friendInvitationScreen);
	}
	
	/// <summary>
	/// Every entry in screens is turned off first, so only GO stays active. GO is activated even if
	/// it is not in the array.
	/// </summary>
	public void ShowScreen(GameObject GO){
		foreach(GameObject go in screens){
			go.SetActive(false);
		}
		
		GO.SetActive(true);
	}
	
	public void ShowFinishScreen(){
		StartCoroutine( SmoothFinishScreen());
	}
	
	/// <summary>
	/// The one-second wait and the end-of-frame yield let the hidden controls and the shown label
	/// take effect before the screenshot is captured.
	/// </summary>
	public IEnumerator SmoothFinishScreen(){
		
		yield return new WaitForSeconds(1);
		
		PatternGenerator.pg.levelElements.transform.position = Vector3.zero;
		controlBtns.SetActive(false);
		upperScreen.SetActive(false);
		loHlbl.SetActive(true);
		
		yield return new WaitForEndOfFrame();
		
		ScreenShot.SS.MakeScreenshot();
		while(!ScreenShot.SS.readySS) yield return new WaitForSeconds(0.05f);
		yield return new WaitForSeconds(1f);
				
		shadow.gameObject.SetActive(true);
		process = true;
		shadow.gameObject.SetActive(true);
		shadow.alpha = 0;
		// Fades in over 15 steps of 0.03 s, reaching alpha 0.84 before it snaps to 1.
		for(int i = 0; i<15; i++){
			shadow.alpha = i*0.06f;
			yield return new WaitForSeconds(0.03f);
		}
		shadow.alpha = 1;
		
		controlBtns.SetActive(true);
		upperScreen.SetActive(true);
		loHlbl.SetActive(false);
		
		shareOfferScreen.SetActive(true);
		
		waitForShare = true;
		
		for(int i = 15; i>=0; i--){
			shadow.alpha = i*0.06f;
			yield return new WaitForSeconds(0.03f);
		}
		shadow.alpha = 0;
		
		
		
	// Blocks with the share offer visible until NoShare sets waitForShare to false.
	while(waitForShare){
		yield return new WaitForSeconds(0.3f);
	}
		
		
		
		for(int i = 0; i<30; i++){
			shadow.alpha = i*0.03f;
			yield return new WaitForSeconds(0.03f);
		}
		shadow.alpha = 1;
		shareOfferScreen.SetActive(false);
		
		Debug.Log("Made Screenshot");

		patgen.ClearLevel();
		
		yield return new WaitForEndOfFrame();
		
		// The two branches are complementary. Only the first one clears process before SmoothShow,
		// because SmoothShow does nothing while process is true.
		if(playedGame>=5 && GlobalAssets.ga.rated!=true) {
			process = false;
			Debug.Log("Show rating");
			GlobalAssets.ga.RateIsShown();
			SmoothShow(RateScreen);
		}
		if(playedGame<5 || GlobalAssets.ga.rated){
			
			// The int overload excludes the upper bound, so prob is 0 to 10. The value 9 shows an
			// interstitial if an ad manager exists, and 10 calls the other service. Each has a 1
			// in 11 chance.
			int prob = UnityEngine.Random.Range(0,11);
			Debug.Log("CHANCE "+ prob);
			if(AdManager.adManager!=null && prob > 8 && prob<=9){
				Debug.Log("CHANCE s"+ prob);
				AdManager.adManager.ShowInterstitial(AdsNet.iAd);
			}
			if(prob > 9){
				Debug.Log("CHANCE ss"+ prob);
				UpsightServices.inst.ShowUpsightLevelComplete2();
			}
			
			ShowScreen(lvlSlelectScreen);
			
			for(int i = 30; i>=0; i--){
				shadow.alpha = i*0.03f;
				yield return new WaitForSeconds(0.03f);
			}
			shadow.alpha = 0;
			shadow.gameObject.SetActive(false);
			process = false;
		}
	}
	
	public void ShowLevelSlelection(){
		SmoothShow(lvlSlelectScreen);
	}
	
	public void RestartGame(){
		patgen.ClearLevel();
		
		SmoothShow(lvlSlelectScreen);
	}
	
	public void HideAllScreens(){
		foreach(GameObject go in screens){
			go.SetActive(false);
		}
	}
	
	public void SmoothShow(GameObject GO){
		// Calls made during a running transition are dropped, not queued.
		if(process==false)	StartCoroutine( SmoothScreenShow(GO));
	}
	
	
	public IEnumerator SmoothScreenShow(GameObject screen){
		shadow.gameObject.SetActive(true);
		process = true;
		shadow.gameObject.SetActive(true);
		shadow.alpha = 0;
		// Thirty steps of 0.03 s give a fade of about 0.9 s, with alpha climbing by 0.03 per step
		// to 0.87 before it is set to 1.
		for(int i = 0; i<30; i++){
			shadow.alpha = i*0.03f;
			yield return new WaitForSeconds(0.03f);
		}
		shadow.alpha = 1;
		// Screens are swapped only while the overlay is fully opaque, so the change is hidden.
		HideAllScreens();
		ShowScreen(screen);
		for(int i = 30; i>=0; i--){
			shadow.alpha = i*0.03f;
			yield return new WaitForSeconds(0.03f);
		}
		shadow.alpha = 0;
		shadow.gameObject.SetActive(false);
		process = false;
	}
	
	public void Quit(){
		Application.Quit();
	}

	
	/// <summary>
	/// playedGame counts only the games started, not the calls ignored because a transition is running.
	/// </summary>
	public void StartGame(int lvl){
		// The control buttons are turned on even when the call is ignored because process is set.
		controlBtns.SetActive(true);

		if(process==false) {
			playedGame++;
			// Stored one above lvl, so lvl -1 gives 0, which selects a random game, and lvl 0
			// gives the first predesigned level.
			GameStatistics.gm.passingLevel = lvl+1;
			StartCoroutine(HidePreparation());
		}
		
	}
	
	public void NoShare(){
		waitForShare = false;
	}
	
	public IEnumerator HidePreparation(){
		
		shadow.gameObject.SetActive(true);
		process = true;
		shadow.alpha = 0;
		for(int i = 0; i<30; i++){
			shadow.alpha = i*0.03f;
			yield return new WaitForSeconds(0.03f);
		}
		shadow.alpha = 1;
		HideAllScreens();
		Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
		
		// The tutorial text appears only for passingLevel 2, that is, when StartGame was called
		// with lvl 1.
		if(GameStatistics.gm.passingLevel==2){
			tutorialText.SetActive(true);
		}else{
			tutorialText.SetActive(false);
		}
		
		if(GameStatistics.gm.passingLevel==0){
			patgen.StartRandomGame();
		}else if(GameStatistics.gm.passingLevel>=0){
			// Subtracts the +1 added in StartGame, so the index passed on is the original lvl.
			patgen.StartPredesignedGame(GameStatistics.gm.passingLevel-1);
		}
		
		// The fade-out waits until the generator sets levelReady, checking every 0.1 s.
		while(!patgen.levelReady){yield return new WaitForSeconds(0.1f);}// Wait until level is ready
		for(int i = 30; i>=0; i--){
			shadow.alpha = i*0.03f;
			yield return new WaitForSeconds(0.03f);
		}
		shadow.alpha = 0;
		shadow.gameObject.SetActive(false);
		process = false;
	}
	
	public void ShowUserFriends(){
		LeaderBoard.inst.ChallengeFriends(); 
	}
	
	// Update is called once per frame
	void Update () {
		
		// Acts as a one-shot trigger: setting the flag runs BuildMenuElements once on the next
		// frame and resets it.
		if(buildMenu){
			buildMenu = !buildMenu;
			BuildMenuElements();
		}
	}
}
