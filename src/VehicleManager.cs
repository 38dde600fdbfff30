using UnityEngine;

/// <summary>
/// Sits on the player's vehicle. LevelsHandlerScript places SelectedCar at each level's start.
/// </summary>
public class VehicleManager : MonoBehaviour
{
    public static GameObject SelectedCar;

    void Awake()
    {
        SelectedCar = gameObject;
    }
}
