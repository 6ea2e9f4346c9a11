/*
 * Draws an on-screen slide-out bar anchored to a chosen screen point: a toggle button which, when
 * opened, also shows two link buttons that open entries of urls. UpdateSettings turns
 * ScreenpointToAlign and offset into the anchor. Update eases rightSide toward an open or closed
 * target, and OnGUI lays out the bar and buttons from the anchor and rightSide on every GUI pass.
 * isShowing is shared by all three: the toggle flips it, Update picks its slide target from it,
 * and DrawButtons draws the link buttons only while it is true.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the callbacks in edit mode too, so the panel can be seen while editing.
/// </summary>
[ExecuteInEditMode]
public class WebManager : MonoBehaviour
{
  
	public UnityEngine.GUISkin skin;
	public Texture bar;
	bool isShowing;
	/// <summary>
	/// textures[0] is the toggle icon and textures[1] and [2] are the link icons, so the list needs
	/// at least three entries; its Count also sets the bar length.
	/// </summary>
	public List<Texture> textures = new List<Texture>();
	/// <summary>
	/// urls[0] is opened by the first link button and urls[1] by the second.
	/// </summary>
	public string[] urls = {"http://www.facebook.com","http://www.tweeter.com"};
	//Static
	private static WebManager _instance;
	/// <summary>
	/// In degrees; it rotates the bar around the anchor and sets the direction in which the link
	/// buttons are laid out.
	/// </summary>
	public float angle; // angle of view
	/// <summary>
	/// Side of each square button in GUI pixels; the bar length and all slide distances are
	/// multiples of it.
	/// </summary>
	public float width = 50; // width og buttons
	public AlignmentScreenpoint ScreenpointToAlign;

	/// <summary>
	/// Horizontal offset of the bar's left edge from the anchor. Update eases it toward -width when
	/// open and toward -width*(textures.Count+1) when closed.
	/// </summary>
	float rightSide = -150;
	Rect bgrRect, settingRect;
	public Vector2 offset = new Vector2(0, 0);
	public enum AlignmentScreenpoint { TopLeft,  TopMiddle,  TopRight,  LeftMiddle,  RightMiddle,  BottomLeft,  BottomMiddle,  BottomRight  }

	private Vector2 cornerPos = new Vector2(0, 0);
	private Vector2 relatePosition = new Vector2(0, 0);
	private Vector2 pivot;
	    /// <summary>
	    /// Reuses the cached component, or finds an object named "WebManager", or instantiates the
	    /// prefab of that name from Resources; renaming the clone lets a later Find match it.
	    /// </summary>
	    public static WebManager Instance {
        get {
            if (_instance == null) {
                GameObject managerObject = GameObject.Find("WebManager");



                if (!managerObject) {
                    managerObject = (GameObject)Instantiate(Resources.Load("WebManager"));
                    managerObject.name = "WebManager";
                }
                _instance = managerObject.GetComponent<WebManager>();
            }
            return _instance;
        }
    }

	// Use this for initialization
	void Start ()
	{
		// init right side
		rightSide = -width*5;
		// Outside the editor, isShowing keeps its default false and the bar starts at -width*5. In
		// the editor the bar starts at the open position, and the panel is open only while
		// main.cur_lvl_num is zero or below.
		if (Application.isEditor) {
			if (main.cur_lvl_num>0) {
				isShowing = false;
			} else {
				isShowing = true;
			}
			rightSide = -width;
		}
		UpdateSettings ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		//animantion
		if (isShowing) {
			// A Lerp factor of 10*deltaTime closes a fixed share of the remaining gap each frame,
			// about a sixth at 60 fps. With width 50 and three textures the closed target is -200.
			rightSide = Mathf.Lerp (rightSide, -width, 10 * Time.deltaTime);
		} else {
			rightSide = Mathf.Lerp (rightSide, -(width) * (textures.Count+1), 10 * Time.deltaTime);
		}
		
	
	}
	
	void OnGUI ()
	{
		// draw

		GUI.skin = skin;
		// A lower depth draws this GUI above the OnGUI output of scripts with a higher depth.
		GUI.depth = -1;
		// In the editor the anchor is recomputed on every pass, so changes to alignment, offset or
		// screen size show at once; in builds it is set only in Start.
		if (Application.isEditor) {
			UpdateSettings ();
		}
		DrawButtons ();
	}

	void DrawButtons ()
	{
		
		
		// The bar is one button longer than the number of textures, and its vertical centre sits
		// on the anchor.
		bgrRect.width = width * (textures.Count +1);
		bgrRect.height = width + 10;
		bgrRect.x = rightSide + relatePosition.x;
		bgrRect.y = -bgrRect.height / 2 + relatePosition.y;
		
		settingRect.width = width;
		settingRect.height = settingRect.width;
		settingRect.x = -settingRect.width / 2 + relatePosition.x;
		settingRect.y = -settingRect.height / 2 + relatePosition.y;
		
		
		// Keeps the right end of the closed bar 10 px past the toggle. Example: width 50, three
		// textures, anchor x 0; the closed bar's x is -200 and its right end 0 is less than 25, so
		// x becomes -25+50+10-200 = -165.
		if (bgrRect.x + bgrRect.width < settingRect.x + settingRect.width) {
			bgrRect.x = settingRect.x + settingRect.width + 10 - bgrRect.width;
		}
		
		
		// Only the bar is drawn under the rotation. Restoring the matrix leaves the buttons
		// unrotated, and they are placed with cos and sin instead.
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
		if (isShowing) {
			Rect Tmp = new Rect (myButtonRec.x, myButtonRec.y, myButtonRec.width, myButtonRec.height);
			
			// The first link button's centre lies one width from the toggle's centre along angle,
			// in radians. At angle 0 it sits one width to the right.
			myButtonRec.x = settingRect.x + settingRect.width * (1f / 2f + Mathf.Cos (angle * Mathf.PI / 180f));
			myButtonRec.y = settingRect.y + settingRect.width * (1f / 2f + Mathf.Sin (angle * Mathf.PI / 180f));
			
			// (rightSide+width) is zero when fully open and negative while closing, which pulls
			// the button back along the same direction toward the toggle.
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180);
			Texture myNewT = textures [1];
			if (GUI.Button (Tmp, new GUIContent (myNewT), "trans_button")) {
				Application.OpenURL(urls[0]);
				
			}
			
			
			// The second button's centre lies one more width along angle.
			myButtonRec.x += myButtonRec.width * Mathf.Cos (angle * Mathf.PI / 180);
			myButtonRec.y += myButtonRec.width * Mathf.Sin (angle * Mathf.PI / 180);
			
			Tmp.x = myButtonRec.x - myButtonRec.width / 2 + (rightSide + width) * Mathf.Cos (angle * Mathf.PI / 180);
			Tmp.y = myButtonRec.y - myButtonRec.height / 2 + (rightSide + width) * Mathf.Sin (angle * Mathf.PI / 180);
			Texture myNewT1 = textures [2];
			
			if (GUI.Button (Tmp, new GUIContent (myNewT1), "trans_button")) {
				Application.OpenURL(urls[1]);
			}




		}
		
		// Draw setting button
		if (GUI.Button (settingRect, new GUIContent (textures [0]), "trans_button")) {
			// The toggle is drawn after the link buttons, so it appears on top of them as they
			// slide under it.
			isShowing = !isShowing;

			
		} 
	}

	/// <summary>
	/// Maps ScreenpointToAlign to a screen point in GUI coordinates, where y grows downward, so Top
	/// means y 0 and Bottom means Screen.height.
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
		
		// The anchor places every rect and also serves as the rotation pivot.
		relatePosition = cornerPos + offset;
		pivot = relatePosition;
	}
}
