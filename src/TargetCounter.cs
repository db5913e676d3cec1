using UnityEngine;

/// <summary>
/// Shows kills and shots as "count/total" labels and refreshes both once a second. The counts come
/// from static fields on LevelController and FPSInputController.
/// </summary>
public class TargetCounter : MonoBehaviour {

    public UILabel killedLabel;
    public UILabel bulletLabel;
    string total;
    string totalBullets;
    // Use this for initialization
    void Awake ()
    {
        // The totals are cached only to build the starting labels. The repeating updates read the
        // target total again each time.
        total = GetComponent<LevelController>().totalTarget.ToString();
        totalBullets = LevelController.totalBullet.ToString();
    }

    void Start ()
    {
                                                                                                                       
        killedLabel.text = "0/" + total;
        bulletLabel.text = "0/" + totalBullets;
        // The first refresh comes after 0.3 seconds, then one follows every second.
        InvokeRepeating("KillingStatus", 0.3f, 1);
        InvokeRepeating("ShootingStatus", 0.3f, 1);

    }

    // Update is called once per frame
    void Update ()
    {
      
    }

    void KillingStatus ()
    {
        // After the player dies the labels stop changing, unless the level is already marked
        // completed.
        if(!PlayerHealth.isDead || LevelController.isLvlCompleted)
        {
            killedLabel.text = LevelController.totalKilled.ToString() + "/" + GetComponent<LevelController>().totalTarget.ToString();
        }
        
    }

    void ShootingStatus ()
    {
        if (!PlayerHealth.isDead || LevelController.isLvlCompleted)
        {
            bulletLabel.text = (FPSInputController.fireCounter).ToString() + "/" + (LevelController.totalBullet).ToString();
        }
        
    }
}
