/*
 * Keeps one camera from cameras active, cycling through them on the C key or Change_CAM. Every
 * frame, while main.in_battle is true or main.isup is false, it forces the view back to camera 0.
 */
using UnityEngine;



public class changeCamera : MonoBehaviour
{
    public Camera[] cameras;
    private int currentCameraIndex;


    void Start()
    {
        currentCameraIndex = 0;
		// Starts from index 1 so that only camera 0 stays on.
		for(int i=1;i<cameras.Length;i++)
		{
         	cameras[i].gameObject.SetActive(false);
		}
		if(cameras.Length>0)
		{
			cameras[0].gameObject.SetActive(true);
		}
    }

    void Update()
    {
		if (Input.GetKeyDown(KeyCode.C))
		{
			// With 3 cameras, index 2 becomes 3, which fails the bound, so camera 2 is turned off
			// and the index wraps to 0.
			currentCameraIndex++;
			if (currentCameraIndex < cameras.Length)
			{
				cameras[currentCameraIndex - 1].gameObject.SetActive(false);
				cameras[currentCameraIndex].gameObject.SetActive(true);
			}
			else
			{
				cameras[currentCameraIndex - 1].gameObject.SetActive(false);
				currentCameraIndex = 0;
				cameras[currentCameraIndex].gameObject.SetActive(true);
			}

		}
		// This runs after the key check in the same frame, so a C press during battle is undone at
		// once.
		if(main.in_battle == true || main.isup==false)
		{
			currentCameraIndex = 0;
			for(int i=1;i<cameras.Length;i++)
			{
				cameras[i].gameObject.SetActive(false);
			}
			if(cameras.Length>0)
			{
				cameras[currentCameraIndex].gameObject.SetActive(true);
			}
		}
    }

    /// <summary>
    /// Button entry point; it is guarded only by in_battle, and Update's reset covers isup being
    /// false.
    /// </summary>
    public void Change_CAM()
    {
        if (main.in_battle == false)
            {
                currentCameraIndex++;
                if (currentCameraIndex < cameras.Length)
                {
                    cameras[currentCameraIndex - 1].gameObject.SetActive(false);
                    cameras[currentCameraIndex].gameObject.SetActive(true);
                }
                else
                {
                    cameras[currentCameraIndex - 1].gameObject.SetActive(false);
                    currentCameraIndex = 0;
                    cameras[currentCameraIndex].gameObject.SetActive(true);
                }

            }
    }

}
