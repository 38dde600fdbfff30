/*
 * Activates the level saved in "C_Level" and steps through its checkpoints. Start reads the
 * one-based level, hides every child level, shows the matching child, places the selected car at
 * the matching child of CarsPositions and aims the camera at "StartPoint". The static point, reset
 * to zero after setup, is advanced elsewhere before EnableNextPoint runs. EnableNextPoint reveals
 * checkpoint number point in the active level, records the previous checkpoint as the respawn
 * transform and retargets the camera.
 */
using UnityEngine;

public class LevelsHandlerScript : MonoBehaviour
{
    //Variables
    public GameObject CarsPositions;
    public static int point;
    int currentLevel;
    //Related checkpoint position
    public static Transform lastCheckPointPosition;

    //Methods
    void Start()
    {
        currentLevel = PlayerPrefs.GetInt("C_Level");
        InitializeLevels();
        point = 0;

    }


    public void InitializeLevels()
    {
        DeactiveAllLevels();
        // Levels are one-based, so C_Level 2 selects child 1 both here and in CarsPositions.
        transform.GetChild(currentLevel - 1).gameObject.SetActive(true);
        VehicleManager.SelectedCar.transform.position = CarsPositions.transform.GetChild(currentLevel - 1).transform.position;
        VehicleManager.SelectedCar.transform.rotation = CarsPositions.transform.GetChild(currentLevel - 1).transform.rotation;
        // Until a checkpoint is passed, the car's start position serves as the respawn point.
        lastCheckPointPosition = CarsPositions.transform.GetChild(currentLevel - 1).transform;
        FindObjectOfType<SmoothLookAt>().target = GameObject.Find("StartPoint").transform;

    }
    public void EnableNextPoint()
    {
        // A point of 0 means no checkpoint has been reached. For point 2, child 2 is shown and
        // child 1 becomes lastCheckPointPosition.
        if (point != 0)
        {
            print("PIIUUII");
            print(lastCheckPointPosition.name);
            transform.GetChild(currentLevel - 1).transform.GetChild(point).gameObject.SetActive(true);
            lastCheckPointPosition = transform.GetChild(currentLevel - 1).transform.GetChild(point - 1);
            FindObjectOfType<SmoothLookAt>().target = transform.GetChild(currentLevel - 1).transform.GetChild(point);
        }
        print("NEXT" + point);
    }
    void DeactiveAllLevels()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
