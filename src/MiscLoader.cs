using UnityEngine;
using ApplicationToolsWithSupport.Xml;

public class MiscLoader : MonoBehaviour {

    XMLSerializer serializer;
    LanguageDataPool dataPool;
    string filePath;
    string fileName;

    static MiscLoader instance = null;
    /// <summary>
    /// Lazily finds or creates the single loader and keeps it across scene loads.
    /// </summary>
    public static MiscLoader Instance
    {
        get
        {
            // if the instance is null, find current instance in the scene
            if (instance == null)
            {
                // Searches only when nothing is cached, so a destroyed instance is found again.
                instance = FindObjectOfType(typeof(MiscLoader)) as MiscLoader;

                // if the instance is still null, create new object
                if (instance == null)
                {

                    // if not playing, log an error, because there's no object in the scene which is required
                    if (Application.isEditor && !Application.isPlaying)
                    {
                        // Only logged in the editor outside play mode; an object is still created
                        // afterwards.
                        Debug.LogError("Could not locate a MiscLoader object. You have to have exactly one MiscLoader in the scene.");
                    }


                    GameObject obj = new GameObject();
                    obj.name = "MiscLoader";
                    // A created loader runs its own Awake, which reads the settings file.
                    instance = obj.AddComponent(typeof(MiscLoader)) as MiscLoader;
                }
                // Keeps the loader alive when a new scene loads, so settings are read only once.
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    void Awake()
    {
        filePath = Application.dataPath + "/Misc/";		// location is set up relatively to the data directory; example:
        fileName = "Misc.xml";							// data directory: C:/Unity/
															// 	filePath = C:/Unity/Misc/
															// 	fileName = Misc.xml
																						
        serializer = new XMLSerializer(filePath, fileName);
        // Null when the file cannot be loaded.
        dataPool = serializer.LoadXML();
        
        
        if (dataPool == null)
        {
            Debug.Log("MiscLoader file could not be found at " + filePath + fileName + "!");
        }
    }

    public string GetLocalizedValue(string key)
    {
        // With no loaded settings the pool is null and this lookup throws rather than returning
        // null.
        LanguageDataPool.Item item = dataPool.GetLocalizedItem(key);

        if (item != null)
        {
            return item.value;
        }

        Debug.LogError("Localization not found. Key: " + key);    // just for "safety"

        // Callers get null for an unknown key and must handle it.
        return null;
    }
}
