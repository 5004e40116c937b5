/*
 * Turns named ad callbacks into parameterless AdAction events for three ad kinds: interstitials,
 * inline banners and video. Each handler writes a log line when PMLogger.DEBUG is set and then
 * raises its matching event if any listener has subscribed. Every handler takes one string
 * argument, and only the failure handlers add it to the log line. The will-display, will-dismiss
 * and will-leave-application handlers only log. Both banner close handlers raise the same closed
 * event, so subscribers see one event for either close path.
 */
using UnityEngine;

public class AOLManager : MonoBehaviour
{
	//======================================================M.O Interstitial========================================================//
	public event AdAction AOLInterstitialLoadSuccesEvent;
	public event AdAction AOLInterstitialLoadFailEvent;
	public event AdAction AOLInterstitialAdDidDisplayEvent;
	public event AdAction AOLInterstitialShowDidFailWithError;
	public event AdAction AOLInterstitialAdTappedEvent;
	public event AdAction AOLInterstitiaEndEvent;


	
	public void InterstitialAdLoadDidSucceed( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : interstitial Ad Load Did Succeed : " );
		}
		
		// Invoking an event with no subscribers would call a null delegate and throw, so each
		// raising handler here and below checks for null first.
		if ( AOLInterstitialLoadSuccesEvent != null ) {
			AOLInterstitialLoadSuccesEvent();
		}
	}
	
	/// <summary>
	/// The error text reaches only the log; AOLInterstitialLoadFailEvent subscribers get no reason.
	/// </summary>
	public void InterstitialAdLoadDidFail( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : interstitial Ad Load Did Fail : " + error );
		}
		
		if ( AOLInterstitialLoadFailEvent != null ) {
			AOLInterstitialLoadFailEvent();
		}
	}
	
	/// <summary>
	/// Interstitial will-display, will-dismiss and leave-application callbacks only log; no event
	/// fires.
	/// </summary>
	public void InterstitialAdWillDisplay( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Interstitial Ad Will Display" );
		}
	}
	
	/// <summary>
	/// Reports a show failure through its own event, separate from AOLInterstitialLoadFailEvent, so
	/// listeners can tell the two failures apart.
	/// </summary>
	public void InterstitialAdShowDidFail( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Interstitial Ad Show Did Fail : " + error );
		}
		
		if ( AOLInterstitialShowDidFailWithError != null ){
			AOLInterstitialShowDidFailWithError();
		}
	}
	
	public void InterstitialAdDidDisplay( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Interstitial Ad Did Display" );
		}
		
		if ( AOLInterstitialAdDidDisplayEvent != null ) {
			AOLInterstitialAdDidDisplayEvent();
		}
	}
	
	public void InterstitialAdWillDismiss( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Interstitial Ad Will Dismiss" );
		}
	}
	
	/// <summary>
	/// Only the did-dismiss step raises AOLInterstitiaEndEvent; the will-dismiss handler only logs,
	/// so the end event is tied to did-dismiss alone.
	/// </summary>
	public void InterstitialAdDidDismiss( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Interstitial Ad Did Dismiss" );
		}
		
		if ( AOLInterstitiaEndEvent != null ){
			AOLInterstitiaEndEvent();
		}
	}
	
	public void InterstitialAdTapped( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Interstitial Ad Tapped" );
		}
		
		if ( AOLInterstitialAdTappedEvent != null ) {
			AOLInterstitialAdTappedEvent();
		}
	}
	
	public void InterstitialAdWillLeaveApplication( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Interstitial Ad Will Leave Application" );
		}
	}

	//===================================================BANNERS====================================================================//
	public event AdAction AOLBannerSuccesEvent;
	public event AdAction AOLBannerFailEvent;
	public event AdAction AOLBannerClosedEvent;
	public event AdAction AOLBannerTapped;
	
	public void InlineAdRequestDidSucceed( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Inline Ad Request Did Succeed" );
		}
		
		if ( AOLBannerSuccesEvent != null ) {
			AOLBannerSuccesEvent();
		}
	}
	
	public void InlineAdrequestDidFailWithError( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Inline Ad request Did Fail With Error: " + error );
		}
		
		if ( AOLBannerFailEvent != null ) {
			AOLBannerFailEvent();
		}
	}
	
	/// <summary>
	/// Raises the same AOLBannerClosedEvent as InlineAdClosed, so a listener cannot tell the two
	/// apart and runs twice if both callbacks arrive.
	/// </summary>
	public void InlineAdWillCloseModal( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Inline Ad Will Close Modal" );
		}
		
		if ( AOLBannerClosedEvent != null ) {
			AOLBannerClosedEvent();
		}
	}
	
	public void InlineAdClosed( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Inline Ad Closed" );
		}
		
		if ( AOLBannerClosedEvent != null ) {
			AOLBannerClosedEvent();
		}
	}
	
	public void InlineAdTapped( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Inline Ad Tapped" );
		}
		
		if ( AOLBannerTapped != null ) {
			AOLBannerTapped();
		}
	}
	
	//===================================================Video_Interstitial====================================================================//
	
	public event AdAction AOLVideoLoadSuccesEvent;
	/// <summary>
	/// Video events mirror the interstitial set: AOLVideoEndEvent is raised on did-dismiss, and
	/// AOLVideoShowDidFailWithError is raised for show failures.
	/// </summary>
	public event AdAction AOLVideoLoadFailEvent;
	public event AdAction AOLVideoAdDidDisplayEvent;
	public event AdAction AOLVideoAdTappedEvent;
	public event AdAction AOLVideoEndEvent;
	
	public event AdAction AOLVideoShowDidFailWithError;
	
	
	public void VideoAdLoadDidSucceed( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Load Did Succeed : " );
		}
		
		if ( AOLVideoLoadSuccesEvent != null ) {
			AOLVideoLoadSuccesEvent();
		}
	}
	
	public void VideoAdLoadDidFail( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Load Did Fail : " + error );
		}
		
		if ( AOLVideoLoadFailEvent != null ) {
			AOLVideoLoadFailEvent();
		}
	}
	
	/// <summary>
	/// Show failures use their own event, separate from AOLVideoLoadFailEvent, and the error text
	/// only reaches the log.
	/// </summary>
	public void VideoAdShowDidFail( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : Video Ad Show Did Fail : " + error );
		}
		
		if ( AOLVideoShowDidFailWithError != null ) {
			AOLVideoShowDidFailWithError();
		}
	}
	
	/// <summary>
	/// Like the interstitial will-display, will-dismiss and leave-application steps, this video
	/// handler only logs.
	/// </summary>
	public void VideoAdWillDisplay( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Will Display" );
		}
	}
	
	public void VideoAdDidDisplay( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Did Display" );
		}
		
		if ( AOLVideoAdDidDisplayEvent != null ) {
			AOLVideoAdDidDisplayEvent();
		}
	}
	
	public void VideoAdWillDismiss( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Will Dismiss" );
		}
	}
	
	public void VideoAdDidDismiss( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Did Dismiss" );
		}
		
		if ( AOLVideoEndEvent != null ) {
			AOLVideoEndEvent();
		}
	}
	
	/// <summary>
	/// Taps raise AOLVideoAdTappedEvent, while VideoAdWillLeaveApplication below raises nothing.
	/// </summary>
	public void VideoAdTapped( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Tapped" );
		}
		
		if ( AOLVideoAdTappedEvent != null ) {
			AOLVideoAdTappedEvent();
		}
	}
	
	public void VideoAdWillLeaveApplication( string error ) {
		if ( PM.Utils.PMLogger.DEBUG ) {
			PM.Utils.PMLogger.Log( "AOLManager : video Ad Will Leave Application" );
		}
	}
	
	
}
