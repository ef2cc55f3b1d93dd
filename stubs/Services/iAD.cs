// Stand-in for the ads component (banners and interstitials): there is no ad service here, so
// nothing is shown.
using UnityEngine;

public class iAD : MonoBehaviour
{
	public void LoadBanner() { }
	public void HideBanner() { }
	public void LoadInterstitial() { }
}
