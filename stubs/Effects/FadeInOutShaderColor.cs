// Plain stand-in of the FadeInOutShaderColor effect component: it fades a shader colour on screen,
// and nothing is drawn here, so it only keeps being enabled or not (lvl_Adap enables it).
using UnityEngine;

public class FadeInOutShaderColor : MonoBehaviour {
}
