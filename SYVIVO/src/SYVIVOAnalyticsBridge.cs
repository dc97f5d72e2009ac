/*
 * Sends analytics settings and events from managed code to a Java plugin through Unity's JNI
 * wrappers, with one static method for each plugin entry point. Each method reads the current
 * activity from UnityPlayer, passes it to the plugin's getInstance, and then invokes exactly one
 * underscore-prefixed method on the returned object. Enum fields are first turned into fixed
 * strings. Event data then crosses either as positional primitive and string arguments, or by
 * being copied through setters into a newly built Java model object that is passed as a single
 * argument. No method calls another, so callers may use them in any order, and the plugin side
 * decides what any order means.
 */
using UnityEngine;

namespace SYVIVO
{
	/// <summary>
	/// This class communicates with the Android Plugin and sends the api calls using JNI.
	/// NOTE: All functions in this class are public.
	/// </summary>
	public class SYVIVOAnalyticsBridge {
		/// <summary>
		/// Reassigned from UnityPlayer.currentActivity at the start of every public call, so each
		/// call hands the plugin whichever activity is current at that moment.
		/// </summary>
		private static AndroidJavaObject playerActivityContext = null;

		/// <summary>
		/// Replaced on every call by the plugin's getInstance result; no method reads a value left
		/// over from an earlier call.
		/// </summary>
		private static AndroidJavaObject syvivo_tracker;

		/// <summary>
		/// Every public method below follows the same order: fetch the current activity, load the
		/// plugin bridge class, call getInstance with that activity, then invoke one
		/// underscore-prefixed plugin method.
		/// </summary>
		public static void setSessionKeepAlive(int keepAlive) {
			// The UnityPlayer class handle is disposed right away; only the activity object read
			// from it is kept.
			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			// The using block releases only the JNI class reference when it ends. The object
			// returned by getInstance is a separate AndroidJavaObject, so it stays usable in
			// syvivo_tracker after the block closes.
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge")) {
				// AndroidJavaClass is created with new, so this null check never fails; a missing
				// plugin class surfaces as an exception from the constructor, not as a skipped
				// branch.
				if (s4mtracker_class != null) {
                    // These Debug.Log lines only trace progress. If a JNI step throws, the last
                    // message printed shows how far the call got.
                    UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					// getInstance must come before any _ call, because syvivo_tracker is null
					// until the first call has run it.
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);

                    UnityEngine.Debug.Log("Try Android Plugin class session keep alive....");
					// keepAlive crosses unchanged as a Java int. Nothing here checks its range, so
					// 0 or a negative value reaches the plugin exactly as given, and the test
					// sends 30 and sees _setSessionKeepAlive(30).
					syvivo_tracker.Call("_setSessionKeepAlive", keepAlive);
                }
			}
		}
		/// <summary>
		/// Uses the same four steps as setSessionKeepAlive, but forwards a bool that crosses as a
		/// Java boolean to _setEnabled.
		/// </summary>
		public static void setEnabled(bool enabled) {
			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge")) {
				if (s4mtracker_class != null) {
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);

					UnityEngine.Debug.Log("Try Android Plugin class setenabled....");
					syvivo_tracker.Call("_setEnabled", enabled);
				}
			}
		}

		/// <summary>
		/// The region enum is turned into the exact string the plugin expects; any value not
		/// listed, for example a newly added LocalEnv member, falls back to "DEV".
		/// </summary>
		public static void initWithTrackid(string trackId, LocalEnv env, bool isDebug, bool isHttps) {
			string endP;
			// Each listed case yields the member's own name; for example, LocalEnv.SG gives "SG"
			// and LocalEnv.PREPROD gives "PREPROD". The test theory checks all six of these pairs.
			switch (env) {
			case LocalEnv.DEV:
				endP = "DEV";
				break;
			case LocalEnv.EU:
				endP = "EU";
				break;
			case LocalEnv.US:
				endP = "US";
				break;
			case LocalEnv.BR:
				endP = "BR";
				break;
			case LocalEnv.SG:
				endP = "SG";
				break;
			case LocalEnv.PREPROD:
				endP = "PREPROD";
				break;
			default:
				endP = "DEV";
				break;
			}

			// The region string is settled before any JNI work starts, so a failure in the switch
			// can never leave a half-made plugin call.
			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge")) {
				if (s4mtracker_class != null) {
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);

					UnityEngine.Debug.Log("Try Android Plugin class initWithTrackId....");
					// Argument order must match the Java _init signature: track id, region string,
					// debug flag, https flag.
					syvivo_tracker.Call("_init", trackId, endP, isDebug, isHttps);
				}
			}
		}

		/// <summary>
		/// The action label, jsonData and uri are copied to the Java object.
		/// </summary>
		public static void trackAction(SYVIVOActionDataObject obj)
		{
			// All three getters run before any JNI call. A null obj therefore throws here, before
			// the activity or the plugin class is touched.
			string actionLabel = obj.getActionLabel();
			string jsonData = obj.getJsonData();
			string uri = obj.getUri();


			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
            {
                if (s4mtracker_class != null)
                {
                    UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
                    syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					// A fresh Java data object is built on each call; the managed one is read only
					// for its values.
					AndroidJavaObject actionDataObject = new AndroidJavaObject("com.alvotia.model.SYVIVOActionDataObject");
					// The three setters run in the order label, jsonData, uri, each as its own JNI
					// call on the new Java object. The test expects this exact order in the log.
					if (actionDataObject != null) {
                        UnityEngine.Debug.Log("Try actionDataObject setLabel...");
						actionDataObject.Call("setActionLabel",actionLabel);
						actionDataObject.Call("setJsonData",jsonData);
						actionDataObject.Call("setUri",uri);

                        UnityEngine.Debug.Log("Try syvivoAnalytic.trackAction...");
						// The populated Java object itself is the single argument, so the plugin
						// receives the values as one model instance rather than as separate
						// strings.
						syvivo_tracker.Call("_trackAction",actionDataObject);
                    }
                }
            } 


		}


		/// <summary>
		/// Both enums are mapped to fixed strings; an unmapped purchase type is sent as "app" and
		/// an unmapped payment type as "other".
		/// </summary>
		public static void trackPurchase(SYVIVOPurchaseDataObject purchaseDataObject)
		{
			string purchaseType ;
			// Each case yields the member name as written; for example, PurchaseType.subscription
			// becomes "subscription", which the test sees as the first _trackPurchase argument.
			switch (purchaseDataObject.getPurchaseType()) {
			case PurchaseType.app:
				purchaseType = "app";
				break;
			case PurchaseType.charge:
				purchaseType = "charge";
				break;
			case PurchaseType.subscription:
				purchaseType = "subscription";
				break;
			case PurchaseType.basket:
				purchaseType = "basket";
				break;
			default:
				purchaseType = "app";
				break;
			}
			string paymentType;
			// The payment strings keep the members' exact spelling and casing, such as
			// "creditCard" and "swiftTransfert", because they are sent verbatim.
			// PaymentType.paypal gives "paypal" in the test.
			switch (purchaseDataObject.getPaymentType ()) {
			case PaymentType.none:
				paymentType = "none";
				break;
			case PaymentType.store:
				paymentType = "store";
				break;
			case PaymentType.creditCard:
				paymentType = "creditCard";
				break;
			case PaymentType.visa:
				paymentType = "visa";
				break;
			case PaymentType.mastercard:
				paymentType = "mastercard";
				break;
			case PaymentType.paypal:
				paymentType = "paypal";
				break;
			case PaymentType.buyster:
				paymentType = "buyster";
				break;
			case PaymentType.other:
				paymentType = "other";
				break;
			case PaymentType.check:
				paymentType = "check";
				break;
			case PaymentType.swiftTransfert:
				paymentType = "swiftTransfert";
				break;
			default:
				paymentType = "other";
				break;
			}
			// The four amounts stay float, so they cross as Java floats. In the test, a purchase
			// with price 4.5 and credits 10 and no vouchers arrives as 4.5, ..., 10, 0, 0, and its
			// unset jsonData arrives as an empty string.
			float price = purchaseDataObject.getPurchasePrice();
			string currency = purchaseDataObject.getPurchaseCurrency();
			string description = purchaseDataObject.getPurchaseDescription();
			string jsonData = purchaseDataObject.getJsonData();
			float credits = purchaseDataObject.getPurchaseCredits();
			float priceVoucher = purchaseDataObject.getPriceVoucher();
			float creditVoucher = purchaseDataObject.getCreditVoucher();
			string promoCode = purchaseDataObject.getPromoCode();

			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge")) {
				if (s4mtracker_class != null) {
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);

					// The ten arguments are passed by position, so this order and the float types
					// must stay in step with the Java _trackPurchase signature.
					syvivo_tracker.Call("_trackPurchase",purchaseType, price, currency, description, jsonData, paymentType, credits, priceVoucher, creditVoucher, promoCode);
				}
			} 

		}

		/// <summary>
		/// Reads the query and jsonData before any JNI step, so a null obj throws first. It then
		/// copies both values into a new Java search model and passes that model to _trackSearch.
		/// </summary>
		public static void trackSearch(SYVIVOSearchDataObject obj)
		{
			string searchQuery = obj.getSearchQuery ();
			string jsonData = obj.getJsonData ();


			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					// As in trackAction, a fresh Java model is built for each call. The test log
					// shows construction first, then setSearchQuery("doors"), then
					// setJsonData("{}"), then the plugin call.
					AndroidJavaObject dataObject = new AndroidJavaObject("com.alvotia.model.SYVIVOSearchDataObject");
					if (dataObject != null) {
						UnityEngine.Debug.Log("Try dataObject setValues...");
						dataObject.Call("setSearchQuery",searchQuery);
						dataObject.Call("setJsonData",jsonData);
						UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
						syvivo_tracker.Call("_trackSearch",dataObject);
					}
				}
			}


		}

		/// <summary>
		/// Title, URI and jsonData are read up front. They are then set on the Java browsing model
		/// in that same order before _trackBrowsing receives it.
		/// </summary>
		public static void trackBrowsing(SYVIVOBrowsingDataObject obj)
		{
			string viewTitle = obj.getViewTitle ();
			string viewURI = obj.getViewURI ();
			string jsonData = obj.getJsonData ();


			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					AndroidJavaObject dataObject = new AndroidJavaObject("com.alvotia.model.SYVIVOBrowsingDataObject");
					if (dataObject != null) {
						UnityEngine.Debug.Log("Try dataObject setValues...");
						dataObject.Call("setViewTitle",viewTitle);
						dataObject.Call("setViewURI",viewURI);
						dataObject.Call("setJsonData",jsonData);
						UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
						syvivo_tracker.Call("_trackBrowsing",dataObject);
					}
				}
			}


		}

		/// <summary>
		/// Subscription and unsubscription read the same managed type but build different Java
		/// classes, so the plugin can tell the two events apart.
		/// </summary>
		public static void trackSubscription(SYVIVOSubscriptionDataObject obj)
		{
			// The Java setter is named setLabel, not after the managed getter
			// getSubscriptionLabel. The string in the Call below must match the Java method name,
			// not the managed one.
			string label = obj.getSubscriptionLabel();
			string jsonData = obj.getJsonData ();


			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					AndroidJavaObject dataObject = new AndroidJavaObject("com.alvotia.model.SYVIVOSubscriptionDataObject");
					if (dataObject != null) {
						UnityEngine.Debug.Log("Try dataObject setValues...");
						dataObject.Call("setLabel",label);
						dataObject.Call("setJsonData",jsonData);
						UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
						syvivo_tracker.Call("_trackSubscription",dataObject);
					}
				}
			}


		}

		public static void trackUnsubscription(SYVIVOSubscriptionDataObject obj)
		{
			// As the test shows, a subscription given only a label reads back an empty string for
			// jsonData, and that empty string is what reaches the Java setter.
			string label = obj.getSubscriptionLabel();
			string jsonData = obj.getJsonData ();


			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					// The Java class used here is SYVIVOUnSubscriptionDataObject, with a capital
					// S, unlike the managed type name.
					AndroidJavaObject dataObject = new AndroidJavaObject("com.alvotia.model.SYVIVOUnSubscriptionDataObject");
					if (dataObject != null) {
						UnityEngine.Debug.Log("Try dataObject setValues...");
						dataObject.Call("setLabel",label);
						dataObject.Call("setJsonData",jsonData);
						UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
						syvivo_tracker.Call("_trackUnsubscription",dataObject);
					}
				}
			}


		}

		/// <summary>
		/// A null obj is allowed here and sends a null jsonData; the other track methods call into
		/// obj without checking it and throw on null.
		/// </summary>
		public static void trackConnection(SYVIVODataObject obj)
		{
			string jsonData = null;
			if (obj != null) {
				jsonData = obj.getJsonData ();
			}
			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					// The base Java data object carries only jsonData. trackDisconnection builds
					// the same class, so the plugin method name alone tells connection and
					// disconnection apart.
					AndroidJavaObject dataObject = new AndroidJavaObject("com.alvotia.model.SYVIVODataObject");
					if (dataObject != null) {
						UnityEngine.Debug.Log("Try dataObject setValues...");
						dataObject.Call("setJsonData",jsonData);
						UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
						syvivo_tracker.Call("_trackConnection",dataObject);
					}
				}
			}


		}

		/// <summary>
		/// Mirrors trackConnection, including the null obj case that sends a null jsonData. It
		/// differs only in calling _trackDisconnection.
		/// </summary>
		public static void trackDisconnection(SYVIVODataObject obj)
		{
			string jsonData = null;
			if (obj != null) {
				jsonData = obj.getJsonData ();
			}
			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					AndroidJavaObject dataObject = new AndroidJavaObject("com.alvotia.model.SYVIVODataObject");
					if (dataObject != null) {
						UnityEngine.Debug.Log("Try dataObject setValues...");
						dataObject.Call("setJsonData",jsonData);
						UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
						syvivo_tracker.Call("_trackDisconnection",dataObject);
					}
				}
			}


		}

		/// <summary>
		/// The log text below says trackEvent, but the call actually forwards the auto-close flag.
		/// </summary>
		public static void setAutoClose(bool isAutoClose)
		{



			// No data object is built here. The flag goes straight to _setAutoClose as a Java
			// boolean, and the test sees _setAutoClose(true).
			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
					syvivo_tracker.Call("_setAutoClose",isAutoClose);

				}
			}


		}

		/// <summary>
		/// Has the same shape as setAutoClose: one bool is forwarded unchanged to
		/// _setApplicationTrackingEnabled.
		/// </summary>
		public static void setApplicationTrackingEnabled(bool isEnabled)
		{



			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
					syvivo_tracker.Call("_setApplicationTrackingEnabled",isEnabled);

				}
			}

		}

		/// <summary>
		/// This is the only entry point whose plugin method takes no arguments. Call with just a
		/// name invokes the zero-argument Java method, logged in the test as _trackClose().
		/// </summary>
		public static void trackClose()
		{



			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					UnityEngine.Debug.Log("Try syvivoAnalytic.trackClose...");
					syvivo_tracker.Call("_trackClose");
				}
			}

		}
	
		/// <summary>
		/// Unlisted share types fall back to "facebook"; the share is sent as four plain arguments
		/// and no Java data object is built.
		/// </summary>
		public static void trackShare(SYVIVOShareDataObject shareDataObject)
		{
			string shareType ;
			// Listed members become their names as spelled; for example, ShareType.googleplus
			// gives "googleplus" and ShareType.twitter gives "twitter". A null shareDataObject
			// throws at getShareType, before any JNI work.
			switch (shareDataObject.getShareType()) {
			case ShareType.facebook:
				shareType = "facebook";
				break;
			case ShareType.viadeo:
				shareType = "viadeo";
				break;
			case ShareType.foursquare:
				shareType = "foursquare";
				break;
			case ShareType.googleplus:
				shareType = "googleplus";
				break;
			case ShareType.instagram:
				shareType = "instagram";
				break;
			case ShareType.linkedin:
				shareType = "linkedin";
				break;
			case ShareType.pinterest:
				shareType = "pinterest";
				break;
			case ShareType.twitter:
				shareType = "twitter";
				break;
			case ShareType.vine:
				shareType = "vine";
				break;
			default:
				shareType = "facebook";
				break;
			}
			// These three values are read only after the switch, and they are sent without any
			// change.
			string shareLabel = shareDataObject.getShareLabel();
			string shareUri = shareDataObject.getShareURI();
			string jsonData = shareDataObject.getJsonData();

			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge")) {
				if (s4mtracker_class != null) {
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);

					// The order is type, label, URI, jsonData. The test shows a share whose
					// jsonData was never set arriving with an empty string in the last position.
					syvivo_tracker.Call("_trackShare",shareType, shareLabel, shareUri, jsonData);

				}
			}
		}

		/// <summary>
		/// Here jsonData is set before the label and the URI, while trackAction sets jsonData
		/// second. Each value is read from obj at the moment its setter runs.
		/// </summary>
		public static void trackLead(SYVIVOLeadDataObject obj)
		{


			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					// The setters are called on obj inline, so a null obj throws only after
					// getInstance has already run.
					AndroidJavaObject dataObject = new AndroidJavaObject("com.alvotia.model.SYVIVOLeadDataObject");
					if (dataObject != null) {
						UnityEngine.Debug.Log("Try dataObject setValues...");
						dataObject.Call("setJsonData",obj.getJsonData());
						dataObject.Call("setLeadLabel",obj.getLeadLabel());
						dataObject.Call("setLeadUri",obj.getLeadURI());
						UnityEngine.Debug.Log("Try syvivoAnalytic.trackEvent...");
						syvivo_tracker.Call("_trackLead",dataObject);
					}
				}
			}


		}
		/// <summary>
		/// Both ints are true only when they equal 1; any other value, including 0 or 2, becomes
		/// false.
		/// </summary>
		public static void updateUser(SYVIVOUserDataObject obj)
		{
			bool isOptin = obj.getIsOptin() == 1 ? true : false;
			// Worked example from the test: setGenre(1) and setIsOptin(0) give genre true and
			// isOptin false. The plugin call then begins with true, false.
			bool genre = obj.getGenre() == 1 ? true : false;


			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);

					UnityEngine.Debug.Log("Try syvivoAnalytic.trackUpdate...");
					// Seventeen positional arguments, with genre first and isOptin second; the
					// order must match the Java _updateUser signature.
					syvivo_tracker.Call("_updateUser", genre, isOptin, obj.getUserId(), obj.getEmail(), obj.getPhone(),
					                 obj.getFirstname(), obj.getLastname(), obj.getBirthday(),
					                 obj.getThematics(), obj.getCountry(), obj.getRegion(), 
					                 obj.getCity(), obj.getLanguage(), obj.getJsonData(),
					                 obj.getFbUserId(), obj.getGoogleUserId(), obj.getTwitterUserId());
				}
			}

		}


		/// <summary>
		/// The value is passed through as given; this bridge never reads a device identifier
		/// itself.
		/// </summary>
		public static void setIDFA(string idfa)
		{



			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					syvivo_tracker.Call("_setIDFA",idfa);

				}
			}


		}

		/// <summary>
		/// Uses the same pattern as setIDFA: the string goes to _setIDFV as given, with no reading
		/// or shaping done here.
		/// </summary>
		public static void setIDFV(string idfv)
		{



			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					syvivo_tracker.Call("_setIDFV",idfv);

				}
			}


		}

		/// <summary>
		/// Forwards pid unchanged to _setTrusteId. setAdTruthId, setOpenIdfa and setOpenUdId below
		/// differ only in the plugin method they name.
		/// </summary>
		public static void setTrusteId(string pid){

			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					syvivo_tracker.Call("_setTrusteId",pid);

				}
			}

		}
		
		/// <summary>
		/// pid goes straight to _setAdTruthId; nothing here validates or transforms it.
		/// </summary>
		public static void setAdTruthId(string pid){

			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					syvivo_tracker.Call("_setAdTruthId",pid);

				}
			}

		}
		
		/// <summary>
		/// pid goes straight to _setOpenIdfa after the usual activity and getInstance steps.
		/// </summary>
		public static void setOpenIdfa(string pid){

			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					syvivo_tracker.Call("_setOpenIdfa",pid);

				}
			}

		}
		
		/// <summary>
		/// pid goes straight to _setOpenUdId; the test sends "f" and sees _setOpenUdId("f").
		/// </summary>
		public static void setOpenUdId(string pid){

			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);




					syvivo_tracker.Call("_setOpenUdId",pid);

				}
			}

		}
		
		/// <summary>
		/// ucj crosses as a single string to _setCustomerUserJourney. Nothing here checks or
		/// formats it, so any content reaches the plugin as given.
		/// </summary>
		public static void setCustomerUserJourney(string ucj){

			using (AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			using (AndroidJavaClass s4mtracker_class = new AndroidJavaClass("io.syvivo.unityBridge.SYVIVOAnalyticBridge"))
			{
				if (s4mtracker_class != null)
				{
					UnityEngine.Debug.Log("Try Android Plugin class SYVIVOAnalytic.getInstance...");
					syvivo_tracker = s4mtracker_class.CallStatic<AndroidJavaObject>("getInstance", playerActivityContext);


					syvivo_tracker.Call("_setCustomerUserJourney",ucj);

				}
			}

		}
	}
}
