// Stand-in for the engine's bridge to the Android activity and for the ad and billing SDK behind
// it, which is not rebuilt. Every call is printed as "sdk METHOD ARGS" (and kept in the log); the
// SDK answers as it does, by a message to the main camera's object, where Service sits. Billing
// always answers unpaid and no exchange code is redeemed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // The host's answers to the get_... queries; "0" until set.
        public static readonly Dictionary<string, string> answers = new Dictionary<string, string>();

        // Method, then the callback and its answer (null: the host's answer).
        static readonly Dictionary<string, string[]> replies = new Dictionary<string, string[]>
        {
            ["SDKPay"] = new[] { "GetPayCallback", "false" },
            ["check_Budan_Now"] = new[] { "GetBudanCallback", "0" },
            ["show_Inter_Video_Ad"] = new[] { "GetVideoCallback", "true" },
            ["show_Cm_Dialog"] = new[] { "GetCmCallback", "true" },
            ["get_Show_Video_Button"] = new[] { "GetValueOfVideoCallback", null },
            ["get_Show_Cm_Button"] = new[] { "GetValueOfCommentCallback", null },
            ["get_NoTest_BL"] = new[] { "GetPercentCallback", null },
            ["get_Show_Ad_Level"] = new[] { "GetShowAdsLevel", null },
            ["get_UI_Type"] = new[] { "GetUIType", null },
        };

        public void Call(string methodName, params object[] args)
        {
            Engine.Print(("sdk " + methodName + " " + string.Join(" ", args)).TrimEnd());
            if (replies.TryGetValue(methodName, out string[] reply))
                Camera.main.gameObject.SendMessage(reply[0], reply[1] ?? (answers.TryGetValue(methodName, out string v) ? v : "0"));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        // currentActivity: the activity stand-in.
        public T GetStatic<T>(string fieldName) where T : new() => new T();
    }
}
