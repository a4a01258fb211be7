using UnityEngine;
using System;
using System.Collections;


/// <summary>
/// _GameBuilder
/// This includes settings that can only be changed by the developer while
/// building the game.
/// </summary>
[AddComponentMenu("Example Studio/_GameBuilder")]
public class _GameBuilder : MonoBehaviour
{
    #region Variables
    // This instance.
    public static _GameBuilder instance;

    // Boolean used to check if the version is going to the bigscreen.
    public bool bigscreen;
    public bool isDevBuild;

    // Array filled with base URLs that can be used.
    public BaseURLS[] baseURLS;

    /// <summary>
    /// Serializable so the entries can be edited as a list in the Unity inspector.
    /// </summary>
    [Serializable]
    public class BaseURLS
    {
        public string title;
        public string name;
        public string URL = "http://www.gameserver.example/appfiles/";
        public bool usethis;
    }

    // Array filled with developer keys that can be used.
    public DeveloperKey[] developerKeys;

    [Serializable]
    public class DeveloperKey
    {
        public string title;
        public string name = "AM";
        public string key = "YOUR_PUBLIC_DEVELOPER_KEY";
        public bool usethis;
    }

    /// <summary>
    /// The public developer key selected from the developer keys.
    /// </summary>
    [HideInInspector]
    public string publicDeveloperKey;
    #endregion

    #region Functions
    // Use this for initialization.
    public IEnumerator Start()
    {
        // Set this instance.
        instance = this;

        // See which URL should be selected.
        foreach (BaseURLS baseURL in baseURLS)
        {
            // Entries are checked in order and each match overwrites the last, so if several are
            // flagged the last one wins; with none flagged, GameController.baseUrl keeps its
            // earlier value.
            if (baseURL.usethis)
            {
                GameController.baseUrl = baseURL.URL;
            }
        }

        // See which developer key should be selected.
        foreach (DeveloperKey developerKey in developerKeys)
        {
            // As with the URLs, the last flagged key wins, and with none flagged
            // publicDeveloperKey is left unchanged.
            if (developerKey.usethis)
            {
                publicDeveloperKey = developerKey.key;
            }
        }

        // Don't destroy this instance on scene load.
        DontDestroyOnLoad(gameObject);

        // Wait for loading the game settings.
        yield return new WaitForSeconds(2.5f);

        // Load the intro scene.
        Application.LoadLevelAdditiveAsync("IntroScene");
    }

    // Update:
    public void Update()
    {
        // Full screen.
        if (Input.GetKeyDown(KeyCode.F))
        {
            Screen.fullScreen = !Screen.fullScreen;
        }

        // Settings.
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Q))
        {
            // GetKey checks that Control is held and GetKeyDown fires only on the frame Q goes
            // down, so one press loads the scene once.
            GameController.LoadScene("SettingsMenu");
        }

        // Debug.
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.A))
        {
            // DebugViewController.instance must already be set when Ctrl+A is pressed.
            DebugViewController.instance.visible = !DebugViewController.instance.visible;
        }
    }
    #endregion
}
