using UnityEngine;

/// <summary>
/// Picks a spawn point from the static level number in Awake and moves the object there in Start.
/// </summary>
public class PlayerPosition : MonoBehaviour
{

    Vector3 playerPos;
    // Use this for initialization
    void Awake()
    {
        // Levels 1 to 6 share the height 2.09 and differ only in x and z. Any other number leaves
        // playerPos as Vector3.zero, so Start places the object at the world origin.
        switch (LevelOnClick.currentLevelNo)
        {
            case 1:
                playerPos = new Vector3(120.0f, 2.09f, 375.0f);
                break;
            case 2:
                playerPos = new Vector3(360.0f, 2.09f, 355.0f);
                break;
            case 3:
                playerPos = new Vector3(210.0f, 2.09f, 355.0f);
                break;
            case 4:
                playerPos = new Vector3(310.0f, 2.09f, 345.0f);
                break;
            case 5:
                playerPos = new Vector3(260.0f, 2.09f, 335.0f);
                break;
            case 6:
                playerPos = new Vector3(160.0f, 2.09f, 320.0f);
                break;
            default:
                break;
        }

    }

    // Use this for initialization
    void Start()
    {

        // Applied in Start, which runs after the Awake of objects loaded with the scene.
        this.transform.position = playerPos;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
