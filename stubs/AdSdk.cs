// Stand-in for the ad SDK's banner: shows no ad, prints what it would do.
namespace SDK.Api {
public class BannerAdControl {
	public void showBanner (int position) => UnityEngine.Engine.Print ("banner shown at " + position);
	public void hideBanner () => UnityEngine.Engine.Print ("banner hidden");
}
}
