using UnityEngine;
using System.IO;						// used to check whether the exe exists
using System.Diagnostics;				// used to load the exe
using Debug = UnityEngine.Debug;


public class ExeLauncher : MonoBehaviour {

    private string exePath;
    public bool launchOnQuit = true;
    private bool exeFound = true;   // used to check if the exe exists
	
	void Start () {
        // The setting holds a path relative to the data folder, joined with a slash.
        exePath = Application.dataPath + "/" + MiscLoader.Instance.GetLocalizedValue("exePath");
        // Checked once at start, so a file added or removed later is not noticed.
        exeFound = File.Exists(exePath);
	}
	
    public void LaunchExe() {
        if( !exeFound ) {
			Debug.Log("Exe file was not found.");
			return;	
		}
	
		Process p = new Process();
		p.StartInfo.FileName = exePath;
		
        // The process is started without waiting for it to finish.
        p.Start(); 		// start() actually launches the exe
		// Frees this handle on the process; the program itself goes on running.
		p.Dispose();
    }

    /// <summary>
    /// Runs while the app is closing, so the program starts as this one exits.
    /// </summary>
    void OnApplicationQuit() {
        if( launchOnQuit ) {
            LaunchExe();
        } 
    }

}
