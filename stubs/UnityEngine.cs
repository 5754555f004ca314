// Stand-in for the Unity engine, which is not to be had here: only the UnityEngine members that
// src/Menu_GUI.cs and the start call. It is no renderer. Each GUI call prints one line of what it
// drew; the frame's one click goes to the first control drawn under it; PlayerPrefs are kept in a
// text file in the working folder.
namespace UnityEngine
{
    public class MonoBehaviour { }

    public class Texture { public string name; }

    public class GUITexture { public Texture texture; }

    public class GameObject
    {
        public bool activeSelf = true;
        public void SetActive(bool value) { activeSelf = value; }
    }

    public class RectOffset { public int top, bottom; }

    public class GUIStyle
    {
        public int fontSize;
        public float fixedWidth, fixedHeight;
        public RectOffset overflow = new RectOffset();
    }

    public class GUISkin { public GUIStyle horizontalScrollbarThumb, horizontalScrollbar, horizontalSlider = new GUIStyle(); }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
        public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
    }

    public enum KeyCode { Escape }

    public static class Screen
    {
        static int w, h;
        public static int width { get { return Read(w); } set { w = value; } }
        public static int height { get { return Read(h); } set { h = value; } }

        // As in the engine, the screen may not be read while a MonoBehaviour is being built.
        static int Read(int value)
        {
            if (new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod() is System.Reflection.ConstructorInfo c && c.DeclaringType.IsSubclassOf(typeof(MonoBehaviour))))
                throw new InvalidOperationException("Screen may not be read from a MonoBehaviour constructor; read it in Awake or Start");
            return value;
        }
    }

    public static class Input
    {
        // The key that went down in this frame, set by the start.
        public static KeyCode? keyDown;
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
    }

    public static class Application
    {
        public static bool quit;
        public static void Quit() { quit = true; Console.WriteLine("Application.Quit()"); }
    }

    public static class PlayerPrefs
    {
        // One "key=value" a line, read and written on every call.
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Load()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> all = Load();
            all[key] = value;
            File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key, int defaultValue) { return Load().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key, string defaultValue) { return Load().GetValueOrDefault(key, defaultValue); }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public static class GUI
    {
        public static GUISkin skin;
        // The frame's click in screen pixels from the top left, set by the start; the first control under it uses it up.
        public static (float x, float y)? click;

        static bool Hit(Rect rect)
        {
            if (click is not (float x, float y) || !rect.Contains(x, y)) return false;
            click = null;
            return true;
        }

        public static void DrawTexture(Rect rect, Texture image) { Console.WriteLine("texture " + rect + " " + image.name); }

        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            Console.WriteLine("button " + rect + " \"" + text + "\"");
            return Hit(rect);
        }

        public static bool Toggle(Rect rect, bool value, string text, GUIStyle style)
        {
            if (Hit(rect)) value = !value;
            Console.WriteLine("toggle " + rect + " " + value);
            return value;
        }

        public static float HorizontalScrollbar(Rect rect, float value, float size, float leftValue, float rightValue)
        {
            float? x = click?.x;
            if (Hit(rect)) value = leftValue + (x.Value - rect.x) / rect.width * (rightValue - leftValue);
            Console.WriteLine("scrollbar " + rect + " " + value);
            return value;
        }
    }
}
