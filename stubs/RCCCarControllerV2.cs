// Stand-in for the bought car controller asset: a component holding the two steering flags the scripts set;
// it drives no car.
using UnityEngine;

public class RCCCarControllerV2 : Component
{
	public bool steeringWheelControl, useAccelerometerForSteer;
}
