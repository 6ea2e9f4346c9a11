/*
 * Drives a day–night cycle by advancing a day fraction each frame and mapping it onto lighting and
 * scene settings. Start converts the configured day length to seconds and seeds the fraction from
 * StartTime. While WorkingCycle is set, Update calls DayCycle. DayCycle rotates and recolors the
 * attached light, fades the blended skybox, and interpolates skybox tint, fog and ambient colors
 * across six equal keyframe segments. CheckForSkybox refreshes the shared skybox material every
 * frame, and MakeLightSetup can build the light, sun and moon hierarchy that the cycle rotates.
 */
using UnityEngine;

[AddComponentMenu("Grin/Atmosphere/Day Or Night")]
public class DayOrNight : MonoBehaviour
{
	public enum TimeUnit
	{
		SECOND,
		MINUTE,
		HOUR
	}

	/// <summary>
	/// Fraction of the day in [0,1], where 0 is hour 0, so StartTime 6 gives 0.25. It is written
	/// through BlendValue, which clamps it.
	/// </summary>
	[SerializeField]
	private float m_nBlendValue;

	[SerializeField]
	private Color dayColor;

	[SerializeField]
	private Color nightColor;

	/// <summary>
	/// Tint, fog and ambient colors each form six keyframes at day fractions 0, 1/6, 2/6, 3/6, 4/6
	/// and 5/6 (night, dawn, morning, midday, dusk, evening). Night also closes the loop at 1.
	/// </summary>
	[SerializeField]
	private Color dawnTint;

	[SerializeField]
	private Color morningTint;

	[SerializeField]
	private Color middayTint;

	[SerializeField]
	private Color duskTint;

	[SerializeField]
	private Color eveningTint;

	[SerializeField]
	private Color nightTint;

	[SerializeField]
	private Color dawnFogColor;

	[SerializeField]
	private Color morningFogColor;

	[SerializeField]
	private Color middayFogColor;

	[SerializeField]
	private Color duskFogColor;

	[SerializeField]
	private Color eveningFogColor;

	[SerializeField]
	private Color nightFogColor;

	[SerializeField]
	private Color dawnAmbientColor;

	[SerializeField]
	private Color morningAmbientColor;

	[SerializeField]
	private Color middayAmbientColor;

	[SerializeField]
	private Color duskAmbientColor;

	[SerializeField]
	private Color eveningAmbientColor;

	[SerializeField]
	private Color nightAmbientColor;

	[SerializeField]
	private bool hasLight;

	[SerializeField]
	private bool insertOwnTime;

	[SerializeField]
	private bool useTints;

	[SerializeField]
	private bool useFog;

	[SerializeField]
	private bool useAmbientLight;

	[SerializeField]
	private bool workingCycle;

	[SerializeField]
	private TimeUnit unit;

	[SerializeField]
	private float blendStartValue;

	[SerializeField]
	private float startTime;

	/// <summary>
	/// Day length. In InsertOwnTime mode it is entered in Unit and rescaled to seconds once in
	/// Start; otherwise Start overwrites it with 86400.
	/// </summary>
	[SerializeField]
	private float timePerDay;

	[SerializeField]
	private Light rotatingLight;

	[SerializeField]
	private Light sun;

	[SerializeField]
	private GameObject moon;

	/// <summary>
	/// Read only by MakeLightSetup, to place the sun behind the rotating light and the moon in
	/// front of it.
	/// </summary>
	[SerializeField]
	private float sunDis;

	[SerializeField]
	private float moonDis;

	[SerializeField]
	private float sunAngle;

	[SerializeField]
	private float moonRadius;

	/// <summary>
	/// Holds the material returned by RenderSettings.skybox, so every SetFloat and SetColor call
	/// here edits the scene's skybox material.
	/// </summary>
	private Material blendedSkyBox;

	/// <summary>
	/// True only when blendedSkyBox uses the blended shader; every skybox write is gated on it.
	/// </summary>
	private bool validSkybox;

	public float SunDis
	{
		set
		{
			sunDis = value;
		}
		get
		{
			return sunDis;
		}
	}

	public float MoonDis
	{
		set
		{
			moonDis = value;
		}
		get
		{
			return moonDis;
		}
	}

	public float SunAngle
	{
		set
		{
			sunAngle = value;
		}
		get
		{
			return sunAngle;
		}
	}

	public float MoonRadius
	{
		set
		{
			moonRadius = value;
		}
		get
		{
			return moonRadius;
		}
	}

	public Light RotatingLight
	{
		set
		{
			rotatingLight = value;
		}
		get
		{
			return rotatingLight;
		}
	}

	public Light Sun
	{
		set
		{
			sun = value;
		}
		get
		{
			return sun;
		}
	}

	public GameObject Moon
	{
		set
		{
			moon = value;
		}
		get
		{
			return moon;
		}
	}

	/// <summary>
	/// Clamped to 0–24 hours. Start divides it by 24 to seed BlendValue.
	/// </summary>
	public float StartTime
	{
		set
		{
			startTime = Mathf.Clamp(value, 0f, 24f);
		}
		get
		{
			return startTime;
		}
	}

	public float TimePerDay
	{
		set
		{
			timePerDay = value;
		}
		get
		{
			return timePerDay;
		}
	}

	public float BlendStartValue
	{
		set
		{
			blendStartValue = Mathf.Clamp01(value);
		}
		get
		{
			return blendStartValue;
		}
	}

	/// <summary>
	/// DayCycle adds small increments and relies on this clamp stopping the value at exactly 1, so
	/// that its wrap check resets it to 0.
	/// </summary>
	public float BlendValue
	{
		set
		{
			m_nBlendValue = Mathf.Clamp01(value);
		}
		get
		{
			return m_nBlendValue;
		}
	}

	public Color DayColor
	{
		set
		{
			dayColor = value;
		}
		get
		{
			return dayColor;
		}
	}

	public Color NightColor
	{
		set
		{
			nightColor = value;
		}
		get
		{
			return nightColor;
		}
	}

	public TimeUnit Unit
	{
		set
		{
			unit = value;
		}
		get
		{
			return unit;
		}
	}

	public bool UseTints
	{
		set
		{
			useTints = value;
		}
		get
		{
			return useTints;
		}
	}

	public Color DawnTint
	{
		set
		{
			dawnTint = value;
		}
		get
		{
			return dawnTint;
		}
	}

	public Color MorningTint
	{
		set
		{
			morningTint = value;
		}
		get
		{
			return morningTint;
		}
	}

	public Color MiddayTint
	{
		set
		{
			middayTint = value;
		}
		get
		{
			return middayTint;
		}
	}

	public Color DuskTint
	{
		set
		{
			duskTint = value;
		}
		get
		{
			return duskTint;
		}
	}

	public Color EveningTint
	{
		set
		{
			eveningTint = value;
		}
		get
		{
			return eveningTint;
		}
	}

	public Color NightTint
	{
		set
		{
			nightTint = value;
		}
		get
		{
			return nightTint;
		}
	}

	public bool UseFog
	{
		set
		{
			useFog = value;
		}
		get
		{
			return useFog;
		}
	}

	public Color DawnFogColor
	{
		set
		{
			dawnFogColor = value;
		}
		get
		{
			return dawnFogColor;
		}
	}

	public Color MorningFogColor
	{
		set
		{
			morningFogColor = value;
		}
		get
		{
			return morningFogColor;
		}
	}

	public Color MiddayFogColor
	{
		set
		{
			middayFogColor = value;
		}
		get
		{
			return middayFogColor;
		}
	}

	public Color DuskFogColor
	{
		set
		{
			duskFogColor = value;
		}
		get
		{
			return duskFogColor;
		}
	}

	public Color EveningFogColor
	{
		set
		{
			eveningFogColor = value;
		}
		get
		{
			return eveningFogColor;
		}
	}

	public Color NightFogColor
	{
		set
		{
			nightFogColor = value;
		}
		get
		{
			return nightFogColor;
		}
	}

	public bool UseAmbientLight
	{
		set
		{
			useAmbientLight = value;
		}
		get
		{
			return useAmbientLight;
		}
	}

	public Color DawnAmbientColor
	{
		set
		{
			dawnAmbientColor = value;
		}
		get
		{
			return dawnAmbientColor;
		}
	}

	public Color MorningAmbientColor
	{
		set
		{
			morningAmbientColor = value;
		}
		get
		{
			return morningAmbientColor;
		}
	}

	public Color MiddayAmbientColor
	{
		set
		{
			middayAmbientColor = value;
		}
		get
		{
			return middayAmbientColor;
		}
	}

	public Color DuskAmbientColor
	{
		set
		{
			duskAmbientColor = value;
		}
		get
		{
			return duskAmbientColor;
		}
	}

	public Color EveningAmbientColor
	{
		set
		{
			eveningAmbientColor = value;
		}
		get
		{
			return eveningAmbientColor;
		}
	}

	public Color NightAmbientColor
	{
		set
		{
			nightAmbientColor = value;
		}
		get
		{
			return nightAmbientColor;
		}
	}

	public bool HasLight
	{
		set
		{
			hasLight = value;
		}
		get
		{
			return hasLight;
		}
	}

	public bool InsertOwnTime
	{
		set
		{
			insertOwnTime = value;
		}
		get
		{
			return insertOwnTime;
		}
	}

	public bool WorkingCycle
	{
		set
		{
			workingCycle = value;
		}
		get
		{
			return workingCycle;
		}
	}

	private void Start()
	{
		// The skybox must be resolved before the tint reset below can write to it.
		validSkybox = CheckForSkybox();
		// For example, StartTime 18 gives 0.75, which falls in the dusk-to-evening segment.
		BlendValue = StartTime / 24f;
		// With HasLight on but no light assigned, DayCycle returns right after advancing time, so
		// nothing visual changes.
		if (HasLight && !RotatingLight)
		{
			Debug.LogError("Has Light is enabled, but there is no lightsource attached");
		}
		else if (!HasLight && RotatingLight)
		{
			// Turns off an assigned light that the cycle will not drive.
			RotatingLight.gameObject.SetActive(false);
		}
		if (!UseTints && validSkybox)
		{
			// With tints off, DayCycle never writes _Tint, so a neutral grey is set once here.
			blendedSkyBox.SetColor("_Tint", new Color(0.5f, 0.5f, 0.5f, 0.5f));
		}
		if (!InsertOwnTime)
		{
			// The default day lasts 86400 seconds.
			timePerDay = 86400f;
		}
		else
		{
			switch (Unit)
			{
			case TimeUnit.SECOND:
				break;
			case TimeUnit.MINUTE:
				// For example, 20 minutes becomes 1200 seconds, so BlendValue then grows by
				// deltaTime/1200 per frame.
				timePerDay *= 60f;
				break;
			case TimeUnit.HOUR:
				timePerDay *= 3600f;
				break;
			}
		}
		// Applies the starting state at once instead of waiting for the first Update. It also
		// advances time by one frame's deltaTime.
		DayCycle();
	}

	private void Update()
	{
		// Fog is toggled every frame, so changing UseFog at runtime takes effect even while the
		// cycle is paused.
		RenderSettings.fog = UseFog;
		// Fetching the skybox again each frame picks up a skybox swapped at runtime.
		validSkybox = CheckForSkybox();
		if (WorkingCycle)
		{
			DayCycle();
		}
	}

	/// <summary>
	/// Advances the day fraction by frame time divided by day length, then derives every lighting
	/// value from that fraction. Update calls it each frame while WorkingCycle is set, and it is
	/// public for manual stepping.
	/// </summary>
	public void DayCycle()
	{
		BlendValue += Time.deltaTime / timePerDay;
		// Time has already advanced when this early exit skips all visual updates.
		if (HasLight && !RotatingLight)
		{
			return;
		}
		if (HasLight)
		{
			// The roll tilts the orbit plane by SunAngle−90 degrees, then the pitch sweeps one
			// full turn per day: fraction 0 gives −90, 0.25 gives 0 and 0.5 gives 90 degrees.
			RotatingLight.transform.localRotation = Quaternion.Euler(0f, 0f, SunAngle - 90f) * Quaternion.Euler(BlendValue * 360f - 90f, 0f, 0f);
		}
		if (BlendValue <= 0.5f)
		{
			if (validSkybox)
			{
				// _Blend rises from 0 to 1 over the first half of the day; for example, 0.25 gives
				// 0.5.
				blendedSkyBox.SetFloat("_Blend", BlendValue * 2f);
			}
			if (HasLight)
			{
				RotatingLight.color = Color.Lerp(NightColor, DayColor, BlendValue * 2f);
				if (Sun)
				{
					// Intensity is 0.9 × (2 × BlendValue). For example, 0.25 gives 0.45, and
					// midday reaches 0.9.
					Sun.intensity = BlendValue * 2f - 0.1f * BlendValue * 2f;
				}
				RotatingLight.intensity = BlendValue * 2f - 0.1f * BlendValue * 2f;
			}
			// Each segment spans 1/6 of the day. BlendValue*6 minus the segment index maps it to
			// 0–1 for Lerp; for example, 0.25*6−1 = 0.5 lies halfway from dawn to morning.
			if (BlendValue < 0.16666f)
			{
				if (UseTints && validSkybox)
				{
					blendedSkyBox.SetColor("_Tint", Color.Lerp(NightTint, DawnTint, BlendValue * 6f));
				}
				if (UseFog)
				{
					RenderSettings.fogColor = Color.Lerp(NightFogColor, DawnFogColor, BlendValue * 6f);
				}
				if (UseAmbientLight)
				{
					RenderSettings.ambientLight = Color.Lerp(NightAmbientColor, DawnAmbientColor, BlendValue * 6f);
				}
			}
			else if (0.16666f < BlendValue && BlendValue < 0.33333f)
			{
				if (UseTints && validSkybox)
				{
					blendedSkyBox.SetColor("_Tint", Color.Lerp(DawnTint, MorningTint, BlendValue * 6f - 1f));
				}
				if (UseFog)
				{
					RenderSettings.fogColor = Color.Lerp(DawnFogColor, MorningFogColor, BlendValue * 6f - 1f);
				}
				if (UseAmbientLight)
				{
					RenderSettings.ambientLight = Color.Lerp(DawnAmbientColor, MorningAmbientColor, BlendValue * 6f - 1f);
				}
			}
			else if (0.33333f < BlendValue && BlendValue < 0.5f)
			{
				if (UseTints && validSkybox)
				{
					blendedSkyBox.SetColor("_Tint", Color.Lerp(MorningTint, MiddayTint, BlendValue * 6f - 2f));
				}
				if (UseFog)
				{
					RenderSettings.fogColor = Color.Lerp(MorningFogColor, MiddayFogColor, BlendValue * 6f - 2f);
				}
				if (UseAmbientLight)
				{
					RenderSettings.ambientLight = Color.Lerp(MorningAmbientColor, MiddayAmbientColor, BlendValue * 6f - 2f);
				}
			}
		}
		// Second half of the day: the skybox and the light fade back toward night.
		if (BlendValue > 0.5f)
		{
			if (validSkybox)
			{
				// _Blend falls from 1 to 0; for example, 0.75 gives 0.5.
				blendedSkyBox.SetFloat("_Blend", 1f - (BlendValue - 0.5f) * 2f);
			}
			if (HasLight)
			{
				// The color runs from day to night across the second half; 0.75 is the halfway
				// point.
				RotatingLight.color = Color.Lerp(DayColor, NightColor, BlendValue * 2f - 1f);
				if (Sun)
				{
					// For example, 0.75 gives 1 − 0.5 − 0.15 = 0.35.
					Sun.intensity = 1f - (BlendValue - 0.5f) * 2f - 0.1f * BlendValue * 2f;
				}
				RotatingLight.intensity = 1f - (BlendValue - 0.5f) * 2f - 0.1f * BlendValue * 2f;
			}
			if (BlendValue < 0.66666f)
			{
				if (UseTints && validSkybox)
				{
					blendedSkyBox.SetColor("_Tint", Color.Lerp(MiddayTint, DuskTint, BlendValue * 6f - 3f));
				}
				if (UseFog)
				{
					RenderSettings.fogColor = Color.Lerp(MiddayFogColor, DuskFogColor, BlendValue * 6f - 3f);
				}
				if (UseAmbientLight)
				{
					RenderSettings.ambientLight = Color.Lerp(MiddayAmbientColor, DuskAmbientColor, BlendValue * 6f - 3f);
				}
			}
			else if (0.66666f < BlendValue && BlendValue < 0.83333f)
			{
				if (UseTints && validSkybox)
				{
					blendedSkyBox.SetColor("_Tint", Color.Lerp(DuskTint, EveningTint, BlendValue * 6f - 4f));
				}
				if (UseFog)
				{
					RenderSettings.fogColor = Color.Lerp(DuskFogColor, EveningFogColor, BlendValue * 6f - 4f);
				}
				if (UseAmbientLight)
				{
					RenderSettings.ambientLight = Color.Lerp(DuskAmbientColor, EveningAmbientColor, BlendValue * 6f - 4f);
				}
			}
			else if (BlendValue < 1f)
			{
				if (UseTints && validSkybox)
				{
					blendedSkyBox.SetColor("_Tint", Color.Lerp(EveningTint, NightTint, BlendValue * 6f - 5f));
				}
				if (UseFog)
				{
					RenderSettings.fogColor = Color.Lerp(EveningFogColor, NightFogColor, BlendValue * 6f - 5f);
				}
				if (UseAmbientLight)
				{
					RenderSettings.ambientLight = Color.Lerp(EveningAmbientColor, NightAmbientColor, BlendValue * 6f - 5f);
				}
			}
		}
		// Because BlendValue is clamped, the value stops at exactly 1, and the day restarts from 0
		// (hour 0) on this frame.
		if (BlendValue >= 1f)
		{
			BlendValue = 0f;
		}
	}

	/// <summary>
	/// Builds the hierarchy that DayCycle animates: a directional shadow-casting light under this
	/// object, with a point-light sun and a moon sphere as its children so both orbit as the light
	/// rotates. It returns early if a "Shadow Caster" child already exists, so repeated calls do
	/// not duplicate it.
	/// </summary>
	public void MakeLightSetup()
	{
		if (transform.FindChild("Shadow Caster"))
		{
			return;
		}
		Debug.Log("Made light setup");
		GameObject shadowCaster = new GameObject("Shadow Caster");
		shadowCaster.AddComponent<Light>();
		shadowCaster.GetComponent<Light>().type = LightType.Directional;
		shadowCaster.transform.parent = transform;
		shadowCaster.transform.position = shadowCaster.transform.parent.position;
		shadowCaster.GetComponent<Light>().shadows = LightShadows.Soft;
		GameObject sunObject = new GameObject("Sun");
		sunObject.AddComponent<Light>();
		sunObject.GetComponent<Light>().type = LightType.Point;
		sunObject.transform.parent = shadowCaster.transform;
		// The sun sits at −SunDis and the moon at +MoonDis on the local z axis, on opposite sides
		// of the pivot.
		sunObject.transform.localPosition = new Vector3(0f, 0f, -SunDis);
		// The flare and the moon material are loaded from Resources by name.
		sunObject.GetComponent<Light>().flare = (Flare)Resources.Load("Cold Clear Sun");
		GameObject moonObject = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		moonObject.name = "Moon";
		moonObject.transform.parent = shadowCaster.transform;
		moonObject.transform.localPosition = new Vector3(0f, 0f, MoonDis);
		moonObject.GetComponent<Renderer>().material = Resources.Load("Moon") as Material;
		moonObject.GetComponent<MeshRenderer>().castShadows = false;
		moonObject.GetComponent<MeshRenderer>().receiveShadows = false;
		// These assignments point the properties at the new objects, so DayCycle drives this rig
		// from then on.
		Sun = sunObject.GetComponent<Light>();
		Moon = moonObject;
		RotatingLight = shadowCaster.GetComponent<Light>();
	}

	/// <summary>
	/// Caches RenderSettings.skybox in blendedSkyBox even when the check fails. It returns true
	/// only when a skybox exists and uses the "Atmosphere/Skybox Blended" shader that the _Blend
	/// and _Tint writes target; otherwise it logs the reason and returns false.
	/// </summary>
	public bool CheckForSkybox()
	{
		blendedSkyBox = RenderSettings.skybox;
		if (!blendedSkyBox)
		{
			Debug.Log("There is no skybox in the scene");
			return false;
		}
		if (!blendedSkyBox.shader.name.Equals("Atmosphere/Skybox Blended"))
		{
			Debug.Log("The skybox has no shader named SkyboxBlended");
			return false;
		}
		return true;
	}
}
