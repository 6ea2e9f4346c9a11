/*
 * Shows one button per assigned clip that switches the Animator straight to it, and sets layer 1
 * to full weight while the left mouse button is held.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class  FaceUpdate: MonoBehaviour {
     
    public AnimationClip[] animations;
    
    private Animator anim;
    public float delayWeight;
    
    private float current;
    
    void Start()
    {
        anim = GetComponent<Animator>();
    }
    
    void OnGUI()
    {
        foreach(AnimationClip clip in animations)
        {
            if(GUILayout.Button(clip.name))
            {
                anim.CrossFade(clip.name, 0f);
            }
        }
    }
    
    void Update()
    {
        if(Input.GetMouseButton(0))
        {
            current = 1f;    
        }
        else
        {
            // This decays per frame rather than per second: with delayWeight 0.1 the weight goes
            // 1, 0.9, 0.81.
            current = Mathf.Lerp(current, 0f, delayWeight);
        }
        
        anim.SetLayerWeight(1, current);
    }
     
}
