/*
 * Sets up OneSignal push handling and turns the extra data of incoming notifications into stored
 * rewards. Start registers HandleNotification as the receive callback and subscribes imtester to
 * gameConfigs.TesterEventIm, and OnDestroy removes that subscription. While the object is alive,
 * each tester report becomes a push tag. HandleNotification reads optional "coins" and "train"
 * entries and writes the results to PlayerPrefs. The local-notification methods pick a random
 * message index and load a stored weekly ID from PlayerPrefs into a static field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PushNotificator : MonoBehaviour
{
    public static string PushTag = string.Empty;

    private static string localNotifText = "Lives full - Come back to Pastry Mania..!";

    /// <summary>
    /// ShowWeeklyNotification draws its random index from the length of this list.
    /// </summary>
    private static string[] localNotifList = new string[] { "Yummy, Tasty, Delicious Pastries awaits you!", "Come back to Pastry Mania and play the next level!", "We miss you @ Pastry Mania", "Get ready to conquer Pastry World! Play Now!" };

    /// <summary>
    /// Static and shared by all instances; it is loaded from the "wklyNotificationID" key only when
    /// that key exists, so otherwise it keeps its last value, starting at 0.
    /// </summary>
    private static int wklyNotificationID;

    private string notificationText = "Pushwoosh is not initialized";

    private void Start()
    {
        // The third argument is the callback OneSignal invokes for received notifications; the two
        // calls after it turn off vibration and in-app alerts.
        OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
        OneSignal.EnableVibrate(false);
        OneSignal.EnableInAppAlertNotification(false);
        // Paired with the removal in OnDestroy so the event does not keep calling into a destroyed
        // component.
        gameConfigs.TesterEventIm += imtester;
    }

    void OnDestroy()
    {
        gameConfigs.TesterEventIm -= imtester;
    }

    /// <summary>
    /// Both cases write the same tag key with "1" or "0", so each report overwrites the previous
    /// one.
    /// </summary>
    void imtester(bool isTester)
    {

        if (isTester)
        {
            Debug.Log("I'm tester..");
            setPushTag("testertimuz", "1");
        }
        else
        {
            Debug.Log("I'm Not tester..");
            setPushTag("testertimuz", "0");
        }

    }

    static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        print("GameControllerExample:HandleNotification:message" + message);

        // Rewards are applied only when extra data is present and isActive is false; every other
        // case is only logged.
        if (additionalData != null && !isActive)
        {
            if (additionalData.ContainsKey("coins"))
            {

                int coins;
                // The value must be non-null and parse as an int. For example, "50" with 120
                // stored gives a new total of 170.
                if (additionalData["coins"] != null && int.TryParse(additionalData["coins"].ToString(), out coins))
                {
                    int currentcoin = PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
                    currentcoin += coins;
                    PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, currentcoin);
                    gameConfigs.mee.jarToast(additionalData["coins"].ToString() + " Coins added successfully..");
                }
            }
            if (additionalData.ContainsKey("train"))
            {
                int train;
                // Unlock state is one character per train, and its default has ten slots with only
                // the first one set.
                string unlocked = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString, "1000000000");

                // The index must fall inside the string. With the default value, train 3 removes
                // the character at 3 and inserts "1" there, giving "1001000000".
                if (additionalData["train"] != null && int.TryParse(additionalData["train"].ToString(), out train) && train >= 0 && train < unlocked.Length)
                {
                    string before = unlocked.Remove(train, 1);
                    string after = before.Insert(train, "1");

                    PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString, after);

                    // The value is read back only to log what was stored.
                    string last = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString);
                    Debug.Log("trains push data " + last);
                }
            }

        }
        else
        {
            Debug.Log("Push Opened" + "=additiondataw=" + additionalData + " isActive=" + isActive);
        }


    }

    /// <summary>
    /// A static wrapper, so static code such as imtester can set a tag without an instance.
    /// </summary>
    public static void setPushTag(string key, string value)
    {
        OneSignal.SendTag(key, value);
    }

    /// <summary>
    /// Calls ShowWeeklyNotification five times, at 3-day steps. One step is 3*24*60*60 = 259200 s,
    /// so the delays run from 259200 s (i=1) to 1296000 s (i=5).
    /// </summary>
    public static void ShowLocalNotification(int seconds)
    {
        ClearLocalNotifications();
        for (int i = 1; i < 6; i++)
        {
            ShowWeeklyNotification(i * 3 * 24 * 60 * 60);
        }
    }

    public static void ClearLocalNotifications()
    {
    }

    public static void ShowWeeklyNotification(int seconds)
    {
        // The int overload excludes the upper bound, so the index runs from 0 to 3 for the four
        // messages.
        int randomIndex =UnityEngine.Random.Range(0, localNotifList.Length);
        Debug.Log("----wklyNotification rnd::"+randomIndex);

        if (PlayerPrefs.HasKey("wklyNotificationID"))
        {
            wklyNotificationID = PlayerPrefs.GetInt("wklyNotificationID");
        }

        PlayerPrefs.GetInt("wklyNotificationID", wklyNotificationID);
    }
}
