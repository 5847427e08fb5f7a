using UnityEngine;
using System.Collections;
using System.IO;

[RequireComponent (typeof (Collider))]
public class ExternalImageButton : MonoBehaviour {


    public Renderer normal;             // planes that would serve for displaying the logo on the button
    public Renderer hovered;            // plane in its default state can display the logo, while on hovering it would display the hovered variant

    // The attached plane has, by default, material with one texture. These textures will be replaced with textures loaded from the external image file.
    // The images are loaded through a WWW object and then displayed via a plane.

    private string normalImagePath;
    private string hoveredImagePath;        // the paths are used to load the correct image
    private float scaleMultiplier = 0.02f;  // since various screen resolution would cause the images to be incorrectly scaled, the plane is scaled back according to image size
                                            // the scale multiplier just helps to up/downscale

    public GameObject clickTarget = null;   // target which will receive a message (method) on mouse click (quit, load next level, etc
    public string clickMethodName;          // message name - method



    void Start() {

        if (clickTarget == null) {      // when no click target is set, set it to itself
            clickTarget = this.gameObject;
        }

        // The setting holds a decimal point whatever the machine's culture; a missing key throws here.
        scaleMultiplier = float.Parse(MiscLoader.Instance.GetLocalizedValue("logoScaleMultiplier"), System.Globalization.CultureInfo.InvariantCulture);

        normalImagePath = MiscLoader.Instance.GetLocalizedValue("logoImage_normal");            // path of the image for normal state
        hoveredImagePath = MiscLoader.Instance.GetLocalizedValue("logoImage_hovered");          // path of the image for hover state

        StartCoroutine(LoadImagesCoroutine());
    }

    /// <summary>
    /// Both files must exist before either texture is loaded; otherwise the object is destroyed.
    /// </summary>
    IEnumerator LoadImagesCoroutine() {

        // check whether both images exists, if not, destroy itself
        if( !File.Exists(Application.dataPath + "/" + normalImagePath) ) {
            Debug.Log("Normal image missing. Destroying itself");
            Destroy(this.gameObject);
            // Destroy takes effect at frame end; the coroutine stops with its object at this yield.
            yield return 0;
        }

        if( !File.Exists(Application.dataPath + "/" + hoveredImagePath) ) {
            Debug.Log("Hovered image missing. Destroying itself");
            Destroy(this.gameObject);
            yield return 0;
        }

        // if we got here, it means both images exist, so we can proceed


        // load the image for the first (normal) plane
        string filePath = "file://" + Application.dataPath + "/" + normalImagePath;     // create path compatible for loading with WWW	
        WWW www = new WWW(filePath);

        // Waits until the file read is done before its texture is used.
        yield return www;
        normal.material.mainTexture = www.texture;

        // load the image for the other (hovered) plane
        filePath = "file://" + Application.dataPath + "/" + hoveredImagePath;
        www = new WWW(filePath);

        yield return www;
        hovered.material.mainTexture = www.texture;
        // Drops the reference to the last loader once its texture has been taken.
        www = null;

        // initialize the state for the first round
        ShowFace(true);
        // Must follow loading, since it reads the normal texture's size.
        Reposition();

    }

    // handle the on hover/hover leave
    void OnMouseEnter() {
        ShowFace(false);
    }

    void OnMouseExit() {
        ShowFace(true);
    }

    // while mouse is over the plane, keep showing the hovered logo
    void OnMouseOver() {

        // Re-asserted every frame the mouse stays over, in case another state hid the hovered
        // plane.
        ShowFace(false);
    }


    // handle the on click
    void OnMouseDown() {
        // send message to the click target
        clickTarget.SendMessage(clickMethodName, SendMessageOptions.DontRequireReceiver);           // DontRequireReceiver used to prevent unnecessary exceptions when object is missing a component that should receive a message
    }

    /// <summary>
    /// Exactly one of the two planes is visible at a time.
    /// </summary>
    private void ShowFace(bool showNormal) {

        normal.enabled = showNormal;
        hovered.enabled = !showNormal;

    }

    private void Reposition() {                         // when images are loaded, the planes are scaled and moved

        // Example: a 200 x 100 image with multiplier 0.02 gives a 4 x 2 plane.
        float scaledWidth = normal.material.mainTexture.width * scaleMultiplier;        // using the image width/height and scale multiplier to downscale/upscale the image
        float scaledHeight = normal.material.mainTexture.height * scaleMultiplier;

        Vector3 temp = this.transform.position;
        // Shifts by half the scaled size, e.g. 2 left and 1 down for a 4 x 2 plane.
        temp.x -= (scaledWidth / 2);                    // move the object pivot to left-center
        temp.y -= (scaledHeight / 2);                   // and down-center
        // Calling this again would shift the object a second time.
        this.transform.position = temp;                 

        // Negative x and y flip the plane on both axes.
        this.transform.localScale = new Vector3(-scaledWidth, -scaledHeight, 0.1f);     // scale has z value just to make the plane stand out a bit outside the scene
                                                                                        // as the color shifting sometimes randomly causes to not display the alternating plane
    }
}
