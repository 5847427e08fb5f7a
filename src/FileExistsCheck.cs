using System;
using System.IO;
using UnityEngine;

public class FileExistsCheck : MonoBehaviour {

    public string filePathKey;                          // path of the file to check + miscLoader key

    public GameObject targetExists = null;              // if file exists
    public string methodNameExists = null;              // if file exists

    public GameObject targetNotExists = null;           // if file doesn't exist
    public string methodNameNotExists = null;           // if file doesn't exist

    private GameObject target;
    private string methodName;

    private string shouldCheckKey = "checkForQuitFile";

    /// <summary>
    /// The result is chosen once at start, not on every quit.
    /// </summary>
    void Start () {
        // we don't want to check for the file every Application Quit (that's the event this script hooks onto)
        // so we remember just one time at the start

        // if checkForQuitFile is false in misc, the file not existance won't be checked
        if( "true".Equals(MiscLoader.Instance.GetLocalizedValue(shouldCheckKey))) {
            Send(FileExists(MiscLoader.Instance.GetLocalizedValue(filePathKey)));
        }
        else {
            Send(true);
        }
    }

	// when file path is specified, check for the file
	private bool FileExists(string filePath) {
        // No separator is added, so the stored path must begin with a slash.
        return File.Exists(Application.dataPath + filePath);
	}


    // send the proper method to the proper target
    private void Send(bool fileExists) {

        if( fileExists ) {
            target = targetExists;
            methodName = methodNameExists;
        }
        else {
            target = targetNotExists;
            methodName = methodNameNotExists;

        }

        // this settings (SendMessageOptions.DontRequireReceiver) is used to prevent unnecessary exceptions, just for safety
        // for instance, if a target has been set and is missing the proper method
        // or wehn there's no target at all, then set the itself as the target
        if( target == null ) {
            // With no target set, the message goes to this object.
            target = this.gameObject;
        }

        // A missing method is ignored rather than raising an error.
        target.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
    }
}
