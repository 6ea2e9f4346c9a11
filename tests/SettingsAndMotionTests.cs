/*
 * Covers the settings bar, the camera switcher, and several motion and sky components added to new
 * objects. The bar is driven only by screen clicks: Bar() loads main outside battle, Open taps the
 * toggle and lets a second pass, and Tap works out where each button lies along the bar's angle
 * from its offset and width. Camera state is read as a string with one on/off flag per camera, and
 * colours are compared by their summed channel difference. Sky() assembles a DayOrNight with fixed
 * distances, colours and a blended skybox for the time-of-day tests.
 */
using System.Reflection;
using ORKFramework;
using UnityEngine;
using Xunit;

public class SettingsAndMotionTests
{
	/// <summary>Taps button i of a bar (0 the toggle) where its layout code puts it once open: its centre,
	/// anchor + i * width along the angle, moved onto the screen if need be (a player taps what is shown).</summary>
	internal static void Tap(Vector2 anchor, float angle, float width, int i)
	{
		// Converts degrees to radians; with angle 180 and width 50, button 2 lies 100 px left of
		// the anchor.
		float a = angle * Mathf.PI / 180f;
		Vector2 c = anchor + i * width * new Vector2(Mathf.Cos(a), Mathf.Sin(a));
		// Clamps the point 5 px inside the screen; the assertion fails if that moved the point by
		// half a button or more, so a button laid out off the screen is reported rather than
		// missed.
		Vector2 p = new Vector2(Mathf.Clamp(c.x, 5f, Screen.width - 5f), Mathf.Clamp(c.y, 5f, Screen.height - 5f));
		Assert.True((p - c).magnitude < width / 2f, "button " + i + " at " + c.x + "," + c.y + " is off the screen");
		GUI.Click(p);
		EngineHost.Step();
	}

	/// <summary>A private [SerializeField] field, set as the scene file would.</summary>
	static void Set(object o, string field, object value)
	{
		// Only instance non-public fields are searched; a wrong name makes GetField return null
		// and the SetValue call throw.
		o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
	}

	static void Near(Color expected, Color actual)
	{
		Assert.True(Mathf.Abs(expected.r - actual.r) + Mathf.Abs(expected.g - actual.g) + Mathf.Abs(expected.b - actual.b) < 0.01f, expected + " != " + actual);
	}

	static SettingManager Bar()
	{
		Game.Fresh();
		start_Game.game_start = true;
		main.in_battle = false;
		Game.Load("main");
		return Game.Find<SettingManager>("SettingManager");
	}

	static void Tap(SettingManager bar, int i) { Tap(new Vector2(Screen.width, 0f) + bar.offset, bar.angle, bar.width, i); }

	static void Open(SettingManager bar)
	{
		Tap(bar, 0);
		EngineHost.Run(1f);
	}

	[Fact]
	public void TheSettingsToggleOpensTheBarAndTheMusicButtonSavesMusicOff()
	{
		SettingManager bar = Bar();
		ORK.Music.Play();
		Open(bar);
		Tap(bar, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(GameManager.isMusic);
		Assert.False(ORK.Music.Playing);
		Assert.True(Game.Find<AudioSource>("bk_menu").mute);
	}

	[Fact]
	public void SettingsButtonsFlipSoundAndMusicChangeCameraAndOpenTheRequest()
	{
		SettingManager bar = Bar();
		// Tapped before the bar is opened, the music button has no effect and "Music" stays 1.
		Tap(bar, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Open(bar);
		Tap(bar, 3);
		// Two taps switch the music off and back on, which leaves "Music" at 1, ORK audio playing
		// and bk_menu unmuted.
		Tap(bar, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(ORK.Audio.Playing);
		Assert.False(Game.Find<AudioSource>("bk_menu").mute);
		Tap(bar, 4);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(AudioListener.pause);
		GameManager manager = Game.Find<GameManager>("GameManager");
		// While sound is paused, a new volume is saved to "vol" but AudioListener.volume stays 1;
		// unpausing then applies the saved 0.3.
		manager.sliderval.value = 0.3f;
		manager.SendMessage("Update_vol");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("vol"));
		Assert.Equal(1f, AudioListener.volume);
		Tap(bar, 4);
		Assert.False(AudioListener.pause);
		Assert.Equal(0.3f, AudioListener.volume);
		manager.sliderval.value = 0.6f;
		manager.SendMessage("Update_vol");
		Assert.Equal(0.6f, AudioListener.volume);
		changeCamera cams = Game.Find<changeCamera>("HUD");
		Tap(bar, 1);
		Assert.Equal("010", Cams(cams));
		Tap(bar, 2);
		Assert.True(GameObject.Find("request"));
		Tap(bar, 1);
		Assert.Equal("010", Cams(cams));
		Assert.Empty(EngineHost.errors);
	}

	/// <summary>Which cameras are on, e.g. "010".</summary>
	static string Cams(changeCamera cams)
	{
		string on = "";
		foreach (Camera c in cams.cameras) on += c.gameObject.activeSelf ? "1" : "0";
		return on;
	}

	[Fact]
	public void TheCKeyCyclesTheCamerasAndWraps()
	{
		Game.Fresh();
		Game.Load("main");
		changeCamera cams = Game.Find<changeCamera>("HUD");
		Assert.Equal("100", Cams(cams));
		foreach (string expected in new[] { "010", "001", "100" })
		{
			Input.PressKey(KeyCode.C);
			EngineHost.Step();
			Input.ReleaseKey(KeyCode.C);
			Assert.Equal(expected, Cams(cams));
		}
	}

	[Fact]
	public void ChangeCamWrapsAndCameraZeroIsForcedInBattleOrWhileTheCageIsDown()
	{
		Game.Fresh();
		Game.Load("main");
		changeCamera cams = Game.Find<changeCamera>("HUD");
		foreach (string expected in new[] { "010", "001", "100", "010" })
		{
			cams.Change_CAM();
			Assert.Equal(expected, Cams(cams));
		}
		main.in_battle = true;
		// In battle, Change_CAM shows camera 1 at once, but the next frame forces camera 0 back,
		// and the C key does nothing while in_battle is set; isup false forces camera 0 outside
		// battle as well.
		cams.Change_CAM();
		Assert.Equal("010", Cams(cams));
		EngineHost.Step();
		Assert.Equal("100", Cams(cams));
		Input.PressKey(KeyCode.C);
		EngineHost.Step();
		Assert.Equal("100", Cams(cams));
		main.in_battle = false;
		main.isup = false;
		cams.Change_CAM();
		EngineHost.Step();
		Assert.Equal("100", Cams(cams));
		main.isup = true;
	}

	[Fact]
	public void TheFollowCameraSitsBehindAndAboveItsTurnedTarget()
	{
		Game.Fresh();
		GameObject target = Scenes.Obj("target");
		target.transform.position = new Vector3(3f, 1f, 4f);
		target.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		SmoothFollow follow = Scenes.Obj("cam").AddComponent<SmoothFollow>();
		follow.target = target.transform;
		Set(follow, "rotationDamping", 2f);
		Set(follow, "heightDamping", 2f);
		SmoothFollow idle = Scenes.Obj("idle").AddComponent<SmoothFollow>();
		EngineHost.Run(6f);
		// After its 90° turn the target at (3, 1, 4) faces +x, so after six seconds the camera
		// sits 10 behind it on x and 5 above, at (-7, 6, 4), looking at it; the follower with no
		// target stays at the origin.
		Assert.True(Vector3.Distance(new Vector3(-7f, 6f, 4f), follow.transform.position) < 0.01f, follow.transform.position.ToString());
		Assert.True(Vector3.Distance((target.transform.position - follow.transform.position).normalized, follow.transform.forward) < 0.01f);
		Assert.True(idle.transform.position == Vector3.zero);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void TheRotatorTurnsAboutYByItsCurveTimesSpeed()
	{
		Game.Fresh();
		Rotator rotator = Scenes.Obj("spinner").AddComponent<Rotator>();
		rotator.transform.rotation = Quaternion.Euler(30f, 0f, 20f);
		rotator.speed = 50f;
		rotator.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		for (int i = 0; i < 10; i++) EngineHost.Step();
		// After ten frames the x and z tilt set on the object are gone, and only a 55° turn about
		// y remains.
		Assert.True(rotator.transform.rotation == Quaternion.Euler(0f, 55f, 0f), rotator.transform.eulerAngles.ToString());
	}

	[Fact]
	public void FaceButtonsCrossFadeTheirClipAndTheHeldMouseWeighsLayerOne()
	{
		Game.Fresh();
		GameObject face = Scenes.Obj("face");
		Animator anim = face.AddComponent<Animator>();
		FaceUpdate update = face.AddComponent<FaceUpdate>();
		update.animations = new[] { new AnimationClip { name = "smile" }, new AnimationClip { name = "angry" } };
		update.delayWeight = 0.5f;
		EngineHost.Step();
		// The click falls on the second face button, which cross-fades to the second clip,
		// "angry".
		GUI.Click(new Vector2(80f, 24f + 11f));
		EngineHost.Step();
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("angry"));
		Input.SetMouseButton(0, true);
		EngineHost.Step();
		Assert.Equal(1f, anim.GetLayerWeight(1));
		Input.SetMouseButton(0, false);
		EngineHost.Step();
		EngineHost.Step();
		// Holding the mouse gives layer 1 full weight; two frames after release it reads 0.25,
		// which is 1 × 0.5 × 0.5 with delayWeight 0.5.
		Assert.Equal(0.25f, anim.GetLayerWeight(1));
	}

	static DayOrNight Sky(float hour)
	{
		RenderSettings.skybox = new Material(Shader.Find("Atmosphere/Skybox Blended"));
		DayOrNight sky = Scenes.Obj("sky").AddComponent<DayOrNight>();
		sky.SunDis = 30f;
		sky.MoonDis = 20f;
		// The lights are built here with SunDis 30 and MoonDis 20, which the light-setup test
		// later reads back as the sun at z -30 and the moon at z 20.
		sky.MakeLightSetup();
		sky.StartTime = hour;
		sky.HasLight = sky.UseTints = sky.UseFog = sky.UseAmbientLight = true;
		sky.SunAngle = 90f;
		sky.DayColor = Color.white;
		sky.NightColor = Color.black;
		sky.DawnTint = sky.DawnFogColor = Color.red;
		sky.MorningTint = sky.MorningFogColor = Color.blue;
		sky.EveningFogColor = Color.green;
		sky.NightFogColor = Color.black;
		sky.DawnAmbientColor = Color.black;
		sky.MorningAmbientColor = Color.white;
		return sky;
	}

	[Fact]
	public void TheStartHourSetsTheBlendTheLightTheFogTheAmbientAndTheSkyTint()
	{
		Game.Fresh();
		DayOrNight sky = Sky(6f);
		EngineHost.Step();
		// Hour 6 of 24 gives a BlendValue of 0.25, and the skybox _Blend is twice that, 0.5.
		Assert.Equal(0.25f, sky.BlendValue, 0.0001f);
		Assert.Equal(0.5f, RenderSettings.skybox.GetFloat("_Blend"), 0.0001f);
		Assert.Equal(0.45f, sky.Sun.intensity, 0.0001f);
		Assert.Equal(0.45f, sky.RotatingLight.intensity, 0.0001f);
		Near(Color.gray, sky.RotatingLight.color);
		Assert.True(Quaternion.identity == sky.RotatingLight.transform.localRotation);
		// Halfway between DawnTint red and MorningTint blue gives (0.5, 0, 0.5); the fog lies
		// halfway between the matching fog colours, and the ambient halfway from black to white.
		Near(new Color(0.5f, 0f, 0.5f), RenderSettings.skybox.GetColor("_Tint"));
		Near(new Color(0.5f, 0f, 0.5f), RenderSettings.fogColor);
		Near(Color.gray, RenderSettings.ambientLight);
		Assert.True(RenderSettings.fog);
		sky.Sun = null;
		sky.WorkingCycle = true;
		EngineHost.Step();
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void AnEveningInAOneMinuteDayRunsOnAndWrapsAtMidnight()
	{
		Game.Fresh();
		DayOrNight sky = Sky(21f);
		sky.InsertOwnTime = sky.WorkingCycle = true;
		sky.Unit = DayOrNight.TimeUnit.MINUTE;
		sky.TimePerDay = 1f;
		EngineHost.Step();
		// Hour 21 alone is 0.875; one frame of a one-minute day already moves it on slightly, to
		// about 0.8757.
		Assert.Equal(0.8757f, sky.BlendValue, 0.001f);
		Assert.Equal(0.25f, RenderSettings.skybox.GetFloat("_Blend"), 0.005f);
		Assert.Equal(0.075f, sky.Sun.intensity, 0.005f);
		Near(new Color(0f, 0.75f, 0f), RenderSettings.fogColor);
		EngineHost.Run(3f);
		// Three seconds of a sixty-second day add 0.05, so 0.8757 → 0.9257.
		Assert.Equal(0.9257f, sky.BlendValue, 0.001f);
		EngineHost.Run(5f);
		// Five more seconds add about 0.083 and pass midnight, so the value wraps to just above 0,
		// and _Blend and the fog follow it from the start of the day.
		Assert.InRange(sky.BlendValue, 0f, 0.02f);
		Assert.Equal(sky.BlendValue * 2f, RenderSettings.skybox.GetFloat("_Blend"), 0.0001f);
		Near(Color.Lerp(Color.black, Color.red, sky.BlendValue * 6f), RenderSettings.fogColor);
	}

	[Fact]
	public void WithoutItsLightOrBlendedSkyboxNothingBlendsAndAnUnusedLightIsSwitchedOff()
	{
		Game.Fresh();
		DayOrNight sky = Sky(9f);
		sky.RotatingLight = null;
		RenderSettings.skybox = new Material(Shader.Find("Skybox/6 Sided"));
		RenderSettings.fogColor = Color.white;
		EngineHost.Step();
		Assert.Contains("Has Light is enabled, but there is no lightsource attached", Game.Printed);
		Assert.Contains("The skybox has no shader named SkyboxBlended", Game.Printed);
		// Without a blended skybox, _Blend stays 0 and the fog keeps the white set just before;
		// the missing parts are only printed as messages, not raised as errors.
		Assert.Equal(0f, RenderSettings.skybox.GetFloat("_Blend"));
		Assert.True(RenderSettings.fogColor == Color.white);
		Assert.Empty(EngineHost.errors);

		Game.Fresh();
		sky = Sky(12f);
		sky.MakeLightSetup();
		// Calling MakeLightSetup again still leaves a single child, with the sun at -SunDis and
		// the moon at +MoonDis on z.
		Assert.Equal(1, sky.transform.childCount);
		Assert.True(sky.Sun.transform.localPosition == new Vector3(0f, 0f, -30f));
		Assert.True(sky.Moon.transform.localPosition == new Vector3(0f, 0f, 20f));
		Assert.Equal(LightType.Directional, sky.RotatingLight.type);
		sky.HasLight = sky.UseTints = false;
		EngineHost.Step();
		Assert.False(sky.RotatingLight.gameObject.activeSelf);
		// With HasLight and UseTints off, the light's object is switched off and the tint is set
		// to (0.5, 0.5, 0.5, 0.5).
		Assert.True(RenderSettings.skybox.GetColor("_Tint") == new Color(0.5f, 0.5f, 0.5f, 0.5f));
		RenderSettings.skybox = null;
		EngineHost.Step();
		Assert.Contains("There is no skybox in the scene", Game.Printed);
		Assert.Empty(EngineHost.errors);
	}
}
