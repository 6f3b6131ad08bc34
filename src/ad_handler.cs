using UnityEngine;

/// <summary>
/// Shows and hides the banner ad; lives across scene loads and shows no banner once the full unlock is owned.
/// </summary>
public class ad_handler : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(this);
	}

	void Update () {
	
	}

	public void showBanner()
	{
		// The unlock "will ... disable all advertisments"
		if (!GameObject.Find("iap_master").GetComponent<iap_handler>().Check_Purchase())
		{
			ad_banner.show();
		}
	}

	public void hideBanner()
	{
		ad_banner.hide();
	}
}
