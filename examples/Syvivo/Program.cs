// One short use of the SYVIVO bridge: start it, track an action and a purchase, update the user.
// There is no Android device here: the engine stand-in writes every call the bridge makes to the
// Android plugin as an "[Android] ..." log line.
using SYVIVO;

SYVIVOAnalyticsBridge.initWithTrackid("demo-track-id", LocalEnv.EU, true, true);

var action = new SYVIVOActionDataObject();
action.setActionLabel("level_completed");
SYVIVOAnalyticsBridge.trackAction(action);

var purchase = new SYVIVOPurchaseDataObject();
purchase.setPurchaseType(PurchaseType.app);
purchase.setPaymentType(PaymentType.store);
purchase.setPurchasePrice(2.99f);
purchase.setPurchaseCurrency("EUR");
purchase.setPurchaseDescription("expansion");
SYVIVOAnalyticsBridge.trackPurchase(purchase);

var user = new SYVIVOUserDataObject();
user.setUserId("player-1");
user.setIsOptin(1);
user.setLanguage("en");
SYVIVOAnalyticsBridge.updateUser(user);
