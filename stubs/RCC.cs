// Stand-in for the car controller package (RCC_*). No car is simulated: the Player sets driftAngle
// and carDamage as the car's physics would, and the settings only hold what the scripts write.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public static float driftAngle;
	public static float carDamage;

	/// <summary>
	/// The car that woke last.
	/// </summary>
	public static RCC_CarControllerV3 Instance;

	void Awake()
	{
		Instance = this;
	}
}

public class RCC_Settings
{
	public enum ControllerType
	{
		Keyboard,
		Mobile
	}

	public enum BehaviorType
	{
		Simulator,
		Drift
	}

	public static RCC_Settings instance = new RCC_Settings();

	public ControllerType controllerType;
	public BehaviorType behaviorType;
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_Demo : MonoBehaviour
{
}
