// Stand-in for the store's billing: it answers unpaid, so a restore restores nothing.
using UnityEngine;

public class InAppPurchases : MonoBehaviour
{
	public void RestoreProducts() => Debug.Log("InAppPurchases: nothing bought, nothing restored");
}
