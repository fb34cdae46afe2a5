/*
 * Tests the Home screen, which is built from fresh prefs for each test. The tests check that Play
 * opens the menu, that the sound button toggles the music, and that Share shows saved totals. They
 * also cover the Bug_Reporter_button view, the exit popup toggled by Escape, the title sound and a
 * title texture chosen by system language. Two tests rebuild the scene after changing prefs or
 * language, because those values are read when it is built.
 */
using System.Linq;
using PRIDALIN;
using UnityEngine;
using Xunit;

public class HomeTests
{
	AllRefrence r;
	Host host;

	public HomeTests()
	{
		// Prefs are reset before Start, so anything saved comes from this test alone.
		Play.FreshPrefs();
		host = Play.Start(out r);
	}

	[Fact]
	public void PlayOpensTheMenu()
	{
		host.Run("click Play");
		// The main camera's x moves to SceneTable.Menu.
		Assert.Equal(SceneTable.Menu, Camera.main.transform.position.x);
		Assert.True(r.ScriptOfMenu.enabled && r.MenuChild.activeSelf);
		Assert.False(r.ScriptOfHome.enabled || r.HomeChild.activeSelf);
	}

	[Fact]
	public void SoundButtonStopsAndStartsTheMusic()
	{
		// A 0.5 s wait follows each toggle before the state shown is read.
		host.Run("click SoundButton"); host.Run("wait 0.5");
		Assert.Contains("music: off", host.Show());
		host.Run("click SoundButton"); host.Run("wait 0.5");
		Assert.Contains("music: on", host.Show());
	}

	[Theory]
	[InlineData("click Home")]
	[InlineData("key Escape")]
	public void ShareShowsTheTotalsAndComesBack(string back)
	{
		PlayerPrefs.SetInt("TotalCoinPrefx", 12);
		PlayerPrefs.SetInt("TotalStarPrefx", 7);
		PlayerPrefs.Save();
		// The totals are saved first and the scene is then rebuilt, so Share reads 7 stars and 12
		// coins, replacing the host made in the constructor.
		host = Play.Start(out r);
		host.Run("click Share");
		host.Run("wait 0.3");
		string shown = host.Show();
		Assert.Contains("(Share)", shown);
		Assert.Contains("StarDigit=7", shown);
		Assert.Contains("CoinDigit=12", shown);
		host.Run(back);
		Assert.Contains("(Home)", host.Show());
	}

	[Theory]
	[InlineData("click Back_Bug_Reported")]
	[InlineData("key Escape")]
	public void BugReportViewOpensAndComesBack(string back)
	{
		host.Run("click Bug_Reporter_button");
		Assert.Contains("(Bug report)", host.Show());
		host.Run(back);
		Assert.Contains("(Home)", host.Show());
	}

	[Fact]
	public void EscapeSlidesTheExitPopupInAndOutAndNoClosesIt()
	{
		host.Run("key Escape"); host.Run("wait 1.2");
		Assert.Contains("exit popup: shown", host.Show());
		// Each Escape toggles the popup over a slide that finishes within the 1.2 s wait. The
		// third Escape shows it again so that NO can close it.
		host.Run("key Escape"); host.Run("wait 1.2");
		Assert.Contains("exit popup: hidden", host.Show());
		host.Run("key Escape"); host.Run("wait 1.2");
		host.Run("click NO"); host.Run("wait 1.2");
		Assert.Contains("exit popup: hidden", host.Show());
		Assert.False(Application.HostQuitRequested);
	}

	[Fact]
	public void YesOnTheExitPopupQuits()
	{
		host.Run("key Escape"); host.Run("wait 1.2");
		host.Run("click YES");
		Assert.True(Application.HostQuitRequested);
	}

	[Fact]
	public void ClickOnTheTitlePlaysTheTitleSound()
	{
		var played = r.ScriptOfHome.GetComponent<AudioSource>().HostPlayed;
		// Any title sound played during the first 1.6 s goes into before, so the click must add
		// exactly one.
		host.Run("wait 1.6");
		int before = played.Count(c => c == r.ScriptOfHome.TitleSound);
		host.Run("click Title");
		Assert.Equal(before + 1, played.Count(c => c == r.ScriptOfHome.TitleSound));
	}

	[Theory]
	[InlineData(SystemLanguage.Chinese, 1)]
	[InlineData(SystemLanguage.English, 2)]
	[InlineData(SystemLanguage.French, 3)]
	[InlineData(SystemLanguage.Japanese, 4)]
	[InlineData(SystemLanguage.Russian, 5)]
	[InlineData(SystemLanguage.Spanish, 6)]
	[InlineData(SystemLanguage.German, 2)]
	public void TitleFollowsTheSystemLanguage(SystemLanguage language, int texture)
	{
		// The language is set before Start because the title is picked when the scene is built. It
		// is set back to English so later tests start in English.
		Application.systemLanguage = language;
		host = Play.Start(out r);
		Application.systemLanguage = SystemLanguage.English;
		// German gives texture 2, the same as English.
		Assert.Contains("title: TitleArray[" + texture + "]", host.Show());
	}
}
