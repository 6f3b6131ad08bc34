using UnityEngine;
using Soomla.Store;

/// <summary>
/// Starts the store with iap_assets and says whether the full unlock is owned; lives across scene loads.
/// </summary>
public class iap_handler : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(this);
		SoomlaStore.Initialize(new iap_assets());
	}

	void Update () {
	
	}

	public bool Check_Purchase()
	{
		return StoreInventory.GetItemBalance(iap_assets.FULL_GAME_UNLOCK_ITEM_ID) > 0;
	}
}
