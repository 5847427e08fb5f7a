using UnityEngine;

[RequireComponent (typeof (GUITexture))]
public class ScreenFader : MonoBehaviour
{
	public AnimationCurve fadeCurve;	// determines how the alpha color behaves in time
	
	private GUITexture texture;			// simple black screen GUI texture
	private float t;					// timekeeper
	private float duration = 1.0f;		// duration of the fading
	
	/// <summary>
	/// Always true here, so the screen begins fully black and visible.
	/// </summary>
	private bool startsFaded = true;	// determines if within the first three splash images, the black screen starts faded, or transparent

	void Start()
	{
		texture = GetComponent<GUITexture>();
		texture.color = new Color( 0f, 0f, 0f, ( startsFaded ? 1f : 0f ) );	// starts fully transparent, but in play/edit mode the black screen and the first image overlap and it's not distinctly visible
		texture.enabled = startsFaded; 										// so the black screen and the first image has simply swapped ( now, the black screen is fully opaque in play/edit mode and at the start of the project
																			// and the image is transparent in play/edit mode)
																			// this could be overridden to fitted project setup
		enabled = false;													// start with the script disabled
	}
	
	void Update()
	{
		// t grows from 0 to 1 over the duration; e.g. at 2 seconds and 60 frames per second, about
		// 0.0083 per frame.
		t += Time.deltaTime / duration;					// increase by time
		float alpha =  fadeCurve.Evaluate( t );			// alpha value for current time
		texture.color = new Color( 0f, 0f, 0f, alpha );	// paint the screen
		// The last step may overshoot 1, so the curve is evaluated slightly past its end.
		if( t >= 1 )									// fading has been finished
		{
			enabled = false;							// stop the script
			// A fully transparent end hides the texture; any other alpha keeps it drawn.
			texture.enabled = ( alpha > 0 );			// turn off the texture if required
		}
	}

	// public function for triggering the fading
	public void Fade( float duration )
	{
		// Zero makes t infinite on the first frame, which finishes the fade at once.
		this.duration = duration;
		t = 0;
		// Resized on each fade so it covers the current screen size.
		texture.pixelInset = new Rect( 0f, 0f, Screen.width, Screen.height );
		texture.enabled = true; 	// turn on the texture to see the fading effect, otherwise it would be turned off and the screen would simply switch to the new image
		enabled = true;				// start the script
	}
}
