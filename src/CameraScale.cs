using UnityEngine;

/// <summary>
/// Widens the field of view on screens taller than the 1536x2048 reference aspect.
/// </summary>
public class CameraScale : MonoBehaviour {

    public int ManualWidth = 1536;
    public int ManualHeight = 2048;

    void Start()
    {
      

        int height;
        if ((float)Screen.height / Screen.width > (float)ManualHeight / ManualWidth)
        {
            // Height at the reference width; for example, 1080x2340 gives 1536/1080*2340, which
            // rounds to 3328.
            height = Mathf.RoundToInt((float)ManualWidth / Screen.width * Screen.height);
        }else
        {
            height = ManualHeight;
        }

        var cam = GetComponent<Camera>();

        // Divides as a float by the reference height, so the reference aspect keeps the field of
        // view and 3328/2048 gives 1.625.
        var rate = (float)height / ManualHeight;
        cam.fieldOfView *= rate;
    }

}
