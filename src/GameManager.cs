using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    //Adding variables
    [SerializeField]
    private GameObject[] levels;

    [SerializeField]
    private GameObject player;

    [SerializeField]
    private GameObject target;

    [SerializeField]
    private GameObject camera;

    [SerializeField]
    private GameObject[] level1Panels;

    [SerializeField]
    private GameObject objectivePanel;

    [SerializeField]
    private GameObject arrow;

    [SerializeField]
    private GameObject bucket;

    [SerializeField]
    private GameObject leverButton;

    [SerializeField]
    private GameObject computer;

    [SerializeField]
    private GameObject fire;

    [SerializeField]
    private GameObject level6Models;

    [SerializeField]
    private GameObject crocodile;

    [SerializeField]
    private GameObject lion;

    [SerializeField]
    private AudioSource bg;

    [SerializeField]
    private AudioSource modelSound;




    public GameObject levelFailPanel;

    public GameObject pausePanel;

    public GameObject levelSuccess;

    



    /// <summary>
    /// Makes the level 1 check in Update fire only once; after Ok() destroys level1Panels[1], a
    /// second pass would touch a destroyed panel.
    /// </summary>
    int count = 1;

    private void Awake()
    {
        // Runs in Awake so ads are set up before any Start or button handler asks to show one.
        AdManager.instence.InitialAds(); // Initializing Ads Manager
    }


    void Start()
    {
        
        // Full volume until the options store a "sound" value.
        bg.volume = PlayerPrefs.GetFloat("sound", 1f); // Preventing the background sound if user select sound off in options
        modelSound.volume = PlayerPrefs.GetFloat("sound", 1f); // Preventing the model sound if user select sound off in options



        // Only levels 1 to 10 load; any other stored "level" activates no level and leaves time
        // running.
        for (int i = 1; i <= 10; i++)
        {
            if (PlayerPrefs.GetInt("level") == i)
            {
                Level(i);
                // Every level, not only level 1, starts frozen; time resumes only when Ok() runs
                // from the objective panel.
                Time.timeScale = 0; //Freezing the timescale for tutorial
                if (i == 1)
                {
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Use Joystick to move around."; // Setting tutorial 
                }
                if (i == 2)
                {

                    arrow.SetActive(true);
                    Time.timeScale = 0; // Freezing the time
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Save your friend from crocodile.";
                }
                if (i == 3)
                {
                    arrow.SetActive(true);
                    Time.timeScale = 0; // Freezing the time
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Find the bucket to save friend.";
                }

                if (i == 4)
                {
                    bucket.SetActive(true);
                    arrow.SetActive(true);
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Move to your friend to save him from fire.";
                }
                if (i == 5)
                {
                    arrow.SetActive(true);
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Find the missing piece of level.";

                }
                if (i == 6)
                {
                    leverButton.SetActive(true); // Activating lever button 
                    arrow.SetActive(true);
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Attach lever to switch to save friends.";
                }
                if (i == 7)
                {
                    arrow.SetActive(true);
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Find the computer of UFO.";
                }
                if (i == 8)
                {
                    computer.SetActive(true); // Activating UFo part computer
                    arrow.SetActive(true);
                    target.SetActive(true);
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Take the computer to the UFO.";
                }
                if (i == 9)
                {
                    arrow.SetActive(true);
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Save your friend from lion.";
                }
                if (i == 10)
                {
                    arrow.SetActive(true);
                    target.SetActive(true);
                    objectivePanel.SetActive(true);
                    objectivePanel.transform.GetChild(0).transform.GetComponent<Text>().text = "Move to the UFO to leave the planet.";
                }
                    
             }

            
        }
    }



    void Update()
    {
        if (PlayerPrefs.GetInt("level") == 1) // For first level 
        {
            // On level 1, disabled movement marks the moment to show the second tutorial panel,
            // which also freezes time.
            if (player.GetComponent<BasicBehaviour>().enabled == false && count == 1)
            {
                count++;
                Time.timeScale = 0;
                level1Panels[1].SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("level") == 2)
        {
            // GameObject.Find only sees active objects, so each named goal must be active in the
            // scene while its level runs.
            arrow.transform.LookAt(GameObject.Find("level2model").transform);
        }
        if (PlayerPrefs.GetInt("level") == 3)
        {
            arrow.transform.LookAt(GameObject.Find("bucket").transform);
        }
        if (PlayerPrefs.GetInt("level") == 4)
        {
            arrow.transform.LookAt(GameObject.Find("level3model").transform);
        }
        if (PlayerPrefs.GetInt("level") == 5)
        {
            arrow.transform.LookAt(GameObject.Find("lever").transform);
        }
        if (PlayerPrefs.GetInt("level") == 6)
        {
            arrow.transform.LookAt(GameObject.Find("levermodel").transform);
        }
        if (PlayerPrefs.GetInt("level") == 7)
        {
            arrow.transform.LookAt(GameObject.Find("Laptop").transform);
        }
        if (PlayerPrefs.GetInt("level") == 8)
        {
            // Levels 8 and 10 point at target, which Level() already moved to the level's goal
            // point.
            arrow.transform.LookAt(target.transform);
        }
        if (PlayerPrefs.GetInt("level") == 9)
        {
            arrow.transform.LookAt(GameObject.Find("level9model").transform);
        }
        if (PlayerPrefs.GetInt("level") == 10)
        {
            arrow.transform.LookAt(target.transform);
        }
    }
    void Level(int index)
    {
        
        // Level numbers are 1-based while the array is 0-based, so levels needs at least 10
        // entries in level order.
        levels[index - 1].SetActive(true); // Setting active point of every level specifically
        // Each level object must have its spawn point as child 0 and the goal point as child 1.
        player.transform.position = levels[index - 1].transform.GetChild(0).transform.position;
        target.transform.position = levels[index - 1].transform.GetChild(1).transform.position;
        
    }

    public void Ok()
    {
        Time.timeScale = 1; // Setting time normally in tuotorial of first level to get player out form tutorial stucking

        // Movement is disabled only in the level 1 tutorial here, so this branch ends that
        // tutorial and reveals the target.
        if (player.GetComponent<BasicBehaviour>().enabled == false)
        {
            Destroy(level1Panels[1]);
            player.GetComponent<BasicBehaviour>().enabled = true;
            target.SetActive(true); // Making target of player model
        }
        if (objectivePanel.activeSelf)
        {
            objectivePanel.SetActive(false);  // Inactive the objective panel when player finish the task or the player see the tutorial
        }
        
        
       
    }
    public void Dance()
    {
        modelSound.Play();

        if (PlayerPrefs.GetInt("level") == 2)
        {
            crocodile.SetActive(false); // For level 2 corodile will vanished after the player task is completed
            
        }
        if (PlayerPrefs.GetInt("level") == 4)
        {
            fire.SetActive(false); // Inactivated fire and bucket

            bucket.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level") == 6)
        {
            
            // Sets a world position, not an offset, so the level 6 models always end at the same
            // point.
            level6Models.transform.position = new Vector3(4, 0, 0); // Moved models to their placed position
            leverButton.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level") == 8)
        {
            computer.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level") == 9)
        {
            lion.SetActive(false);
        }
        // Stops movement so the player stays still during the dance.
        player.GetComponent<BasicBehaviour>().enabled = false; // Freezed the plyer as the task completed 

        player.GetComponent<Animator>().SetBool("isDance", true); // Player dance after the player task is completed

        // Invoke uses scaled time, so pausing during the dance holds back the success screen. The
        // method is called by name, so renaming LevelSuccess breaks it.
        Invoke("LevelSuccess", 7.5f); // Invoke the level success page after 7.5 sec
    }
    void LevelSuccess()
    {

        AdManager.instence.ShowInterstitial(); // Showing Ads

        // Keeps the highest level finished, so a replay locks nothing.
        PlayerPrefs.SetInt("UnlockLevel", Mathf.Max(PlayerPrefs.GetInt("UnlockLevel"), PlayerPrefs.GetInt("level"))); //Unlocking the level in level selection

        modelSound.Stop();

        // Freezes play behind the success screen; the next scene load starts its own Start, which
        // sets time again.
        Time.timeScale = 0;
        levelSuccess.SetActive(true);  // Lead the player in level success page
    }
    public void Pause()
    {
        AdManager.instence.ShowChartBoost(); // Showing ads
        Time.timeScale = 0; // Takeing dowm the timescale for pause mode
        pausePanel.SetActive(true); // pause panel is enabled
    }
    public void Restart()
    {
        AdManager.instence.ShowUnityAd(); // Showing ads
        // Reloads the current scene; Start then freezes time again and shows the objective.
        Application.LoadLevel(Application.loadedLevel); // Level will restarted
    }
    public void Resume()
    {
        AdManager.instence.ShowUnityAd(); // Showing Ads
        Time.timeScale = 1; // unpausing the pause game
        pausePanel.SetActive(false); // Hiding the panel
    }
    public void MainMenu()
    {
        AdManager.instence.ShowUnityAd(); // Showing Ads
        SceneManager.LoadScene("Main Menu"); // Load Main Menu
       
    }
    public void LevelFail()
    {
        AdManager.instence.ShowUnityAd(); // Showing ads
        Time.timeScale = 0;
        levelFailPanel.SetActive(true); // Active the level fail panel for level restart the game
    }
    public void NextLevel()
    {
        AdManager.instence.ShowUnityAd(); // Showing Ads
        SceneManager.LoadScene("Level Selection"); // Loading Level Selection

    
    }


}
