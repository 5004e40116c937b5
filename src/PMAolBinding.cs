/*
 * Static entry points for AOL interstitial, banner and video ads. Each public method forwards its
 * arguments to a private static method with the same name prefixed by an underscore, and readiness
 * comes back as a bool from the matching underscore check.
 */
using UnityEngine;
public class PMAolBinding :MonoBehaviour {

	static void _Initialize(string urlString,string interstitialId,string bannerId,string videoId,bool consent)
	{}
	static void _LoadInterstitial()
	{}
	static void _ShowInterstitial()
	{
	}
	
	static void _ShowBanner()
	{
	}
	static void _HideBanner()
	{
	}
	static void _LoadVideo()
	{
	}
	static void _ShowVideo()
	{
	}
	
	/// <summary>
	/// Returns false unconditionally, as does _IsVideoReady, so both public readiness checks report
	/// not ready.
	/// </summary>
	static bool _IsInterstitialReady()
	{
		return false;
	}
	
	static bool _IsVideoReady()
	{
		return false;
	}
	
	static void _SetVerboseLogin(bool verbose)
	{}
	
	static void _ChangeConsent(bool consent)
	{}
	
	
	
	
	/// <summary>
	/// Turns verbose logging on after initializing, so a SetVerbose(false) call must come after
	/// Initialize to take effect.
	/// </summary>
	public static void Initialize ( string urlString,string interstitialId , string bannerId , string videoId , bool consent ) {
		_Initialize(urlString,interstitialId ,bannerId ,videoId ,consent);
		_SetVerboseLogin(true);
	}

	public static void LoadInterstitial () {
		_LoadInterstitial();
	}
	
	public static void ShowInterstitial () {
		_ShowInterstitial();
	}
	
	public static void ShowBanner () {
		_ShowBanner();
	}
	
	public static void HideBanner () {
		_HideBanner();
	}
	
	public static void LoadVideo () {
		_LoadVideo();
	}
	
	public static void ShowVideo () {
		_ShowVideo();
	}

	public static bool IsInterstitialReady () {
		return _IsInterstitialReady();
	}
	
	public static bool IsVideoReady () {
		return _IsVideoReady();
	}

	public static void SetVerbose( bool verbose ) {
		_SetVerboseLogin( verbose );
	}
	
	public static void ChangeConsent( bool consent ) {
		_ChangeConsent( consent );
	}
}
