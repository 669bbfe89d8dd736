// A plain stand-in for Realistic Car Controller's settings: only the two steering flags that Gameplay sets.
public class RCC_Settings {
	public static readonly RCC_Settings instance = new RCC_Settings ();
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
