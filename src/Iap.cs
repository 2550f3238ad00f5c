using UnityEngine;

public class Iap : MonoBehaviour
{
	// Asks the store to buy the product; once paid, the product is unlocked in PlayerPrefs.
	public void Launch(string product)
	{
		if(Store.Buy(product))
		{
			PlayerPrefs.SetInt(product, 1);
			PlayerPrefs.Save();
		}
	}
}
