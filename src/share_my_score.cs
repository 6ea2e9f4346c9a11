/*
 * Draws a rotatable immediate-mode share bar anchored to a screen point. A toggle button sits at
 * the anchor, and when open a strip of seven buttons slides out along the rotation angle; each
 * captures the screen for sharing, sends mail or saves to the gallery. UpdateSettings turns the
 * alignment and offset into relatePosition and pivot, Update eases rightSide toward the open or
 * closed position, and DrawButtons reads both on every OnGUI pass. Screenshot coroutines wait for
 * end of frame before reading pixels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode]
public class share_my_score : MonoBehaviour {
	private string app_URL;
	public GUISkin skin;
	public Texture bar;
	private static SettingManager _instance;
	public static SettingManager Instance {
		get {
			// Lazily finds a scene object by that name, instantiating the resource prefab when
			// none exists, then caches its SettingManager component so later reads return the
			// cache.
			if (_instance == null) {
				GameObject go = GameObject.Find("SettingManager");
				if (!go) {
					go = (GameObject)Instantiate(Resources.Load("SettingManager"));
					go.name = "SettingManager";
				}
				_instance = go.GetComponent<SettingManager>();
			}
			return _instance;
		}
	}

	public float angle; //--- the angle in which the panel will be rotated
	public enum AlignmentScreenpoint
	{
		TopLeft,
		TopMiddle,
		TopRight,
		LeftMiddle,
		RightMiddle,
		BottomLeft,
		BottomMiddle,
		BottomRight
	};
	public AlignmentScreenpoint ScreenpointToAlign;
	Vector2 pivot; //--- will be transformed from the screenpoint

	/// <summary>
	/// DrawButtons indexes 0 through 7, so the list needs at least eight entries.
	/// </summary>
	public List <Texture> textures = new List<Texture>(); // 0 ... the main button , 1 ... sharenative, 2 ... fb , 3 ... twitter , 4 ... instagram , 5 ... google , 6 ... email , 7 ... gallery
	/// <summary>
	/// Side length of every button; the bar is five widths long and one width plus ten pixels high.
	/// </summary>
	public float width = 50;

	/// <summary>
	/// Whether the button strip is open; flipped by the toggle button.
	/// </summary>
	bool isShowing2 = true;
	/// <summary>
	/// Slide offset of the bar, eased between -width when open and -5*width when closed.
	/// </summary>
	float rightSide = -100;
	Rect bgrRect = new Rect();
	Rect settingRect = new Rect();

	public Vector2 offset = new Vector2(0, 0); //--- for the top left corner
	Vector2 cornerPos = new Vector2(0, 0);
	Vector2 relatePosition = new Vector2(0, 0); //--- the new position if we moved this control

	// Use this for initialization
	void Start () {
		app_URL = "https://game.example/share";
		isShowing2 = true;
		// Starts fully slid in, e.g. -250 for width 50; in the editor it starts open at -width
		// instead.
		rightSide = -width*5;
		if (Application.isEditor) {
			if(main.cur_lvl_num>0){
				isShowing2 = true;
			}else{
				isShowing2 = true;
			}
			rightSide = -width;
		}
		// Runs once here; in the editor OnGUI reruns it each pass so inspector changes to
		// alignment or offset show at once.
		UpdateSettings();
	}
	// Update is called once per frame
	void Update () {		
		if (isShowing2) {
			// A lerp factor of 10*deltaTime closes about a sixth of the remaining gap per frame at
			// 60 fps, giving an ease-out slide.
			rightSide = Mathf.Lerp (rightSide, -width - 0, 10 * Time.deltaTime);
		} else {
			rightSide = Mathf.Lerp (rightSide, -width*5- 0, 10 * Time.deltaTime);
		}
	}
	void OnGUI(){
		GUI.skin = skin;
		// Negative depth draws this GUI above controls with higher depth.
		GUI.depth = -1;
		if (Application.isEditor) {
			UpdateSettings();
		}
		DrawButtons();
	}

	public void DrawButtons()
	{	
		bgrRect.width = width*5;
		bgrRect.height = width + 10;
		bgrRect.x = rightSide + relatePosition.x;
		bgrRect.y = -bgrRect.height*0.5f + relatePosition.y;

		settingRect.width = width ;
		settingRect.height = settingRect.width;
		settingRect.x =-settingRect.width*0.5f + relatePosition.x;
		settingRect.y = -settingRect.height*0.5f + relatePosition.y;

		// Keeps the bar's right end at least 10 pixels past the toggle. Example: width 50,
		// relatePosition.x 0, rightSide -250 gives bar end 0 and toggle end 25, so bar x becomes
		// 25+10-250 = -215.
		if (bgrRect.x + bgrRect.width < settingRect.x + settingRect.width) {
			bgrRect.x = (settingRect.x + settingRect.width)+10 - bgrRect.width;
		}
		// Only the background bar is drawn rotated; the matrix is restored so buttons are drawn
		// unrotated, with their positions rotated by hand using cos and sin of angle.
		Matrix4x4 rotaionMatrix = GUI.matrix; // backup

		GUIUtility.RotateAroundPivot(angle, pivot);
		GUI.DrawTexture (bgrRect,bar);

		GUI.matrix = rotaionMatrix; // restore

		Rect btnRect = new Rect();
		btnRect.width = width;
		btnRect.height = btnRect.width;
		if (isShowing2) {
			Rect rect = new Rect (btnRect.x, btnRect.y, btnRect.width, btnRect.height);
			// Button centres step one width at a time along the angle, starting 1.5 widths from
			// the toggle's left or top edge; rect then shifts by rightSide+width along that
			// direction, which is zero when fully open, so buttons slide with the bar. Example:
			// angle 0, width 50, anchor (0,0) gives centre (50,0) and rect at (25,-25).
			btnRect.x = settingRect.x + settingRect.width * (0.5f + Mathf.Cos(angle*Mathf.PI/180));
			btnRect.y = settingRect.y + settingRect.width * (0.5f + Mathf.Sin(angle*Mathf.PI/180));
			rect.x = btnRect.x - btnRect.width*0.5f + (rightSide + width)*Mathf.Cos(angle*Mathf.PI/180);
			rect.y = btnRect.y - btnRect.height*0.5f + (rightSide + width)*Mathf.Sin(angle*Mathf.PI/180);
			Texture tex0 = textures [1];
			Texture tex1 = textures [2];
			Texture tex2 = textures [3];
			Texture tex3 = textures [4];
			Texture tex4 = textures [5];
			Texture tex5 = textures [6];
			Texture tex6 = textures [7];
			// The trans_button style is looked up in the assigned skin.
			if (GUI.Button (rect, new GUIContent (tex0), "trans_button")) {
				native_share ();
			}
			btnRect.x += btnRect.width * Mathf.Cos(angle*Mathf.PI/180);
			btnRect.y += btnRect.width * Mathf.Sin(angle*Mathf.PI/180);
			rect.x = btnRect.x - btnRect.width*0.5f + (rightSide + width)*Mathf.Cos(angle*Mathf.PI/180);
			rect.y = btnRect.y - btnRect.height*0.5f + (rightSide + width)*Mathf.Sin(angle*Mathf.PI/180);
			if (GUI.Button (rect, new GUIContent (tex1), "trans_button")) {
				StartCoroutine (PostFBScreenshot ());
			}

			btnRect.x += btnRect.width * Mathf.Cos(angle*Mathf.PI/180) ;
			btnRect.y += btnRect.width * Mathf.Sin(angle*Mathf.PI/180) ;
			rect.x = btnRect.x - btnRect.width*0.5f + (rightSide + width)*Mathf.Cos(angle*Mathf.PI/180);
			rect.y = btnRect.y - btnRect.height*0.5f + (rightSide + width)*Mathf.Sin(angle*Mathf.PI/180);
			if (GUI.Button (rect, new GUIContent (tex2), "trans_button")) {
				StartCoroutine (PostTwitterScreenshot ());
			}

			btnRect.x += btnRect.width *Mathf.Cos(angle*Mathf.PI/180);
			btnRect.y +=btnRect.width*Mathf.Sin(angle*Mathf.PI/180) ;
			rect.x = btnRect.x - btnRect.width*0.5f + (rightSide + width)*Mathf.Cos(angle*Mathf.PI/180);
			rect.y = btnRect.y - btnRect.height*0.5f + (rightSide + width)*Mathf.Sin(angle*Mathf.PI/180);
			if (GUI.Button (rect, new GUIContent (tex3), "trans_button")) {
				StartCoroutine (PostinstaScreenshot ());
			}

			btnRect.x += btnRect.width *Mathf.Cos(angle*Mathf.PI/180);
			btnRect.y += btnRect.width*Mathf.Sin(angle*Mathf.PI/180) ;
			rect.x = btnRect.x - btnRect.width*0.5f + (rightSide + width)*Mathf.Cos(angle*Mathf.PI/180);
			rect.y = btnRect.y - btnRect.height*0.5f + (rightSide + width)*Mathf.Sin(angle*Mathf.PI/180);
			if (GUI.Button (rect, new GUIContent (tex4), "trans_button")) {
				StartCoroutine (GoogleShare ());
			}
			btnRect.x += btnRect.width *Mathf.Cos(angle*Mathf.PI/180);
			btnRect.y += btnRect.width*Mathf.Sin(angle*Mathf.PI/180) ;
			rect.x = btnRect.x - btnRect.width*0.5f + (rightSide + width)*Mathf.Cos(angle*Mathf.PI/180);
			rect.y = btnRect.y - btnRect.height*0.5f + (rightSide + width)*Mathf.Sin(angle*Mathf.PI/180);
			if (GUI.Button (rect, new GUIContent (tex5), "trans_button")) {
				// Mail sends text only with the link appended; no screenshot is captured.
				UM_ShareUtility.SendMail("Haunted Bird Screen Shot", "This is My Haunted Bird Score \n "+app_URL, "your_mail1@mail.example, contact@mail.example");
			}
			btnRect.x += btnRect.width *Mathf.Cos(angle*Mathf.PI/180);
			btnRect.y += btnRect.width*Mathf.Sin(angle*Mathf.PI/180) ;
			rect.x = btnRect.x - btnRect.width*0.5f + (rightSide + width)*Mathf.Cos(angle*Mathf.PI/180);
			rect.y = btnRect.y - btnRect.height*0.5f + (rightSide + width)*Mathf.Sin(angle*Mathf.PI/180);
			if (GUI.Button (rect, new GUIContent (tex6), "trans_button")) {
				// The handler is subscribed before the save starts so the result is received;
				// OnImageSaved removes it again.
				AndroidCamera.instance.OnImageSaved += OnImageSaved;
				AndroidCamera.instance.SaveScreenshotToGallery(string.Empty);
			}
		}//setting button
		// The toggle is drawn after the strip, so it renders on top; flipping isShowing2 makes
		// Update ease rightSide to the other end.
		if (GUI.Button (settingRect, new GUIContent (textures[0]),"trans_button"))
		{		
			isShowing2 = !isShowing2;
		}
	}


	private void UpdateSettings()
	{
		// Maps the alignment to a screen point in GUI coordinates, where y grows downward from the
		// top edge; the default case leaves cornerPos unchanged.
		switch (ScreenpointToAlign)
		{
		case AlignmentScreenpoint.TopLeft:
			cornerPos = new Vector2(0, 0);
			break;

		case AlignmentScreenpoint.TopMiddle:
			cornerPos = new Vector2(Screen.width / 2f, 0);
			break;

		case AlignmentScreenpoint.TopRight:
			cornerPos = new Vector2(Screen.width, 0);
			break;

		case AlignmentScreenpoint.LeftMiddle:
			cornerPos = new Vector2(0, Screen.height / 2f);
			break;

		case AlignmentScreenpoint.RightMiddle:
			cornerPos = new Vector2(Screen.width, Screen.height / 2f);
			break;

		case AlignmentScreenpoint.BottomLeft:
			cornerPos = new Vector2(0, Screen.height);
			break;

		case AlignmentScreenpoint.BottomMiddle:
			cornerPos = new Vector2(Screen.width / 2f, Screen.height);
			break;

		case AlignmentScreenpoint.BottomRight:
			cornerPos = new Vector2(Screen.width, Screen.height);
			break;

		default:
			break;
		}

		relatePosition = cornerPos + offset;
		// The toggle is centred on relatePosition, so the bar rotates around the toggle's centre.
		pivot = relatePosition; //-- this is our pivot to transform from
	}

	private void native_share(){
		StartCoroutine (PostScreenshot ());
	}
	/// <summary>
	/// Waiting for end of frame lets ReadPixels capture the fully rendered frame; the texture is
	/// destroyed right after the share call returns.
	/// </summary>
	IEnumerator PostScreenshot () {yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);  
		// Read screen contents into the texture  
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);  
		tex.Apply ();
		UM_ShareUtility.ShareMedia("Haunted Bird", "My Haunted Bird Score \n "+app_URL, tex);
		Destroy (tex);
	}

	/// <summary>
	/// Same capture steps as PostScreenshot, passing the texture to the Twitter share call.
	/// </summary>
	IEnumerator PostTwitterScreenshot () {yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);  
		// Read screen contents into the texture  
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);  
		tex.Apply ();
		UM_ShareUtility.TwitterShare( "My Haunted Bird Score \n "+app_URL, tex);
		Destroy (tex);
	}

	/// <summary>
	/// Same capture steps, passing the texture to the Facebook share call.
	/// </summary>
	IEnumerator PostFBScreenshot () { yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height; 
		// Create a texture the size of the screen, RGB24 format
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);  
		// Read screen contents into the texture  
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);  
		tex.Apply ();
		UM_ShareUtility.FacebookShare( "My Haunted Bird Score \n "+app_URL, tex);
		Destroy (tex);
	}

	/// <summary>
	/// Same capture steps, passing the texture to the Instagram share call.
	/// </summary>
	IEnumerator PostinstaScreenshot () {yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);  
		// Read screen contents into the texture  
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);  
		tex.Apply ();
		UM_ShareUtility.InstagramShare("My Haunted Bird Score \n "+app_URL, tex);
		Destroy (tex);
	}

	/// <summary>
	/// Same capture steps, passing the texture to the Google+ share through the Android social
	/// gate.
	/// </summary>
	IEnumerator GoogleShare () {yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);  
		// Read screen contents into the texture  
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);  
		tex.Apply ();


		AndroidSocialGate.StartGooglePlusShare ("My Haunted Bird Score \n "+app_URL, tex);
		Destroy (tex);
	}

	/// <summary>
	/// Unsubscribes first so each gallery press handles a single result, then reports success or
	/// failure in both a popup and the status bar.
	/// </summary>
	void OnImageSaved(GallerySaveResult result) {
		AndroidCamera.instance.OnImageSaved -= OnImageSaved;
		if(result.IsSucceeded) {
			AN_PoupsProxy.showMessage("Saved", "Image saved to gallery " );
			SA_StatusBar.text = "Image saved to gallery";
		} else {
			AN_PoupsProxy.showMessage("Failed", "Image save to gallery failed" );  
			SA_StatusBar.text = "Image save to gallery failed"; 
		}
	}
}
