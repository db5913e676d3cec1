/*
 * Sets a level's kill target and bullet allowance from the chosen level number, then polls for the
 * end of the level and runs the win or lose sequence. Awake and Start both fill totalTarget and
 * totalBullet from LevelOnClick.currentLevelNo, and Start also resets the static kill count and
 * end flags. Ten seconds after Start, LevelStatus runs every two seconds. It compares the shared
 * static totalKilled with totalTarget and reads PlayerHealth.isDead. On either outcome it freezes
 * player input, swaps the panels, starts GameController.StopGame and cancels its own polling; only
 * a win saves unlock progress. Update mutes all audio while either end flag is set.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
    /// <summary>
    /// Kills needed to finish the level, set by EnemyCounter. If the level number is outside 1–6 it
    /// keeps its current value, and when that is 0 the first poll already sees totalKilled ==
    /// totalTarget and reports a win.
    /// </summary>
    public int totalTarget = 0;
    /// <summary>
    /// Static, so other scripts can add kills and the count survives scene loads. Start resets it
    /// to 0, and LevelStatus clamps it to totalTarget before comparing.
    /// </summary>
    public static int totalKilled;
    /// <summary>
    /// Static, set by BulletOnLevel. It keeps the previous level's value when the level number
    /// matches no case.
    /// </summary>
    public static int totalBullet = 0;
    /// <summary>
    /// Both end flags are static and are reset in Start. Update reads them every frame to decide
    /// the audio volume.
    /// </summary>
    public static bool isLvlCompleted;
    public static bool isGameOver;

    public GameObject completPanal;
    public GameObject faildPanal;
    public GameObject gamePanal;
    public GameObject pausePanal;

    public GameObject gunView;
    /// <summary>
    /// Found by the "Gun" tag in Start. At either outcome its Gun component's Zooming is switched
    /// off.
    /// </summary>
    GameObject gun;

    GameObject playerObj;
    GameObject control;
    PlayerHealth playerHealth;

    Animator pauseAnim;
    Animator gameAnim;
    Animator faildAnim;
    Animator completeAnim;


    /// <summary>
    /// Set by whichever outcome branch runs, so the single check at the end of LevelStatus stops
    /// the repeating invoke.
    /// </summary>
    bool stop;

    /// <summary>
    /// Awake runs before any Start in the scene, so scripts that read totalBullet or totalTarget in
    /// their own Start already get this level's values.
    /// </summary>
    private void Awake()
    {
        EnemyCounter();

        BulletOnLevel();
    }


    void Start ()
    {
        
        playerObj = GameObject.FindGameObjectWithTag("Player");
        playerHealth = playerObj.GetComponent<PlayerHealth>();

        gun = GameObject.FindGameObjectWithTag("Gun");

        control = GameObject.FindGameObjectWithTag("GameControll");


        gameAnim = gamePanal.GetComponent<Animator>();
        faildAnim = faildPanal.GetComponent<Animator>();
        completeAnim = completPanal.GetComponent<Animator>();
      
        // totalKilled is static and would otherwise carry the last level's count into this one.
        totalKilled = 0;

        EnemyCounter();

        BulletOnLevel();

        isLvlCompleted = false;
        isGameOver = false;

        // First check comes 10 s after Start, then every 2 s. The method is named by string, so
        // renaming LevelStatus silently stops the polling.
        InvokeRepeating("LevelStatus", 10.0f, 2.0f);
	}

    void Update()
    {
        if (isLvlCompleted || isGameOver)
        {
            // AudioListener.volume is global and is rewritten every frame here, so any other code
            // that changes the volume is overridden on the next frame.
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }

    void LevelStatus()
    {
        // Clamping lets an overshoot still count as a win. For example, with a target of 3 and 4
        // kills, totalKilled becomes 3 and the equality test below passes.
        if (totalKilled > totalTarget)
        {
            totalKilled = totalTarget;
        }

        // A win needs exact equality and a living player. Because the death branch needs isDead ==
        // true, both branches can never run in the same call.
        if (totalKilled == totalTarget && PlayerHealth.isDead == false)
        {

            Debug.Log("yahoooo level completed");

            // Progress is saved before the end panels appear, so it stays recorded even if the
            // scene is left during the animation.
            UnlockPref();

            stop = true;

            ShowInterstitialAds();

            isLvlCompleted = true;

            gun.GetComponent<Gun>().Zooming = false;

            // Input is disabled and the scope view is hidden so the player cannot act behind the
            // end panel.
            playerObj.GetComponent<FPSInputController>().enabled = false;
            gunView.SetActive(false);
            completeAnim.Play("LevelSlideIn");
            gameAnim.Play("ScaleOut");
            StartCoroutine(GameController.StopGame(0, 1.5f));
           
        }

        // This is a separate if, not an else, so a death is caught on the same poll in which the
        // win test fails.
        if (PlayerHealth.isDead == true)
        {
            Debug.Log("time up! game over");

            ShowInterstitialAds();

            isGameOver = true;

            stop = true;

            gun.GetComponent<Gun>().Zooming = false;

            playerObj.GetComponent<FPSInputController>().enabled = false;

            gunView.SetActive(false);
            faildAnim.Play("LevelSlideIn");
            gameAnim.Play("ScaleOut");
            StartCoroutine(GameController.StopGame(0, 1.5f));
        }

        // CancelInvoke runs after both branches, so whichever outcome set stop ends the polling.
        if (stop)
        {
            CancelInvoke("LevelStatus");
        }
    }

    /// <summary>
    /// Writes a per-character completion key of the form "M{k}_Level{n}" set to 1, where k is 1 for
    /// wolf, 2 for bear and 3 for lion. For example, finishing level 3 as the bear sets
    /// "M2_Level3". LevelOnClick reads these keys to open the next level. Level numbers outside 1–6
    /// write nothing.
    /// </summary>
    void UnlockPref()
    {
        switch (LevelOnClick.currentLevelNo)
        {
            case 1:
                switch (CharacterSelection.currentFocus)
                {
                    case CharacterSelection.CurrentFocus.wolf:
                        // The key is written only when it is not already 1. The stored value ends
                        // up as 1 either way.
                        if (PlayerPrefs.GetInt("M1_Level1") != 1)
                        {
                            PlayerPrefs.SetInt("M1_Level1", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.bear:
                        if (PlayerPrefs.GetInt("M2_Level1") != 1)
                        {
                            PlayerPrefs.SetInt("M2_Level1", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.lion:
                        if (PlayerPrefs.GetInt("M3_Level1") != 1)
                        {
                            PlayerPrefs.SetInt("M3_Level1", 1);
                        }

                        break;
                }
                break;

            case 2:
                switch (CharacterSelection.currentFocus)
                {
                    case CharacterSelection.CurrentFocus.wolf:
                        if (PlayerPrefs.GetInt("M1_Level2") != 1)
                        {
                            PlayerPrefs.SetInt("M1_Level2", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.bear:
                        if (PlayerPrefs.GetInt("M2_Level2") != 1)
                        {
                            PlayerPrefs.SetInt("M2_Level2", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.lion:
                        if (PlayerPrefs.GetInt("M3_Level2") != 1)
                        {
                            PlayerPrefs.SetInt("M3_Level2", 1);
                        }

                        break;
                }
                break;

            case 3:
                switch (CharacterSelection.currentFocus)
                {
                    case CharacterSelection.CurrentFocus.wolf:
                        if (PlayerPrefs.GetInt("M1_Level3") != 1)
                        {
                            PlayerPrefs.SetInt("M1_Level3", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.bear:
                        if (PlayerPrefs.GetInt("M2_Level3") != 1)
                        {
                            PlayerPrefs.SetInt("M2_Level3", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.lion:
                        if (PlayerPrefs.GetInt("M3_Level3") != 1)
                        {
                            PlayerPrefs.SetInt("M3_Level3", 1);
                        }

                        break;
                }
                break;

            case 4:
                switch (CharacterSelection.currentFocus)
                {
                    case CharacterSelection.CurrentFocus.wolf:
                        if (PlayerPrefs.GetInt("M1_Level4") != 1)
                        {
                            PlayerPrefs.SetInt("M1_Level4", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.bear:
                        if (PlayerPrefs.GetInt("M2_Level4") != 1)
                        {
                            PlayerPrefs.SetInt("M2_Level4", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.lion:
                        if (PlayerPrefs.GetInt("M3_Level4") != 1)
                        {
                            PlayerPrefs.SetInt("M3_Level4", 1);
                        }

                        break;
                }
                break;

            case 5:
                switch (CharacterSelection.currentFocus)
                {
                    case CharacterSelection.CurrentFocus.wolf:
                        if (PlayerPrefs.GetInt("M1_Level5") != 1)
                        {
                            PlayerPrefs.SetInt("M1_Level5", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.bear:
                        if (PlayerPrefs.GetInt("M2_Level5") != 1)
                        {
                            PlayerPrefs.SetInt("M2_Level5", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.lion:
                        if (PlayerPrefs.GetInt("M3_Level5") != 1)
                        {
                            PlayerPrefs.SetInt("M3_Level5", 1);
                        }

                        break;
                }
                break;

            case 6:
                switch (CharacterSelection.currentFocus)
                {
                    case CharacterSelection.CurrentFocus.wolf:
                        // Level 6 also sets the bare character key ("M1", "M2" or "M3").
                        // LockCharactors reads "M1" and "M2" to unlock the bear and the lion.
                        if (PlayerPrefs.GetInt("M1_Level6") != 1)
                        {
                            PlayerPrefs.SetInt("M1_Level6", 1);
                            PlayerPrefs.SetInt("M1", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.bear:
                        if (PlayerPrefs.GetInt("M2_Level6") != 1)
                        {
                            PlayerPrefs.SetInt("M2_Level6", 1);
                            PlayerPrefs.SetInt("M2", 1);
                        }

                        break;
                    case CharacterSelection.CurrentFocus.lion:
                        if (PlayerPrefs.GetInt("M3_Level6") != 1)
                        {
                            PlayerPrefs.SetInt("M3_Level6", 1);
                            PlayerPrefs.SetInt("M3", 1);
                        }

                        break;
                }
                break;
        }
    }

    /// <summary>
    /// The target equals the level number: level 1 needs 1 kill and level 6 needs 6. Any other
    /// level number leaves totalTarget unchanged.
    /// </summary>
    public void EnemyCounter()
    {
        switch (LevelOnClick.currentLevelNo)
        {
            case 1:
                totalTarget = 1;
                break;

            case 2:
                totalTarget = 2;
                break;

            case 3:
                totalTarget = 3;
                break;

            case 4:
                totalTarget = 4;
                break;

            case 5:
                totalTarget = 5;
                break;

            case 6:
                totalTarget = 6;
                break;
        }
    }

    /// <summary>
    /// The bullet allowance rises by 2 per level up to level 4 (2, 4, 6, 8), then by 1 (9, 10). It
    /// is table-driven, not computed, so changing it means editing each case.
    /// </summary>
    public void BulletOnLevel()
    {
        switch (LevelOnClick.currentLevelNo)
        {
            case 1:
                totalBullet = 2;
                break;

            case 2:
                totalBullet = 4;
                break;

            case 3:
                totalBullet = 6;
                break;

            case 4:
                totalBullet = 8;
                break;

            case 5:
                totalBullet = 9;
                break;

            case 6:
                totalBullet = 10;
                break;

        }
    }

    /// <summary>
    /// Finds the "GameControll" object by name, not by tag like control in Start. It then calls
    /// SendMessage, which by default logs an error when no component on that object has a matching
    /// method.
    /// </summary>
    void ShowInterstitialAds()
    {
        GameObject loadGameObject = GameObject.Find("GameControll");
        loadGameObject.SendMessage("calling_admob");
    }
}
