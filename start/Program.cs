// The engine's part: builds Menu_GUI as the scene would, then runs one frame for each line of
// standard input ("click X Y", "escape", a blank line, and the main menu's "settings" and "quit").
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static Menu_GUI Build()
    {
        Screen.width = 800;
        Screen.height = 480;
        Menu_GUI menu = new Menu_GUI();
        // Every Inspector field gets a fresh object; a texture is a blank placeholder named after its field.
        foreach (FieldInfo field in typeof(Menu_GUI).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            field.SetValue(menu, field.FieldType == typeof(Texture) ? new Texture { name = field.Name } : Activator.CreateInstance(field.FieldType));
        }

        return menu;
    }

    public static void Frame(Menu_GUI menu, string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Input.keyDown = line == "escape" ? KeyCode.Escape : null;
        GUI.click = words.Length == 3 && words[0] == "click" ? (float.Parse(words[1]), float.Parse(words[2])) : null;
        if (line == "settings")
        {
            Menu_GUI.isAboutPress = true;
            menu.menu.SetActive(false);
        }

        if (line == "quit") Menu_GUI.isQuit = true;
        menu.Update();
        menu.OnGUI();
        Console.WriteLine("menu " + (menu.menu.activeSelf ? "shown" : "hidden") + ", bg " + (menu.bg.texture?.name ?? "none"));
    }

    public static void Main()
    {
        Menu_GUI menu = Build();
        menu.Start();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Frame(menu, line);
        }
    }
}
