/*
 * Draws an IMGUI settings button anchored to a screen point, which slides out a rotated bar of
 * four buttons: change camera, show req_obj, toggle music and toggle sound. UpdateSettings
 * computes the anchor, Update eases rightSide toward the shown or hidden position, and DrawButtons
 * lays out every rect from the anchor, width, angle and rightSide.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// OnGUI also runs in edit mode, so in the editor it recomputes the anchor on every call and
/// alignment or offset changes show at once.
/// </summary>
[ExecuteInEditMode]
public class SettingManager : MonoBehaviour {
	public enum AlignmentScreenpoint {
		TopLeft,
		TopMiddle,
		TopRight,
		LeftMiddle,
		RightMiddle,
		BottomLeft,
		BottomMiddle,
		BottomRight
	}

	static SettingManager _instance;

	public GameObject req_obj;
	public GUISkin skin;
	public List<Texture> textures=new List<Texture>();
	public float width = 50;
	/// <summary>
	/// Horizontal slide offset of the bar: -width * 5 when hidden, -width when shown.
	/// </summary>
	float rightSide = -150;
	Rect bgrRect = new Rect ();
	Rect settingRect = new Rect ();
	public Texture bar;
	bool isShowing = false;
	public Vector2 offset = new Vector2 (0f, 0f);
	Vector2 cornerPos = new Vector2 (0f, 0f);
	Vector2 relatePosition = new Vector2 (0f, 0f);

	public static SettingManager Instance {
		get {
			if (_instance == null) {
				// Instance variable not set, attempt to find script in scene
				GameObject go = GameObject.Find ("SettingManager");
				if (!go) {	// If cannot be found create an instance of it
					go = (GameObject)Object.Instantiate (Resources.Load ("SettingManager"));
					go.name = "SettingManager";
				}
				_instance = go.GetComponent<SettingManager> ();
			}
			return _instance;
		}

	}

	public float angle = 0.0f;
	public AlignmentScreenpoint ScreenpointToAlign;
	private Vector2 pivot;


	void Start () {
		rightSide = -width * 5;
		// In the editor the bar starts at the shown position, and it is open only when
		// main.cur_lvl_num is 0 or less.
		if (Application.isEditor) {
			if (main.cur_lvl_num > 0) {
				isShowing = false;
			} else {
				isShowing = true;
			}
			rightSide = -width;
		}
		UpdateSettings ();
	}

	void Update () {
		if (isShowing) {
			// Closes 10 * deltaTime of the gap each frame. With width 50 and deltaTime 0.02, a bar
			// at -250 moves to -210 on the first frame on its way to -50.
			rightSide = Mathf.Lerp (rightSide, -width, 10f * Time.deltaTime);
		} else {
			rightSide = Mathf.Lerp (rightSide, -width * 5, 10f * Time.deltaTime);
		}
	}

	void OnGUI () {
		GUI.skin = skin;
		GUI.depth = -1;
		if (Application.isEditor) {
			UpdateSettings ();
		}
		DrawButtons ();
	}

	public void DrawButtons () {
		bgrRect.width = (width) * 5;
		bgrRect.height = (width) + 10;
		bgrRect.x = rightSide + relatePosition.x;
		bgrRect.y = -(bgrRect.height / 2) + relatePosition.y;
		settingRect.width = width;
		settingRect.height = settingRect.width;
		settingRect.x = -settingRect.width / 2 + relatePosition.x;
		settingRect.y = -settingRect.height / 2 + relatePosition.y;

		// Keeps the bar's right edge 10 px past the settings button. With width 50 at anchor x 0
		// the button spans -25 to 25, so a bar at -250 is moved to -215.
		if (bgrRect.x + bgrRect.width < settingRect.x + settingRect.width) {
			bgrRect.x = settingRect.x + settingRect.width + 10 - bgrRect.width;
		}

		// Only the bar texture is rotated about the pivot. The matrix is then restored, and the
		// buttons are placed along angle with cos and sin instead.
		Matrix4x4 matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot (angle, pivot);
		GUI.DrawTexture (bgrRect, bar);
		GUI.matrix = matrixBackup;

		Rect BtnRect;
		BtnRect = new Rect ();
		BtnRect.width = width;
		BtnRect.height = BtnRect.width;

		if (isShowing) {
			{
				Rect rect;
				rect = new Rect (BtnRect.x, BtnRect.y, BtnRect.width, BtnRect.height);
				// The first button's centre lies one width from the settings button's centre along
				// angle, and each later button steps one more width. With angle 0, width 50 and
				// anchor x 0, this centre is at x 50.
				BtnRect.x = settingRect.x + settingRect.width * (0.5f + Mathf.Cos (angle * Mathf.PI / 180f));
				BtnRect.y = settingRect.y + settingRect.width * (0.5f + Mathf.Sin (angle * Mathf.PI / 180f));
				// The (rightSide + width) shift is zero once the bar is fully shown and negative
				// while it slides, so the buttons move in with the bar.
				rect.x = BtnRect.x - BtnRect.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180f);
				rect.y = BtnRect.y - BtnRect.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180f);
				// Index 6 means textures needs at least seven entries: 0 settings, 6 camera, 5
				// req, 1/2 music on/off, 3/4 sound on/off.
				Texture txt = textures[6];
				if (GUI.Button (rect, new GUIContent (txt), "trans_button")) {
					chnge_cam ();
				}
				BtnRect.x += BtnRect.width * Mathf.Cos (angle * Mathf.PI / 180f);
				BtnRect.y += BtnRect.width * Mathf.Sin (angle * Mathf.PI / 180f);
				rect.x = BtnRect.x - BtnRect.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180f);
				rect.y = BtnRect.y - BtnRect.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180f);
				Texture txt2 =textures[5];
				if (GUI.Button (rect, new GUIContent (txt2), "trans_button")) {
					show_req ();
				}
				BtnRect.x += BtnRect.width * Mathf.Cos (angle * Mathf.PI / 180f);
				BtnRect.y += BtnRect.width * Mathf.Sin (angle * Mathf.PI / 180f);
				rect.x = BtnRect.x - BtnRect.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180f);
				rect.y = BtnRect.y - BtnRect.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180f);
				Texture music = GameManager.isMusic ? textures[1] : textures[2];
				if (GUI.Button (rect, new GUIContent (music), "trans_button")) {
					// The flag is flipped before Update_snd so that the saved value and the source
					// mutes match the new state. ORK music is then stopped or audio played.
					GameManager.isMusic = GameManager.isMusic ? false : true;
					GameManager.Update_snd ();
					if (!GameManager.isMusic) {
						ORKFramework.ORK.Music.Stop ();
					} else {
						ORKFramework.ORK.Audio.Play ();
					}
				}
					BtnRect.x += BtnRect.width * Mathf.Cos (angle * Mathf.PI / 180f);
				BtnRect.y += BtnRect.width * Mathf.Sin (angle * Mathf.PI / 180f);
				rect.x = BtnRect.x - BtnRect.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180f);
				rect.y = BtnRect.y - BtnRect.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180f);
				Texture snd = GameManager.isSoundOn ? textures[3] : textures[4];
				if (GUI.Button (rect, new GUIContent (snd), "trans_button")) {
					GameManager.isSoundOn = GameManager.isSoundOn ? false : true;
					GameManager.Update_snd ();
				}
			}
		}
		if (GUI.Button (settingRect, new GUIContent (textures[0]), "trans_button")) {
			isShowing = !isShowing;
		}
	}
		
	/// <summary>
	/// GUI y grows downward, so top anchors use y 0 and bottom anchors use Screen.height. The bar
	/// rotates about the anchor itself.
	/// </summary>
	private void UpdateSettings () {
		switch (ScreenpointToAlign) {
		case AlignmentScreenpoint.TopLeft:
			cornerPos = new Vector2 (0f, 0f);
			break;
		case AlignmentScreenpoint.TopMiddle:
			cornerPos = new Vector2 (Screen.width / 2f, 0f);
			break;
		case AlignmentScreenpoint.TopRight:
			cornerPos = new Vector2 (Screen.width, 0f);
			break;
		case AlignmentScreenpoint.LeftMiddle:
			cornerPos = new Vector2 (0f, Screen.height / 2f);
			break;
		case AlignmentScreenpoint.RightMiddle:
			cornerPos = new Vector2 (Screen.width, Screen.height / 2f);
			break;
		case AlignmentScreenpoint.BottomLeft:
			cornerPos = new Vector2 (0f, Screen.height);
			break;
		case AlignmentScreenpoint.BottomMiddle:
			cornerPos = new Vector2 (Screen.width / 2f, Screen.height);
			break;
		case AlignmentScreenpoint.BottomRight:
			cornerPos = new Vector2 (Screen.width, Screen.height);
			break;
		default:
			break;
		}

		relatePosition = cornerPos + offset;
		pivot = relatePosition;

	}

	void show_req ()
	{
		// Opening req_obj also flips isShowing, which closes the bar, since this button is only
		// drawn while the bar is shown.
		isShowing = !isShowing;
		req_obj.SetActive (true);
	}

	void chnge_cam(){
	// Expects a scene object named HUD that carries a changeCamera component.
	GameObject.Find("HUD").GetComponent<changeCamera> ().Change_CAM ();
	}
}
