/*
 * Forwards fire start and end calls to the tagged MyAim component, only while it is in aim mode.
 */
using UnityEngine;

public class AWPFireEnd : MonoBehaviour
{
	private MyAim myAim;
	
	void Start ()
	{
		myAim = GameObject.FindGameObjectWithTag("MyAim").GetComponent<MyAim>();
	}
	
	public void FireEnd()
	{
		if(!myAim.isInAimMode)
		{
			return;
		}
		myAim.Aiming();
	}

	public void FireStart()
	{
		if (!myAim.isInAimMode)
		{
			return;
		}
		myAim.StopAiming();
	}
}
