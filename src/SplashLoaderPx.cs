using System.Collections;
using UnityEngine;
using System.IO;
using System;

[RequireComponent (typeof (SplashDisplayer))]
public class SplashLoaderPx : MonoBehaviour {
    // This script loads images from the file system dynamically and passes them to a SplashDisplayer.

    private SplashDisplayer displayer;

    private string directory = "splash";    // splash images should be placed into this directory
    private bool firstSplash = true;        // used to determine whether the first splash image has been loaded, so as to start display of the splash images
    /// <summary>
    /// These defaults are replaced by the settings before use.
    /// </summary>
    private string splash1name = "splash2.jpg"; // support for custom order
    private string splash2name = "splash1.jpg";
    private void Awake()
    {
        displayer = GetComponent<SplashDisplayer>();
    }
    
    /// <summary>
    /// Loading starts only when LoadSplashes is called, possibly by message since it is private.
    /// </summary>
    private void Start() {
    }
	
	// when the directory with splash images is specified, the loading begins
    private void LoadSplashes() {
        StartCoroutine(LoadSplashesCoroutine());
    }

    private IEnumerator LoadSplashesCoroutine() { // initiate loading images in the root folder. 
		directory = MiscLoader.Instance.GetLocalizedValue( "splashDir" ); // the directory is taken from Misc.xml
        // Throws if the directory does not exist.
        DirectoryInfo dirInfo = new DirectoryInfo(Application.dataPath + "/" + directory);  // convert the files in the directory into DirectoryInfo to be loaded later
        FileInfo[] files = dirInfo.GetFiles();  // get all files in the directory

        // now there should be two taken from the Misc.xml file
        splash1name = MiscLoader.Instance.GetLocalizedValue("splash1name");
        splash2name = MiscLoader.Instance.GetLocalizedValue("splash2name");

        // Names must match exactly, including case; a missing name or file skips that splash.
        FileInfo splash1Info = FindFileInfo(splash1name, files);
        FileInfo splash2Info = FindFileInfo(splash2name, files);

        // Set false first so the displayer waits until both loads finish.
        displayer.AllSplashesLoaded = false;    // force splashloader to wait for the end of all loads
        if (splash1Info != null)
        {
            // The loads run one after another, so splash 1 is always added before splash 2.
            yield return StartCoroutine(LoadFileInfo(splash1Info));
        }

        if (splash2Info != null)
        {
            yield return StartCoroutine(LoadFileInfo(splash2Info));
        }

        displayer.AllSplashesLoaded = true;     // AllSplashesLoaded can be also overriden by user if he wants the splashes to load endlessly
        if (firstSplash)
            displayer.StartDisplayingSplashes();   // no splash loaded: the displayer still opens the menu
    }

    private FileInfo FindFileInfo( string fileName, FileInfo[] files ) {
        if( string.IsNullOrEmpty(fileName) ) {
            return null;
        }

        foreach(FileInfo fileInfo in files) {
            if( fileName.Equals(fileInfo.Name)) {
                return fileInfo;    
            }
        }

        return null;
    }

    private IEnumerator LoadFileInfo(FileInfo info) {
        // The full path is prefixed so the loader reads from disk.
        string filePath = "file://" + info.FullName; // create path compatible for loading
        WWW www = new WWW(filePath);

        yield return www;   // wait until finished

        displayer.AddSplash(www.texture);   // pass the loaded picture to the displayser

        // Display starts after the first image arrives, without waiting for the second.
        if ( firstSplash ) {    // if the first splash image is being loaded, tell displayer to start displaying of the images when loaded
            firstSplash = false;
            displayer.StartDisplayingSplashes();
        }
    }
}
