// Stand-in for the in-app billing service: it answers unpaid. GoodPurchase stays false; nothing in
// the game or here sets it, only a test's own call. RestorePurchases restores nothing.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	public bool GoodPurchase;

	public virtual void RestorePurchases ()
	{
	}
}
