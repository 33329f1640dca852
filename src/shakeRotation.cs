/*
 * Starts a shake through the shared CameraShaker and, in each LateUpdate once one exists, forces
 * it to rotation only with fixed magnitude and roughness. Call doShakeRotation before
 * stopShakeRotation, because shake stays null until then.
 */
using UnityEngine;
using EZCameraShake;
public class shakeRotation : MonoBehaviour {

	private CameraShakeInstance shake;
	public float maxShakeRotation = 1;	
	// Use this for initialization
	void Start () {
	
	}
	
	public void doShakeRotation()
	{
		shake = CameraShaker.Instance.StartShake(1, 0, 0);
		
	}
	
	public void stopShakeRotation()
	{
		shake.StartFadeOut(1);
		
	}
	
	void LateUpdate()
	{
		if (shake != null)
		{
			shake.RotationInfluence = new Vector3(1.5f, 1.5f, 0);
			shake.Magnitude = 1;
			shake.Roughness = 0.2f;
			shake.PositionInfluence = new Vector3(0, 0, 0);
		}
		
	}
	
	
}
