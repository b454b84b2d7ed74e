// Stand-in for Unity's immediate-mode GUI, its UI components, the Social API and the legacy WWW requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// Records each GUI call as a line of text instead of drawing it, and treats a pending tap
    /// inside a button's rect as a press. The style arguments are accepted but never read. WWW
    /// blocks until its request is done, whereas Unity's WWW is asynchronous.
    /// </summary>
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
        /// <summary>
        /// This returns a new default style and ignores the name, whereas Unity looks the named
        /// style up in the current GUI skin.
        /// </summary>
        public static implicit operator GUIStyle(string styleName) => new GUIStyle();
    }

    public static class GUI
    {
        static Vector2? tap;
        static bool consumed;
        internal static List<string> drawn = new List<string>();

        internal static void Begin(Vector2? pendingTap)
        {
            tap = pendingTap;
            consumed = false;
            drawn = new List<string>();
        }

        // True once, for the first button of the pass whose rect holds the pending tap.
        public static bool Button(Rect position, string text, GUIStyle style = null) => Press(position, "Button \"" + text + "\"");
        public static bool Button(Rect position, Texture image, GUIStyle style = null) => Press(position, "Button [" + (image ? image.name : "") + "]");
        public static void Label(Rect position, string text, GUIStyle style = null) => drawn.Add("Label \"" + text + "\"");
        public static void Box(Rect position, string text) => drawn.Add("Box \"" + text + "\"");
        public static void DrawTexture(Rect position, Texture image) => drawn.Add("Texture [" + (image ? image.name : "") + "]");

        static bool Press(Rect position, string what)
        {
            drawn.Add(what);
            if (consumed || tap == null || !position.Contains(tap.Value)) return false;
            return consumed = true;
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser => Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }

    public class WWWForm
    {
        internal MultipartFormDataContent content = new MultipartFormDataContent();

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            var part = new ByteArrayContent(contents);
            part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType);
            content.Add(part, fieldName, fileName);
        }
    }

    // The request runs when the WWW is made: file:/// reads the local file, http goes through HttpClient.
    public class WWW
    {
        public byte[] bytes = new byte[0];
        public string error;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            try
            {
                if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring("file://".Length));
                else
                {
                    using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                    using var response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, form.content).Result;
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception ex) { error = (ex.InnerException ?? ex).Message; }
        }

        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public int size => bytes.Length;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    // The platform before any other is activated: nobody signs in and nothing is reported.
    public class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser => this;
        public bool authenticated => false;
        public string userName => "";
        public void Authenticate(Action<bool> callback) => callback(false);
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
        public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
    }
}

namespace UnityEngine.Networking
{
    // Nothing of this namespace is called; the game's scripts only import it.
    internal static class Placeholder { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();
            internal List<(Object target, string method, Object argument)> persistent = new List<(Object, string, Object)>();

            public void AddListener(Action call) => listeners.Add(call);
            public void RemoveAllListeners() => listeners.Clear();

            public void Invoke()
            {
                foreach (var (target, method, argument) in persistent.ToList())
                {
                    var m = target.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == (argument ? 1 : 0));
                    try { m.Invoke(target, argument ? new object[] { argument } : null); }
                    catch (System.Reflection.TargetInvocationException ex) { Host.Error(ex.InnerException); }
                }
                foreach (var call in listeners.ToList())
                {
                    try { call(); }
                    catch (Exception ex) { Host.Error(ex); }
                }
            }

            internal ButtonClickedEvent CloneWith(Dictionary<Object, Object> map)
            {
                Object To(Object o) => o && map.TryGetValue(o, out var m) ? m : o;
                var e = new ButtonClickedEvent { listeners = listeners.ToList() };
                e.persistent = persistent.Select(p => (To(p.target), p.method, To(p.argument))).ToList();
                return e;
            }
        }
    }
}
