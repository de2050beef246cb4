/*
 * Sends analytics events to Facebook's app-events API. Each LogEvent overload passes its arguments
 * to FBLogEvent, which attaches at most one named parameter and logs the event with a count of 1.
 * Purchases go instead through FB.LogPurchase, with the product ID as their only parameter.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using ModuleAssetBundle;
using UnityEngine.SceneManagement;

/// <summary>
/// source: https://developers.facebook.com/docs/unity
/// </summary>

public class AnalyticController : BaseController
{
    public AnalyticController() : base() { }

    public override void Start() {
    }

    public void LogEvent(string eventName)
    {
        FBLogEvent(eventName);
    }

    public void LogEventPurchase(string productID, int value)
    {
        var purchaseData = new Dictionary<string, object>();
        purchaseData["productID"] = productID;
        // The integer value is cast to float and reported in US dollars; for example productID
        // "gem_pack" with value 5 logs a 5.0 USD purchase.
        FB.LogPurchase((float)value, "USD", purchaseData);
    }

    public void LogEvent(string eventName, string paramName, int paramValue)
    {
        FBLogEvent(eventName, paramName, paramValue);
    }

    public void LogEvent(string eventName, string paramName, double paramValue)
    {
        FBLogEvent(eventName, paramName, paramValue);
    }

    public void LogEvent(string eventName, string paramName, string paramValue)
    {
        FBLogEvent(eventName, paramName, paramValue);
    }

    public void FBLogEvent(string eventName, string paramName = null, object paramValue = null)
    {
        Dictionary<string, object> eventParams = null;
        // A parameter is attached only when both name and value are non-null; otherwise
        // eventParams stays null and the event is sent without parameters.
        if (paramName != null && paramValue != null)
        {
            eventParams = new Dictionary<string, object>();
            eventParams[paramName] = paramValue;
        }
        FB.LogAppEvent(eventName, 1, eventParams);
    }
}
