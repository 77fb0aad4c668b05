/*
 * Shows a floating reward label that rises at 40 units per second and destroys itself after two
 * seconds; its text, colour and scale depend on the object's name.
 */
using UnityEngine;

public class CoinLabel : MonoBehaviour
{
	private Transform mTransform;
	private float time;
	private int speed = 40;
	private int bigSize = 45;
	
	void Start ()
	{
		mTransform = gameObject.transform;
		if(gameObject.name == "l1")
		{
			bigSize = 25;
			gameObject.GetComponent<UILabel>().text = "+100$";
			gameObject.GetComponent<UILabel>().color = Color.green;
		}
		else if(gameObject.name == "l3")
		{
			bigSize = 30;
			gameObject.GetComponent<UILabel>().text = "+150$";
			gameObject.GetComponent<UILabel>().color = Color.red;
		}
		else if(gameObject.name == "l4")
		{
			bigSize = 65;
			gameObject.GetComponent<UILabel>().text = "+100$";
			gameObject.GetComponent<UILabel>().color = Color.red;
		}
		// Any other name keeps the default scale of 45 and the label's own text and colour.
		mTransform.localScale = new Vector3(bigSize,bigSize,0);
	}
	
	void Update ()
	{
		time += Time.deltaTime;
		mTransform.localPosition += new Vector3(0,speed*Time.deltaTime,0);
		if(time > 2f)
		{
			Destroy(gameObject);
		}
	}
}
