/*
 * Plain data record of one saved game's name, timestamp, number and scene.
 */
using UnityEngine;

public class SaveGameInfo {
	
	public string name;
	public string timeStamp;
	public int saveNum;
	public string sceneName;
	public int sceneNum;
	
}
