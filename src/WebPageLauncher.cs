using UnityEngine;
using System; 

public class WebPageLauncher : MonoBehaviour {
	

	
	public bool loadURLFromMisc = false;	// should url be loaded from Misc.xml. default value is false, but it's usually loaded
	
	public bool localFile = false;			// when local files are not specified, remote URLs are expected
	/* examples
	 * Remote file: "www.splashsite.example"
	 * local file: "files/helpfile.html"
	 */
	
    public string URL = "www.splashsite.example";
    public bool launchOnQuit = true;
	
	public string miscURLKey = "quitURL";		// key used to load data in Misc.xml

    void Start () {
		
		if( loadURLFromMisc ) { 	// when set, the "quitURL" key is used to load the URL from Misc.xml
			URL = MiscLoader.Instance.GetLocalizedValue(miscURLKey);
		}
		
		if( localFile ) { 			// when local file is referenced, the path is converted
			// No separator is added here, so the local path must start with a slash to land inside
			// the data folder.
			URL = "file://" + Application.dataPath + URL; 		/* file location is set up relatively to the data directory; example:
																 * data directory: C:/Unity/
																 * 	URL = file://C:/Unity/files/helpfile.html
																 */
		}
		
	}

    void CheckURL() {
	
	if( !localFile && !URL.StartsWith("http://") && !URL.StartsWith("https://")) { // http:// is required for the remote website; https:// (for secure websites) is not used at this time, but it's here just in case
            URL = "http://" + URL;
        }
	}

    public void LaunchWebPage() {
        // Run on each launch; once the scheme is added, later checks leave the address unchanged.
        CheckURL();
        Application.OpenURL(URL);
    }

    void OnApplicationQuit() {
        if( launchOnQuit ) {
            LaunchWebPage();
        }
    }
}
