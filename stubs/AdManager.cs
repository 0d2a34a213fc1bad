// Stand-in for the ad network: no ad is shown; RequestBanner only says that a banner was requested.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public virtual void RequestBanner ()
	{
		print ("ad banner requested");
	}
}
