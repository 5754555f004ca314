/// <summary>
/// Draws a settings panel and a quit confirmation with immediate-mode GUI, and handles the Escape
/// key that closes the panel or quits the app. Start records the screen size, then getValueFromDb
/// sizes the slider track and loads the saved sensitivity and simulation mode from PlayerPrefs.
/// OnGUI shows the panel while isAboutPress is set and the quit dialog while isQuit is set, and it
/// writes the sensitivity and mode back to PlayerPrefs on every call while the panel is shown. The
/// static flags isAbout, isAboutPress and isQuit carry the panel state between Update and OnGUI,
/// and menu is reactivated whenever the panel closes.
/// </summary>
public class Menu_GUI : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle aboutStyle;
    public UnityEngine.GUIStyle aboutHeading;
    public UnityEngine.GUIStyle texQuit;
    public UnityEngine.GUIStyle texNo;
    public UnityEngine.GUIStyle thumbstyle;
    public UnityEngine.GUIStyle backstyle;
    public UnityEngine.GUIStyle thumbstyle1;
    public UnityEngine.GUIStyle backstyle1;
    public static bool isQuit;
    public static bool isAbout;
    public UnityEngine.GUITexture bg;
    public UnityEngine.GUIStyle barImage;
    public static bool isAboutPress;
    private UnityEngine.Texture about;
    public UnityEngine.Texture texQuitBG;
    public UnityEngine.Texture bgTexture;
    private float SW;
    private float SH;
    private int hour;
    private int min;
    private int sec;
    private bool isSave;
    /// <summary>
    /// Sensitivity measured in track pixels, from 0 to backstyle.fixedWidth. It also sets the width
    /// of the filled bar drawn under the slider.
    /// </summary>
    private float hSbarValue;
    public float x;
    public float y;
    public UnityEngine.Texture bgSetting;
    public UnityEngine.GUIStyle saveBtn;
    public UnityEngine.GUIStyle headingStyle;
    public UnityEngine.GUIStyle bodyStyle;
    public UnityEngine.GUIStyle autoStyle;
    public UnityEngine.GUIStyle manualStyle;
    public UnityEngine.GameObject menu;
    /// <summary>
    /// Exactly one of auto and manual is true once getValueFromDb or a settings pass in OnGUI has
    /// run.
    /// </summary>
    private bool auto;
    private bool manual;
    public UnityEngine.GUISkin skin;
    
    public virtual void  Start()
    {
        // These must be set before getValueFromDb, because setWidth sizes the track from these two
        // values.
        this.SW = UnityEngine.Screen.width;
        this.SH = UnityEngine.Screen.height;
        this.getValueFromDb();
    }
    
    public virtual void  Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            // OnGUI sets isAbout while the panel is drawn, so Escape closes the panel first and
            // quits only from the main menu.
            if (Menu_GUI.isAbout)
            {
                Menu_GUI.isAbout = false;
                this.menu.SetActive(true);
                Menu_GUI.isAboutPress = false;
            }
            else
            {
                UnityEngine.Application.Quit();
            }
        }
    }
    
    public virtual void  setTime(float time)
    {
        // Splits seconds into minutes and seconds, truncating, so 125 gives min 2 and sec 5.
        this.sec = (int)(time % 60);
        this.min = (int)(time / 60);
    }
    
    public virtual void  getValueFromDb()
    {
        this.setWidth();
        // The default is half the track width, so on a 1000-pixel-wide screen the track is 390 and
        // a first run starts the sensitivity at 195. The value is written and then read back, so
        // defValue is that half width.
        UnityEngine.PlayerPrefs.SetInt("defluat", (int)(this.backstyle.fixedWidth / 2));
        int defValue = UnityEngine.PlayerPrefs.GetInt("defluat", (int)(this.backstyle.fixedWidth / 2));
        this.hSbarValue = UnityEngine.PlayerPrefs.GetInt("sonsitivity", defValue);
        // Only the exact string "False" selects auto. A missing key or any other value selects
        // manual.
        if (UnityEngine.PlayerPrefs.GetString("simulation", "True") == "False")
        {
            this.auto = true;
            this.manual = false;
        }
        else
        {
            this.auto = false;
            this.manual = true;
        }
    }
    
    public virtual object setTimeFormate(float time)
    {
        // Pads values up to 9 with a leading zero, so 5 becomes "05", and returns larger values
        // unchanged. The result is either a string or a boxed float.
        return time <= 9 ? (object)("0" + time) : time;
    }
    
    public virtual void  setWidth()
    {
        // The track size comes from the screen size read in Start. A resize after that
        // is not picked up.
        this.backstyle.fixedHeight = this.SH * 0.04f;
        this.backstyle.fixedWidth = this.SW * 0.39f;
    }
    
    public virtual void  OnGUI()
    {
        // The saved time and the font sizes are read again on every GUI event, so a new saved time
        // or screen width shows on the next event.
        int time = UnityEngine.PlayerPrefs.GetInt("time", 0);
        this.headingStyle.fontSize = (int)(this.SW * 0.03f);
        this.bodyStyle.fontSize = (int)(this.SW * 0.02f);
        this.setTime(time);
        UnityEngine.GUI.skin = this.skin;
        if (Menu_GUI.isAboutPress)
        {
            // Setting isAbout here is what lets Update's Escape close the panel instead of
            // quitting.
            Menu_GUI.isAbout = true;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.SW * 0.16f, this.SH * 0.18f, this.SW * 0.7f, this.SH * 0.7f), this.bgSetting);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.22f, this.SH * 0.25f, this.SW * 0.08f, this.SH * 0.1f), string.Empty, this.saveBtn))
            {
                Menu_GUI.isAbout = false;
                this.menu.SetActive(true);
                Menu_GUI.isAboutPress = false;
            }

            UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.42f, this.SH * 0.27f, this.SW * 0.2f, this.SH * 0.2f), "SIMULATION", this.headingStyle);
            UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.42f, this.SH * 0.53f, this.SW * 0.2f, this.SH * 0.2f), "SENSOR SENSITIVITY", this.headingStyle);
            this.setWidth();
            // The negative top overflow and positive bottom overflow move the drawn track and bar
            // image down by half the track height.
            this.backstyle.overflow.bottom = (int)(this.backstyle.fixedHeight / 2);
            this.backstyle.overflow.top = (int)(-this.backstyle.fixedHeight / 2);
            this.barImage.overflow.bottom = (int)(this.backstyle.fixedHeight / 2);
            this.barImage.overflow.top = (int)(-this.backstyle.fixedHeight / 2);
            this.thumbstyle1.fixedHeight = this.SH * 0.08f;
            this.thumbstyle1.fixedWidth = this.SW * 0.06f;
            UnityEngine.GUI.skin.horizontalScrollbarThumb = this.thumbstyle;
            UnityEngine.GUI.skin.horizontalSlider.overflow.top = (int)(-this.SH * 0.11f);
            UnityEngine.GUI.skin.horizontalScrollbar = this.backstyle;
            // Two scrollbars share hSbarValue over 0 to the track width with a zero thumb size.
            // This one draws with thumbstyle and backstyle, the button below paints the filled
            // part as wide as the value, and the second scrollbar is drawn on top with thumbstyle1
            // and backstyle1. The skin's scrollbar styles are swapped before each call because
            // HorizontalScrollbar takes its styles from GUI.skin.
            this.hSbarValue = UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect(this.SW * 0.32f, this.SH * 0.7f, this.SW * 0.43f, this.SH * 0.09f), this.hSbarValue, 0, 0, this.backstyle.fixedWidth);
            UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.316f, this.SH * 0.7f, this.hSbarValue, this.SH * 0.04f), string.Empty, this.barImage);
            UnityEngine.GUI.skin.horizontalScrollbarThumb = this.thumbstyle1;
            UnityEngine.GUI.skin.horizontalScrollbar = this.backstyle1;
            this.hSbarValue = UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect(this.SW * 0.3f, this.SH * 0.7f, this.SW * 0.43f, this.SH * 0.09f), this.hSbarValue, 0, 0, this.backstyle.fixedWidth);
            // The value is saved, truncated to an int, on every GUI event while the panel is open.
            UnityEngine.PlayerPrefs.SetInt("sonsitivity", (int)this.hSbarValue);
            this.auto = UnityEngine.GUI.Toggle(new UnityEngine.Rect(this.SW * 0.4f, this.SH * 0.48f, this.SW * 0.04f, this.SH * 0.06f), this.auto, string.Empty, this.autoStyle);
            // The two toggles are reconciled so that one is always on. With manual on, clicking
            // auto turns auto on and manual off, and clicking an on toggle off turns the other one
            // on.
            if (this.auto)
            {
                this.manual = !this.auto;
            }
            else
            {
                this.manual = true;
            }

            this.manual = UnityEngine.GUI.Toggle(new UnityEngine.Rect(this.SW * 0.7f, this.SH * 0.48f, this.SW * 0.04f, this.SH * 0.06f), this.manual, string.Empty, this.manualStyle);
            if (this.manual)
            {
                this.auto = !this.manual;
            }
            else
            {
                this.auto = true;
            }

            UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.23f, this.SH * 0.41f, this.SW * 0.2f, this.SH * 0.2f), "AUTO : ", this.bodyStyle);
            UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.51f, this.SH * 0.41f, this.SW * 0.2f, this.SH * 0.2f), "MANUAL : ", this.bodyStyle);
            // Stores manual as "True" or "False", the form getValueFromDb reads back, where
            // "False" means auto.
            UnityEngine.PlayerPrefs.SetString("simulation", string.Empty + this.manual);
        }

        if (Menu_GUI.isQuit)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.SW * 0.2f, this.SH * 0.2f, this.SW * 0.6f, this.SH * 0.4f), this.texQuitBG);
            // The background texture is set only while the quit dialog is open.
            this.bg.texture = this.bgTexture;
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.27f, this.SH * 0.15f + this.SH * 0.3f, this.SW * 0.2f, this.SH * 0.09f), string.Empty, this.texQuit))
            {
                UnityEngine.Application.Quit();
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.52f, this.SH * 0.15f + this.SH * 0.3f, this.SW * 0.2f, this.SH * 0.09f), string.Empty, this.texNo))
            {
                Menu_GUI.isQuit = false;
            }
        }

        // bg is cleared only when neither panel is up, so a texture set by the quit dialog stays
        // while the settings panel remains open.
        if (!Menu_GUI.isQuit && !Menu_GUI.isAboutPress)
        {
            this.bg.texture = null;
        }
    }
}
