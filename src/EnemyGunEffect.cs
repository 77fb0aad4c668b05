/*
 * Shows the attached mesh as a muzzle flash for about 0.1 s after each OneShow call, ignoring
 * calls while a flash is still visible.
 */
using UnityEngine;

public class EnemyGunEffect : MonoBehaviour {
	float oneShowTime = 0.1f;
	bool isShow = false;
	float theTime = 0;
	public void OneShow()//射击时显示枪口闪光
	{
		if (isShow)//已经开启的情况下不闪光
		{
			return;
		}
		isShow = true;
		gameObject.GetComponent<MeshRenderer>().enabled = true;//显示闪光
	}
	void Start()
	{
		gameObject.GetComponent<MeshRenderer>().enabled = false;//开始时关闭渲染
	}
	// Update is called once per frame
	void Update()
	{
		if (isShow)
		{
			theTime += Time.deltaTime;
			if (theTime > oneShowTime)
			{
				isShow = false;
				theTime = 0;
				gameObject.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	
}
