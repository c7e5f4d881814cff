// Part of the plain stand-in for the Android native layer (the phone under the Unity player):
// AndroidJavaObject / AndroidJavaClass record what the game sends the device, answer the UUID,
// country and language questions, keep the saved game, and answer match-making (message 109)
// with no opponent: MultiWatingShow, then MatchingFailAIStart, on "hNetworkMessage" (until 503
// cancels it).
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal AndroidJavaObject(string className, bool _) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            string first = args != null && args.Length > 0 ? args[0]?.ToString() : null;
            switch (methodName)
            {
                case "GetCSMessage":
                    if (first == null) return;
                    Host.FireDeviceMessage(first);
                    var kind = first.Split('|')[0].Trim();
                    if (kind == "109")
                    {
                        Host.Schedule(0f, "hNetworkMessage", "MultiWatingShow", "");
                        Host.Schedule(3f, "hNetworkMessage", "MatchingFailAIStart", "");
                    }
                    else if (kind == "503")
                    {
                        // Matching cancelled: the phone stops looking and answers no more.
                        Host.Unschedule("hNetworkMessage", "MultiWatingShow");
                        Host.Unschedule("hNetworkMessage", "MatchingFailAIStart");
                    }
                    break;
                case "mySavedGameSave":
                    Host.SavedGame = first;
                    Host.FireApplicationEvent("mySavedGameSave");
                    break;
            }
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object r = null;
            switch (methodName)
            {
                case "getDeviceUuid": r = Guid.NewGuid().ToString(); break;
                case "cross_getCountry": r = Host.Country; break;
                case "cross_getLanguage": r = CultureInfo.CurrentCulture.TwoLetterISOLanguageName; break;
            }
            return r is T t ? t : default;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject("currentActivity", false);
            return default;
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false) { }
    }
}
