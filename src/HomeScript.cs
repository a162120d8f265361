/*
 * Drives the home menu: spawns the banner prefab once per app run, shows a loading image while a
 * scene loads, quits on Escape and opens store and social pages.
 */
using UnityEngine;

public class HomeScript : MonoBehaviour {
    public GameObject addbanner;
	public GameObject loadingImage;
	/// <summary>
	/// Static, so returning to this scene does not spawn a second banner.
	/// </summary>
	static bool banneradded=false;
	void Awake(){
        
		if(!banneradded)
		{
			Instantiate(addbanner);
			banneradded=true;

		}
        loadingImage.SetActive(false);
	}


    public void PlayGame(string scene_Name)
    {
        loadingImage.SetActive(true);
        Application.LoadLevel(scene_Name);
    }
    public void Pointer_Down()
    {
    }
    void Update()
    {
       if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
        

    }
    public void RateUS()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }
    public void LikeUS()
    {
        Application.OpenURL("https://www.facebook.com/example-game-studio/");
    }

	
}
