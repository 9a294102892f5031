/*
 * Sets up the level selection screen. It starts the shared music if the Sound preference is on,
 * unlocks level buttons up to the saved UnlockedLevel among the first three, and requests a
 * banner. Choosing a level saves CurrentLevel, which GameManager reads in Awake, and loads build
 * index 2; Back loads build index 0.
 */
using UnityEngine;
using UnityEngine.UI;


// Script to handle all operations in Level Selection Scene
// LevelSelectBtnPressed(Levelnum) is the function, which has level no local variable to set global GM variable. 

public class LevelSelection : MonoBehaviour
{
    
    public GameObject LevelBtnParent;
    GameObject[] LevelButtons;
    int UnlockedLevel;
    AudioSource btnTap;
    public GameObject loadingimage;
     public GameObject MainCamera;
     GameObject BGSound;


     void Start()
     {

         PelderixAdSdk.MelrovikAds.logScreen("Level Selection");
         // SOUND
         BGSound = GameObject.Find("BGsound");
         if (BGSound)
         {
             // Music that is already playing is left alone. Otherwise it starts only when Sound is
             // 1, and the default of 0 keeps it off.
             if (!BGSound.GetComponent<AudioSource>().isPlaying)
             {
                 BGSound.GetComponent<AudioSource>().volume = 0.1f;
                 //Play Sound if Sound pref is set
                 if (PlayerPrefs.GetInt("Sound", 0) == 1)
                 {
                     BGSound.GetComponent<AudioSource>().Play();

                 }
             }
             BGSound.transform.position = MainCamera.transform.position;
         }
         btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();
         UnlockedLevel = PlayerPrefs.GetInt("UnlockedLevel", 1);
         // The array has room for 10 buttons, but only the first three children are read.
         LevelButtons = new GameObject[10];

         for (int i = 0; i < 3; i++)
         {


             LevelButtons[i] = LevelBtnParent.transform.GetChild(i).gameObject;
             // Levels count from 1 against UnlockedLevel. With UnlockedLevel 2, buttons 0 and 1
             // become interactable and button 2 stays locked with its first child shown.
             if (i + 1 <= UnlockedLevel)
             {
                 LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = true;
                 LevelBtnParent.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.SetActive(false);
             }
             else
             {
                 LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = false;
                 LevelBtnParent.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.SetActive(true);

             }
         }
         PelderixAdSdk.MelrovikAds.getBanner("LevelSelection", 1, true);

     }

     // Update is called once per frame
     void Update()
     {

     }



     public void LevelSelectBtnPressed(int levelno)
    {

        PelderixAdSdk.MelrovikAds.destroyBanners();

        // GetInt returns 0 when Sound was never saved, so the tap stays silent.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        // GameManager uses this value minus 1 as its index into Levels.
        PlayerPrefs.SetInt("CurrentLevel", levelno);
        loadingimage.SetActive(true);
        Application.LoadLevel(2);
    }

    public void BackBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Application.LoadLevel(0);
    }

}
