/*
 * Zoom button for the scoped gun. SetGun enables the button only when the gun is "AWP". A click
 * toggles between Aiming and StopAiming. Aiming hides the listed buttons, shows the zoom slider
 * and, for that gun, the scope sprite, and hides the gun and hand meshes. StopAiming reverses this
 * and restores the sensitivity and a 60-degree field of view. OnSliderChange turns the slider
 * value into the field of view and the aim sensitivity.
 */
using UnityEngine;

public class MyAim : MonoBehaviour
{
    private bool aiming;

    private bool canAim;
	public UISprite nearSprite;
	public UISlider NearToFar;
	private string selectdGun="Deagle";
	private int awpFar=40;
	private int awpNear=20;
	private float scaleAwp;

    public GameObject[] buttonsDisabledWhenAiming;

    public GameObject buttonAddLife;
    public RightControl rightControl;

	private float silderValueLastWap=0.3f;
	private float awpStandardSensivity=0.4f;

    public Camera theMainCamera;
    public GameObject wapHand;
    public GameObject wapGun;
    public bool isInAimMode;

    private void Awake()
    {
        NearToFar.sliderValue = 0.3f;
    }
    void Start()
    {
		NearToFar.sliderValue=0.3f;
		// The subtraction is an integer, 20, divided by 0.7f, giving about 28.57 degrees per
		// slider unit.
		scaleAwp=(awpFar-awpNear)/0.7f;
    }

    void OnClick()
    {
        if (MyDefine.isStoped)
            return;
        // This flag flips on every click while unpaused, even when canAim is false.
        isInAimMode = !isInAimMode;
        if (canAim)
        {
            if (aiming)
            {
                StopAiming();
            }
            else
            {
                Aiming();
            }
        }
    }
	void SetFieldOfView(int fieldOfView)
	{
		PlayerWeapons.fieldOfView = fieldOfView;
		theMainCamera.fieldOfView = fieldOfView;
	}
    public void Aiming()
    {
        Debug.Log("aiming");
        // The canAim and aiming guards make repeated calls harmless.
        if (!canAim)
            return;
        if (aiming)
            return;
        aiming = true;
        NearToFar.gameObject.SetActive(true);
        {
            rightControl.isAiming = true;
            for (int i = 0; i != buttonsDisabledWhenAiming.Length; ++i)
            {
                buttonsDisabledWhenAiming[i].SetActive(false);

            }
            // The extra-life button exists only on maps above 3, so it is hidden and restored only
            // there.
            if (MyDefine.mapID > 3)
            {
                buttonAddLife.SetActive(false);
            }
        }
        if (selectdGun == "AWP")
        {
            nearSprite.enabled = true;
			// The slider value saved from the previous zoom is reapplied, so aiming resumes at the
			// same zoom.
			OnSliderChange(silderValueLastWap);
			NearToFar.sliderValue=silderValueLastWap;
            wapGun.GetComponent<SkinnedMeshRenderer>().enabled = false;
            wapHand.GetComponent<SkinnedMeshRenderer>().enabled = false;
        }
    }
    public void ShowHandAndGun()
    {
        if (selectdGun == "AWP")
        {
            wapGun.GetComponent<SkinnedMeshRenderer>().enabled = true;
            wapHand.GetComponent<SkinnedMeshRenderer>().enabled = true;
        }
    }
    public void StopAiming()
    {
        Debug.Log("stop aiming");
        if (!canAim)
            return;
        if (!aiming)
            return;
        //exit aiming mode
        rightControl.BackSensitivety();

        NearToFar.gameObject.SetActive(false);

        {
            rightControl.isAiming = false;
            for (int i = 0; i != buttonsDisabledWhenAiming.Length; ++i)
            {
                buttonsDisabledWhenAiming[i].SetActive(true);
            }
            if (MyDefine.mapID>3)
            {
                buttonAddLife.SetActive(true);
            }
        }
        if (selectdGun == "AWP")
        {
            nearSprite.enabled = false;
            SetFieldOfView(60);
            wapGun.GetComponent<SkinnedMeshRenderer>().enabled = true;
            wapHand.GetComponent<SkinnedMeshRenderer>().enabled = true;
        }

        aiming = false;
    }
	public void SetGun(string name)
	{
		selectdGun=name;
		// Only "AWP" can aim. Any other gun disables the collider and background, making the
		// button unclickable and invisible.
		if (selectdGun == "AWP") {
                            canAim = true;
					} else {
            canAim = false;
					}
        if (canAim)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
            gameObject.transform.FindChild("Background").GetComponent<UISprite>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.transform.FindChild("Background").GetComponent<UISprite>().enabled = false;
        }
	}
	public void OnSliderChange(float value)
	{
        // Values above 0.999 are ignored, keeping the previous field of view and saved value.
        if (value > 0.999f)
        {
            return;
        }
		float fieldOV=60;
		if (selectdGun == "AWP") {
			// Worked example: value 0.3 gives 40 degrees and sensitivity 0.4*(1.0) = 0.4. Value
			// 0.65 gives 40 - 28.57*0.35 = 30 degrees and sensitivity 0.26.
			fieldOV = awpFar-scaleAwp*(value-0.3f);
			silderValueLastWap=value;
			rightControl.SetSensitivety(awpStandardSensivity*(1.3f-value));
					}
		// The cast truncates, e.g. value 0.5 gives 34.29, set as 34.
		SetFieldOfView((int)fieldOV);
	}
}
