/*
 * Tests for gift and link buttons, the web bar, right-to-left text fixing, quitting, an animation
 * mixing action, a delayed coroutine and a persistent log object, all run against a scripted
 * engine host. Each test starts with Game.Fresh, loads a scene or builds objects, drives them
 * through SendMessage, taps, key presses or EngineHost steps, then checks the printed output,
 * button states or component data. URL opens are counted from lines of Game.Printed, so a test can
 * tell a repeated open from a single one.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextAndMiscTests
{
	/// <summary>How many times the url (any url when null) was opened.</summary>
	static int Opened(string url)
	{
		// With a null url, any line starting with "OpenURL: " counts; otherwise the trimmed line
		// must equal that prefix plus the url exactly, so a longer url with the same start is not
		// counted.
		return Game.Printed.Split('\n').Count(l => url == null ? l.StartsWith("OpenURL: ") : l.Trim() == "OpenURL: " + url);
	}

	static bool Interactable(string button) { return Game.Find<Button>(button).interactable; }

	[Fact]
	public void TheFacebookLikeGiftOpensItsPageOnceAndDisablesItsButton()
	{
		Game.Fresh();
		Game.Load("Free_Gift");
		GameObject gifts = GameObject.Find("gifts");
		gifts.SendMessage("facebook_like");
		// The message is sent twice on purpose; the count of 1 below shows the second send opens
		// nothing more.
		gifts.SendMessage("facebook_like");
		EngineHost.Step();
		Assert.Equal(1, Opened("http://www.facebook.com/ExamplePage"));
		Assert.False(Interactable("Button_fb_like"));
		Assert.True(Interactable("Button_fb_fol"));
	}

	[Fact]
	public void ATakenGiftStaysTakenOnALaterVisitUntilLikeAgain()
	{
		Game.Fresh();
		// The stored pref marks the follow gift as taken before the scene loads, so the
		// facebook_follow message below opens no page.
		PlayerPrefs.SetInt("gift_fb_follow", 1);
		Game.Load("Free_Gift");
		GameObject gifts = GameObject.Find("gifts");
		gifts.SendMessage("facebook_follow");
		gifts.SendMessage("Twitter_follow");
		gifts.SendMessage("Twitter_follow");
		EngineHost.Step();
		Assert.Equal(0, Opened("http://www.facebook.com/ExampleGamePage"));
		Assert.Equal(1, Opened("http://twitter.com/example_game"));
		Assert.False(Interactable("Button_fb_fol"));
		Assert.False(Interactable("Button_twt_fol"));
		Assert.True(Interactable("Button_fb_like"));
		// After Like_Again, both follow buttons become interactable again, and a new follow opens
		// its page exactly once.
		gifts.SendMessage("Like_Again");
		EngineHost.Step();
		Assert.True(Interactable("Button_fb_fol") && Interactable("Button_twt_fol"));
		gifts.SendMessage("facebook_follow");
		EngineHost.Step();
		Assert.Equal(1, Opened("http://www.facebook.com/ExampleGamePage"));
		Assert.False(Interactable("Button_fb_fol"));
	}

	[Fact]
	public void TheWebBarAndTheLinkButtonsOpenTheirPages()
	{
		Game.Fresh();
		Game.Load("main");
		WebManager web = Game.Find<WebManager>("WebManager");
		// Every tap uses the screen's top-right corner shifted by the bar's offset as its anchor,
		// along with the bar's angle and width.
		Vector2 anchor = new Vector2(Screen.width, Screen.height) + web.offset;
		SettingsAndMotionTests.Tap(anchor, web.angle, web.width, 0);
		EngineHost.Run(1f);
		SettingsAndMotionTests.Tap(anchor, web.angle, web.width, 1);
		Assert.Equal(1, Opened("http://www.facebook.com"));
		SettingsAndMotionTests.Tap(anchor, web.angle, web.width, 2);
		Assert.Equal(1, Opened("http://www.tweeter.com"));

		Game.Load("Free_Gift");
		GameObject links = GameObject.Find("links");
		links.SendMessage("links", 1);
		links.SendMessage("links", 2);
		links.SendMessage("links", 3);
		Assert.Equal(1, Opened("https://store.example/apps/details?id=com.example.game"));
		Assert.Equal(1, Opened("https://social.example/game-page"));
		// The total of four is the two bar pages plus the two link pages, so the first tap and
		// link 3 open no url.
		Assert.Equal(4, Opened(null));
	}

	[Fact]
	public void Fix3dTextShowsJoinedFormsInVisualOrderWithHinduDigits()
	{
		Game.Fresh();
		GameObject title = Scenes.Obj("title");
		TextMesh mesh = title.AddComponent<TextMesh>();
		title.AddComponent<Fix3dTextCS>().text = "\u0633\u0644\u0627\u0645 12";
		EngineHost.Step();
		// The four input letters become three glyphs in reversed order, because lam and alef join
		// into one ligature, and 12 becomes two Hindu digits that lead the string.
		Assert.Equal("\u0661\u0662 \uFEE1\uFEFC\uFEB3", mesh.text);
	}

	[Fact]
	public void FixGuiTextWithoutTashkeelDropsTheFathaAndKeepsLatinDigits()
	{
		Game.Fresh();
		GameObject label = Scenes.Obj("label");
		GUIText text = label.AddComponent<GUIText>();
		FixGUITextCS fix = label.AddComponent<FixGUITextCS>();
		fix.text = "\u0633\u064E\u0644\u0627\u0645 12";
		fix.tashkeel = false;
		fix.hinduNumbers = false;
		EngineHost.Step();
		Assert.Equal("12 \uFEE1\uFEFC\uFEB3", text.text);
	}

	[Fact]
	public void EscapeHeldOrTheByeButtonQuits()
	{
		Game.Fresh();
		Game.Load("main");
		EngineHost.Run(0.5f);
		Assert.False(EngineHost.quitRequested);
		Input.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.True(EngineHost.quitRequested);
		Assert.Contains("Bye Bye", Game.Printed);
		Input.ReleaseKey(KeyCode.Escape);
		// The flag is cleared after the key is released, and the step after that shows a quit
		// needs the key to be held, not a stale flag.
		EngineHost.quitRequested = false;
		EngineHost.Step();
		Assert.False(EngineHost.quitRequested);
		GameObject.Find("bye").SendMessage("bye");
		Assert.True(EngineHost.quitRequested);
	}

	/// <summary>
	/// The action gets a fresh Fsm owned by owner and is reset to defaults before clip and path are
	/// set. The caller can then override more fields, and the single OnEnter call must finish the
	/// action at once.
	/// </summary>
	static AddMixingTransform Run(GameObject owner, string clip, string path, Action<AddMixingTransform> set = null)
	{
		AddMixingTransform action = new AddMixingTransform { Fsm = new Fsm { GameObject = owner } };
		action.Reset();
		action.animationName = clip;
		action.transform = path;
		set?.Invoke(action);
		action.OnEnter();
		Assert.True(action.Finished);
		return action;
	}

	static Animation Dancer(string name)
	{
		GameObject owner = Scenes.Obj(name);
		// Builds owner/root/upper_body, so the paths "root" and "root/upper_body" resolve under
		// the owner.
		Scenes.Obj("upper_body", true, Scenes.Obj("root", true, owner));
		Animation anim = owner.AddComponent<Animation>();
		anim.AddClip(new AnimationClip(), "wave");
		return anim;
	}

	[Fact]
	public void AddMixingTransformMixesTheNamedChildIntoTheClipRecursively()
	{
		Game.Fresh();
		Animation anim = Dancer("dancer");
		Run(anim.gameObject, "wave", "root/upper_body");
		// Each mixing entry pairs a transform with its recursive flag.
		var mix = Assert.Single(anim["wave"].mixingTransforms);
		Assert.Same(anim.transform.Find("root/upper_body"), mix.Key);
		Assert.True(mix.Value);
	}

	[Fact]
	public void AddMixingTransformOnAGivenObjectNotRecursiveAndFinishesQuietlyWithoutClipOrAnimation()
	{
		Game.Fresh();
		Animation other = Dancer("other");
		Run(Scenes.Obj("fsm"), "wave", "root", a =>
		{
			a.gameObject = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = other.gameObject };
			a.recursive = false;
		});
		var mix = Assert.Single(other["wave"].mixingTransforms);
		Assert.Same(other.transform.Find("root"), mix.Key);
		Assert.False(mix.Value);
		// A missing clip ("jump") and an object without Animation must still finish and add no
		// mix, as the single entry below shows.
		Run(other.gameObject, "jump", "root");
		Run(Scenes.Obj("plain"), "wave", "root");
		Assert.Single(other["wave"].mixingTransforms);
	}

	[Fact]
	public void DoWaitRunAsACoroutineLogsBeforeAndAfterItsDelay()
	{
		Game.Fresh();
		wait w = Scenes.Obj("waiter").AddComponent<wait>();
		w.StartCoroutine(w.DoWait());
		Assert.Contains("start waiting : 0", Game.Printed);
		EngineHost.Run(1.9f);
		Assert.DoesNotContain("finished waiting", Game.Printed);
		EngineHost.Run(0.2f);
		string line = Game.Printed.Split('\n').Single(l => l.StartsWith("finished waiting : "));
		// Substring(19) skips the 19-character "finished waiting : " prefix. After 2.1 s of runs,
		// the logged time must fall between 1.99 and 2.03.
		Assert.InRange(float.Parse(line.Substring(19)), 1.99f, 2.03f);
	}

	[Fact]
	public void TheLogObjectIsKeptAcrossSceneLoads()
	{
		Game.Fresh();
		Game.Load("main");
		Scenes.Obj("log").AddComponent<mylog>();
		EngineHost.Step();
		Game.Load("Free_Gift");
		// The log object survives the load of Free_Gift, while bye, which came from main, does
		// not.
		Assert.True(GameObject.Find("log"));
		Assert.False(GameObject.Find("bye"));
	}
}
