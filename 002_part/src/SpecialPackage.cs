/*
 * Holds the runtime state of one timed special offer built from a SpecialPackageContainer. The
 * offer window opens at the recorded start time of its starter session and lasts for duration.
 * IsAvailable requires that session to be reached and recorded, the window to be unexpired and no
 * dismissal mark to lie ahead. The start time is read once from DragonSessionInformation and
 * cached, and the dismissal mark lives in PlayerPrefs under one key shared by every package. Call
 * SetProductID before reading price or product fields and before Buy.
 */
using System.Collections.Generic;
using Talvania.Utils;
using UnityEngine;

public class SpecialPackage : ISpecialPackage {

    int duration;
    int starterSession;
    DragonResourceAmountList resources;
    int discount;

    /// <summary>
    /// -1 means not looked up yet, null means no session mark was found, and any other value is the
    /// cached start time. A lookup result is kept, so it runs only once.
    /// </summary>
    private int? starterSessionTime = -1;

    public SpecialPackage(SpecialPackageContainer container)
    {
        Name = container.name;
        Type = container.type;
        discount = container.discount;

        resources = container.content;
        duration = container.duration;
        starterSession = container.StarterSession;

        // Reading StarterSessionTime here triggers the cached lookup. IsActive is true only when a
        // start time was found and it is above -1.
        int? sessionTime = StarterSessionTime;
		IsActive = sessionTime.HasValue && sessionTime.Value > -1;
    }

    public bool IsActive { get; private set; }

    public List<DragonResourceAmount> Resources { get { return resources.list; } }
    public ResourceAmount Amber {
        get {
            // Find gives the first entry with this resource type, or the default value when there
            // is none.
            return resources.list.Find(r => {
                return r.resourceType == (int)ResourceType.Amber;
            });
        }
    }
    public ResourceAmount Essence {
        get {
            return resources.list.Find(r => {
                return r.resourceType == (int)ResourceType.Essence;
            });
        }
    }
    public string Name { get; private set; }
    public IAPProductID ProductID { get; private set; }
    public SpecialPackageImageType Type { get; private set; }
    public string Price { get; private set; }
    public string OriginalPrice { get; private set; }
    public float PriceValue { get; private set; }

    const string playerPrefKeyDismissTime = "special_package_dismiss_count";
    string PlayerPrefKeyDismissTime { get { return playerPrefKeyDismissTime; } }

    public bool IsAvailable {
        get {
            // The order matters: HasExpired reads StarterSessionTime.Value, which throws on null,
            // so the HasValue check must come first.
            if (!HasReachedStarterSession)
                return false;

            if (!StarterSessionTime.HasValue) {
                Debug.LogWarning("There is no session mark for session number " + starterSession);
                return false;
            }

            if (HasExpired)
                return false;

            if (HasBeenOfferedToday)
                return false;

            return true;
        }
    }

    /// <summary>
    /// This becomes true one day (86400 seconds) before the end. With a duration of 259200, it
    /// turns true once 172800 have elapsed since the start time.
    /// </summary>
    public bool IsLastTimeAvailable {
        get {
            int timeLastChance = (int)System.TimeSpan.FromDays(1).TotalSeconds;
            return HasTimePassedSinceStarterSession (duration - timeLastChance);
        }
    }


    /// <summary>
    /// Only offers longer than one day allow the close popup; exactly 86400 does not.
    /// </summary>
    public bool CanShowPopUpClose {
        get {
            return ( duration > (int)System.TimeSpan.FromDays(1).TotalSeconds);
        }
    }

    private bool HasReachedStarterSession {
        get {
            return DragonSessionInformation.Instance.CurrentSession >= starterSession;
        }
    }



    /// <summary>
    /// Reading this with no recorded start time throws InvalidOperationException at Value, so check
    /// IsAvailable first.
    /// </summary>
    public int TimeLeft {
        get {
            return duration - Helpers.GetDateInUnixTimeStamp(StarterSessionTime.Value);
        }
    }

    private int? StarterSessionTime {
        get {
            if (starterSessionTime == -1) {
                List<SessionMark> marks = DragonSessionInformation.Instance.SessionsStartTimes;
                SessionMark sessionMark = marks.Find(s => s.mark == starterSession);
                if (sessionMark != null) {
                    starterSessionTime = sessionMark.date;
                } else {
                    starterSessionTime = null;
                }
            }

            return starterSessionTime;
        }
    }

    private int CurrentSessionTime {
        get {
            return DragonSessionInformation.Instance.CurrentSessionTime;
        }
    }

    private bool HasExpired {
        get {
            return HasTimePassedSinceStarterSession(duration);
        }
    }

    /// <summary>
    /// The dismiss mark is a time (a day after the dismiss); with none stored, the mark is 0.
    /// </summary>
    private bool HasBeenOfferedToday {
        get {
            // The offer stays hidden while the current session time is below the stored mark.
            int dismissMarkTime = PlayerPrefs.GetInt(PlayerPrefKeyDismissTime, 0);
            return CurrentSessionTime < dismissMarkTime;
        }
    }

    /// <summary>
    /// The parameter hides the duration field, so each caller passes its own threshold. Elapsed
    /// time equal to the threshold already counts as passed.
    /// </summary>
    private bool HasTimePassedSinceStarterSession(int duration) {
        int currentElapsedTime = CurrentSessionTime - StarterSessionTime.Value;
        return currentElapsedTime >= duration;
    }

    public void Buy() {
        IAPProductID id = ProductID;

        // A purchase is tried only when the id's integer value is under 9, the platform marks it
        // as a special package and purchasing is allowed. Anything else shows the disabled-device
        // popup.
        if((int)id < 9 && IAPManager.Instance.IAPPlatform.IsSpecialPackage(id) && RalratiaManager.Instance.CanPurchase) {
			bool tryToBuy = IAPManager.Instance.PurchaseProduct(id);

			// PurchaseProduct returning false shows the same popup.
			if(!tryToBuy) {
				Locator.PopUp.Show(Locator.Messages.DisabledDevice);
			}
		} else {
			Locator.PopUp.Show(Locator.Messages.DisabledDevice);
		}
		// Dismiss runs in every case, so the offer stays hidden for a day after any purchase
		// attempt, whether or not it succeeded.
		Dismiss();
    }

    public void Dismiss() {
        
        // The mark is the current timestamp plus 86400 seconds, and HasBeenOfferedToday reads it
        // back.
        int dismisTime = Helpers.GetCurrentTimeStamp() + (int)System.TimeSpan.FromDays(1).TotalSeconds;

        PlayerPrefs.SetInt(PlayerPrefKeyDismissTime, dismisTime);
    }

    public void SetProductID(IAPProductID id) {
        ProductID = id;
        // The price strings and the float price come from the IAP platform for this id;
        // OriginalPrice also uses the container's discount.
        Price = IAPManager.Instance.IAPPlatform.GetCurrencyPrice(ProductID);
        PriceValue = IAPManager.Instance.IAPPlatform.GetPriceInFloat(ProductID);
        OriginalPrice = IAPManager.Instance.IAPPlatform.GetPriceWithoutDiscount(id, discount);
    }
}
