/*
 * Repeats WebManager's anchored slide-out layout, with a bar of fixed length and seven action
 * buttons behind a toggle. Five of the buttons close the panel and run a coroutine. Each coroutine
 * waits for the end of the frame, copies the screen into a texture, passes it to a share call with
 * a message ending in app_URL, and then destroys the texture. A sixth button sends mail through
 * UM_ShareUtility, and the seventh saves a screenshot to the gallery and reports the result
 * through OnImageSaved. isShowing2 links the toggle, Update's slide target and DrawButtons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;







[ExecuteInEditMode]
public class my_sharing : MonoBehaviour
{
  
	public UnityEngine.GUISkin skin;
	public Texture bar;
	bool isShowing2;
	//Static
	private static SettingManager _instance;
	public float angle; // angle of view
	public float width = 50; // width og buttons
	public AlignmentScreenpoint ScreenpointToAlign;
	/// <summary>
	/// textures[0] is the toggle icon and textures[1] to [7] are the seven action icons, so the
	/// list needs eight entries.
	/// </summary>
	public List<Texture> textures = new List<Texture>();

	/// <summary>
	/// Set in Start and appended after a newline to every shared or mailed message.
	/// </summary>
	string app_URL;
	/// <summary>
	/// Here both the starting value and the closed target are -width*5, whatever textures.Count is.
	/// </summary>
	float rightSide = -100;
	Rect bgrRect, settingRect;
	public Vector2 offset = new Vector2(0, 0);
	public enum AlignmentScreenpoint { TopLeft,  TopMiddle,  TopRight,  LeftMiddle,  RightMiddle,  BottomLeft,  BottomMiddle,  BottomRight  }
	//Reference point
	private Vector2 cornerPos = new Vector2 (0, 0);
	private Vector2 relatePosition = new Vector2 (0, 0);
	private Vector2 pivot;


	/// <summary>
	/// Caches and returns the SettingManager component of an object named "SettingManager". If no
	/// such object exists, it instantiates the prefab from Resources and renames it.
	/// </summary>
	public static SettingManager Instance {
		get {
			if (_instance == null) {
				GameObject managerObject = GameObject.Find ("SettingManager");

				
				
				if (!managerObject) {
					managerObject = (GameObject)Instantiate (Resources.Load ("SettingManager"));
					managerObject.name = "SettingManager";
				}
				_instance = managerObject.GetComponent<SettingManager> ();
			}
			return _instance;
		}
	}
	
	
	// Use this for initialization
	void Start ()
	{
		app_URL="https://app.example/share";

		// init right side
		rightSide = -width*5;
		// Outside the editor the panel starts closed at -width*5. In the editor it starts at the
		// open position, and it is open only while main.cur_lvl_num is zero or below.
		if (Application.isEditor) {
			if (main.cur_lvl_num>0) {
				isShowing2 = false;
			} else {
				isShowing2 = true;
			}
			rightSide = -width;
		}
		UpdateSettings ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		//animantion
		if (isShowing2) {
			rightSide = Mathf.Lerp (rightSide, -width, 10 * Time.deltaTime);
		} else {
			// The closed target equals the bar's own length. With width 50 the bar heads for -250,
			// and the clamp in DrawButtons then pins it just past the toggle.
			rightSide = Mathf.Lerp (rightSide, -(width*5)  *1, 10 * Time.deltaTime);
		}
		
		
	}
	
	void OnGUI ()
	{
		// draw
		
		GUI.skin = skin;
		GUI.depth = -1;
		if (Application.isEditor) {
			UpdateSettings ();
		}
		DrawButtons ();
	}
	
	public void DrawButtons ()
	{
		// The bar length is fixed at five widths, whatever textures.Count is.
		bgrRect.width   = width * 5;
		bgrRect.height  = width + 10;
		bgrRect.x = rightSide + relatePosition.x;
		bgrRect.y = -bgrRect.height / 2 + relatePosition.y;
		
		settingRect.width  = width;
		settingRect.height = settingRect.width;
		settingRect.x = -settingRect.width / 2 + relatePosition.x;
		settingRect.y = -settingRect.height / 2 + relatePosition.y;
		
		
		// Example: width 50, anchor x 0, closed bar at -250 with its right end at 0, which is less
		// than 25, so x becomes -25+50+10-250 = -215 and the right end sits at 35.
		if (bgrRect.x + bgrRect.width < settingRect.x + settingRect.width) {
			bgrRect.x = settingRect.x + settingRect.width + 10 - bgrRect.width;
		}
		
		
		// Only the bar is rotated. The saved matrix is restored before the buttons are drawn, and
		// they follow angle through cos and sin.
		Matrix4x4 mym = GUI.matrix;
		GUIUtility.RotateAroundPivot (angle, pivot);
		
		// draw background bar
		GUI.DrawTexture (bgrRect, bar);
		
		// restore the GUI.matrix so things are back to how they were
		GUI.matrix = mym;
		


		
		Rect myButtonRec;
		
		myButtonRec = new Rect ();
		myButtonRec.width = width;
		myButtonRec.height = myButtonRec.width;
		
		// add moreButtons, when panel is shown
		if (isShowing2) {
			Rect Tmp = new Rect (myButtonRec.x, myButtonRec.y, myButtonRec.width, myButtonRec.height);
			
			// The first action button's centre lies one width from the toggle's centre along
			// angle, in radians.
			myButtonRec.x = settingRect.x + settingRect.width * (1f / 2f + Mathf.Cos (angle * Mathf.PI / 180f));
			myButtonRec.y = settingRect.y + settingRect.width * (1f / 2f + Mathf.Sin (angle * Mathf.PI / 180f));
			
			// (rightSide+width) is zero when open and negative while closing, sliding the button
			// back toward the toggle.
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180);
			// All seven action textures are read before any button is drawn, so a list with fewer
			// than eight entries throws as soon as the panel is open.
			Texture myNewT = textures [1];

			Texture myNewT2 = textures [2];

			Texture myNewT3 = textures [3];
			
			Texture myNewT4 = textures [4];

			
			Texture myNewT5 = textures [5];
			
			Texture myNewT6 = textures [6];
			Texture myNewT7 = textures[7];
			
			// Each action button first flips isShowing2, which closes the panel, and then starts
			// its action; this one goes through native_share.
			if (GUI.Button (Tmp, new GUIContent (myNewT), "trans_button")) {
				// link to share application

				isShowing2 = !isShowing2;
				native_share();


			}


			
			// Each further button steps one width along angle, so the seventh centre is seven
			// widths from the toggle's centre.
			myButtonRec.x += myButtonRec.width * Mathf.Cos (angle * Mathf.PI / 180);
			myButtonRec.y += myButtonRec.width * Mathf.Sin (angle * Mathf.PI / 180);
			
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180);
			
			if (GUI.Button (Tmp, new GUIContent (myNewT2), "trans_button")) {
				isShowing2 = !isShowing2;
				StartCoroutine (PostFBScreenshot ());
			}



			myButtonRec.x += myButtonRec.width * Mathf.Cos (angle * Mathf.PI / 180);
			myButtonRec.y += myButtonRec.width * Mathf.Sin (angle * Mathf.PI / 180);

			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos(angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin(angle * Mathf.PI / 180);
			
			if (GUI.Button (Tmp, new GUIContent (myNewT3), "trans_button")) {
				isShowing2 = !isShowing2;
				StartCoroutine (PostTwitterScreenshot ());
			}


			myButtonRec.x += myButtonRec.width * Mathf.Cos (angle * Mathf.PI / 180);
			myButtonRec.y += myButtonRec.width * Mathf.Sin (angle * Mathf.PI / 180);
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos(angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin(angle * Mathf.PI / 180);
			
			if (GUI.Button (Tmp, new GUIContent (myNewT4), "trans_button")) {
				isShowing2 = !isShowing2;
				StartCoroutine (PostinstaScreenshot ());
			}



			myButtonRec.x += myButtonRec.width * Mathf.Cos (angle * Mathf.PI / 180);
			myButtonRec.y += myButtonRec.width * Mathf.Sin (angle * Mathf.PI / 180);
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos(angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin(angle * Mathf.PI / 180);
			
			if (GUI.Button (Tmp, new GUIContent (myNewT5), "trans_button")) {
				isShowing2 = !isShowing2;
				StartCoroutine (GoogleShare ());
			}


			myButtonRec.x += myButtonRec.width * Mathf.Cos (angle * Mathf.PI / 180);
			myButtonRec.y += myButtonRec.width * Mathf.Sin (angle * Mathf.PI / 180);
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos(angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin(angle * Mathf.PI / 180);
			
			if (GUI.Button (Tmp, new GUIContent (myNewT6), "trans_button")) {
				isShowing2 = !isShowing2;
				// Sends a subject, a body ending in app_URL and a comma-separated recipient
				// string. No screenshot is attached.
				UM_ShareUtility.SendMail( "Haunted Bird Screen Shot",  "This is My Haunted Bird ScreehShot \n " + app_URL, "your_mail@mail.example, support@mail.example" );

			}
			



			myButtonRec.x += myButtonRec.width * Mathf.Cos (angle * Mathf.PI / 180);
			myButtonRec.y += myButtonRec.width * Mathf.Sin (angle * Mathf.PI / 180);
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos(angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin(angle * Mathf.PI / 180);
			
			if (GUI.Button (Tmp, new GUIContent (myNewT7), "trans_button")) {
				isShowing2 = !isShowing2;

				// The handler is attached before the save request and detaches itself in
				// OnImageSaved, so each result removes the handler added for it.
				AndroidCamera.instance.OnImageSaved += OnImageSaved;
				AndroidCamera.instance.SaveScreenshotToGallery(string.Empty);
			
			}


			
			
			
		}
		
		// Draw setting button
		if (GUI.Button (settingRect, new GUIContent (textures [0]), "trans_button")) {
			// Drawn last, so the toggle sits on top of the sliding buttons.
			isShowing2 = !isShowing2;


		} 
	}
	/// <summary>
	/// The same anchor mapping as in WebManager: GUI y grows downward, and the pivot equals the
	/// anchor.
	/// </summary>
	void UpdateSettings ()
	{
		//get corner position
		switch (ScreenpointToAlign) {
		case AlignmentScreenpoint.TopLeft:
			cornerPos = new Vector2 (0, 0);
			break;	
		case AlignmentScreenpoint.TopMiddle:
			cornerPos = new Vector2 (Screen.width / 2f, 0);
			break;	
		case AlignmentScreenpoint.TopRight:
			cornerPos = new Vector2 (Screen.width, 0);
			break;	
		case AlignmentScreenpoint.LeftMiddle:
			cornerPos = new Vector2 (0, Screen.height / 2f);
			break;	
		case AlignmentScreenpoint.RightMiddle:
			cornerPos = new Vector2 (Screen.width, Screen.height / 2f);
			break;	
		case AlignmentScreenpoint.BottomLeft:
			cornerPos = new Vector2 (0, Screen.height);
			break;	
		case AlignmentScreenpoint.BottomMiddle:
			cornerPos = new Vector2 (Screen.width / 2f, Screen.height);
			break;	
		case AlignmentScreenpoint.BottomRight:
			cornerPos = new Vector2 (Screen.width, Screen.height);
			break;	
		}
		
		relatePosition = cornerPos + offset;
		pivot = relatePosition;
	}




	/// <summary>
	/// Starts PostScreenshot as a coroutine, so the capture happens after the frame finishes rather
	/// than during the GUI pass.
	/// </summary>
	void native_share(){
		
		
		StartCoroutine(PostScreenshot());
	}
	
	/// <summary>
	/// Waits for the end of the frame so ReadPixels reads the rendered screen. It copies the whole
	/// screen into an RGB24 texture without mipmaps, uploads it with Apply, hands it to ShareMedia
	/// with a title and message, and destroys it once that call returns.
	/// </summary>
	IEnumerator PostScreenshot() {
		yield return new WaitForEndOfFrame();

		// These locals hold the screen size and hide the width field inside this coroutine.
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		UM_ShareUtility.ShareMedia ("Haunted Bird", "My Haunted Bird ScreehShot \n " + app_URL, tex);
		Destroy (tex);
	}

	/// <summary>
	/// The same capture sequence as PostScreenshot, handed to TwitterShare with the message only.
	/// </summary>
	IEnumerator PostTwitterScreenshot() {
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		UM_ShareUtility.TwitterShare( "My Haunted Bird ScreehShot \n " + app_URL , tex );
		Destroy(tex);
	}
	/// <summary>
	/// The same capture sequence, handed to FacebookShare.
	/// </summary>
	IEnumerator PostFBScreenshot() {
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		UM_ShareUtility.FacebookShare( "My Haunted Bird ScreehShot \n " + app_URL , tex );
		Destroy(tex);
	}

	/// <summary>
	/// The same capture sequence, handed to InstagramShare.
	/// </summary>
	IEnumerator PostinstaScreenshot() {
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		UM_ShareUtility.InstagramShare( "My Haunted Bird ScreehShot \n " + app_URL , tex );
		Destroy(tex);
	}


	/// <summary>
	/// The same capture sequence, handed to AndroidSocialGate.StartGooglePlusShare.
	/// </summary>
	IEnumerator GoogleShare() {
		yield return new WaitForEndOfFrame();

		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		AndroidSocialGate.StartGooglePlusShare( "My Haunted Bird ScreehShot \n " + app_URL  , tex );
		Destroy(tex);
	}


	/// <summary>
	/// Detaches itself first, then shows a popup and sets the status bar text depending on
	/// result.IsSucceeded.
	/// </summary>
	private void OnImageSaved(GallerySaveResult result) {

		AndroidCamera.instance.OnImageSaved -= OnImageSaved;
		
		if(result.IsSucceeded) {
			AN_PoupsProxy.showMessage("Saved", "Image saved to gallery ");
			SA_StatusBar.text = "Image saved to gallery";
		} else {
			AN_PoupsProxy.showMessage("Failed", "Image save to gallery failed");
			SA_StatusBar.text = "Image save to gallery failed";
		}
	}







}
