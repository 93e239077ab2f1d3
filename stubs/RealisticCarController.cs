// Stand-in for the Realistic Car Controller asset: the fields the game's scripts set and read,
// with no vehicle physics. The host sets a car's steer and gas inputs.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float steerInput, gasInput;
}

public class RCC_AICarController : MonoBehaviour
{
    public float maximumSpeed = 100f;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CameraConfig : MonoBehaviour
{
}
