/*
 * Drives Menu through the scene that Program.LoadScene builds: each test calls Menu methods, runs
 * frames so its coroutines step, then checks which objects are active, the level pattern or the
 * console log. The constructor runs before each test and rebuilds the scene, which clears the stub
 * engine's static object and coroutine lists.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {
	StringWriter log = new StringWriter();
	Menu m;
	
	public MenuTests(){
		Console.SetOut(log);
		// Prefs outlive a scene load and GlobalAssets.Awake reads RatedGame while LoadScene runs,
		// so this resets rated after a test that rated the game.
		PlayerPrefs.SetInt("RatedGame", 0);
		m = Program.LoadScene();
	}
	
	static void Frames(){
		for(int i = 0; i < 200; i++) MonoBehaviour.Frame();
	}
	
	[Fact]
	public void StartGameLaysOutDesignedLevelBehindShadow(){
		m.StartGame(1);
		// Sent while the first start is still behind the shadow; the pattern check below expects
		// level 1, so this call must have no effect.
		m.StartGame(2);
		Assert.True(m.shadow.gameObject.activeSelf);
		Frames();
		Assert.Equal(m.patgen.levels[1], m.patgen.pattern);
		Assert.True(m.tutorialText.activeSelf);
		Assert.False(m.startMenu.activeSelf || m.shadow.gameObject.activeSelf);
		m.StartGame(2);
		Frames();
		Assert.Equal(m.patgen.levels[2], m.patgen.pattern);
		Assert.False(m.tutorialText.activeSelf);
	}
	
	[Fact]
	public void StartGameMinusOneLaysOutRandomLevel(){
		m.StartGame(-1);
		Frames();
		// StartRandomGame takes 3 to 5 points and links each to the next, closing the loop: points
		// 4, 7, 2 give "47 72 24".
		Assert.Matches("^[1-9]{2}( [1-9]{2}){2,4}$", m.patgen.pattern);
	}
	
	[Fact]
	public void FinishHoldsShareOfferUntilNoShare(){
		m.StartGame(0);
		Frames();
		m.ShowFinishScreen();
		Frames();
		Assert.True(ScreenShot.SS.readySS && m.shareOfferScreen.activeSelf && m.patgen.levelReady);
		m.NoShare();
		Frames();
		Assert.False(m.patgen.levelReady || m.shareOfferScreen.activeSelf || m.process);
		Assert.True(m.lvlSlelectScreen.activeSelf);
	}
	
	[Fact]
	public void PostsShareScreenshotOrGameImage(){
		m.ShowFinishScreen();
		Frames();
		m.FBImagePost();
		m.TwitterImagePost();
		m.FBGeneralPost();
		m.TwitterGeneralPost();
		foreach(string net in new[] { "Facebook", "Twitter" }){
			// 720x1280 is the stub's Screen size, so it is the screenshot's; 1x1 matches only the
			// frintGameImg texture that LoadScene makes.
			Assert.Contains("Post to " + net + " (720x1280): I've solved", log.ToString());
			Assert.Contains("Post to " + net + " (1x1)", log.ToString());
		}
	}
	
	[Fact]
	public void RateScreenFromFifthGameUntilRated(){
		for(int i = 0; i < 5; i++){
			m.StartGame(0);
			m.StartGame(0);
			Frames();
			m.ShowFinishScreen();
			Frames();
			m.NoShare();
			Frames();
			Assert.Equal(i == 4, m.RateScreen.activeSelf);
			Assert.Equal(i < 4, m.lvlSlelectScreen.activeSelf);
		}
		m.RatetheGame();
		Assert.Contains("OpenURL market://", log.ToString());
		Assert.True(m.finishScreen.activeSelf && GlobalAssets.ga.rated);
		// LoadScene reruns GlobalAssets.Awake, so rated can come back true only from the stored
		// pref.
		Program.LoadScene();
		Assert.True(GlobalAssets.ga.rated);
	}
	
	[Fact]
	public void ScreensChangeBehindShadowOneAtATime(){
		m.ShowFriendInvitation();
		m.SmoothShow(m.RateScreen);
		Assert.True(m.startMenu.activeSelf && m.shadow.gameObject.activeSelf);
		Frames();
		Assert.True(m.friendInvitationScreen.activeSelf);
		Assert.False(m.startMenu.activeSelf || m.RateScreen.activeSelf || m.shadow.gameObject.activeSelf);
		m.ShowLevelSlelection();
		Frames();
		Assert.True(m.lvlSlelectScreen.activeSelf);
		Assert.False(m.friendInvitationScreen.activeSelf);
	}
	
	[Fact]
	public void RestartGameClearsLevelAndShowsSelection(){
		m.StartGame(0);
		Frames();
		m.RestartGame();
		Frames();
		Assert.False(m.patgen.levelReady || m.patgen.levelElements.activeSelf);
		Assert.True(m.lvlSlelectScreen.activeSelf);
	}
	
	[Fact]
	public void FriendsLoadLevelAndQuitReachLeaderboardAndEngine(){
		m.ShowUserFriends();
		m.LoadLevel(2);
		m.Quit();
		Assert.Contains("ChallengeFriends", log.ToString());
		Assert.Contains("LoadLevel 2", log.ToString());
		Assert.Empty(GameObject.all);
		Assert.True(Application.quit);
	}
}
