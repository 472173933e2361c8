using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The program's settings, kept as XML in software\settings.xml beside the executable.
/// </summary>
public static class Settings
{
    public static string filePath;
    public static SettingItems items = new SettingItems();

    /// <summary>
    /// Reads items from filePath. A missing or unreadable file gives items without a version, so
    /// main writes the defaults.
    /// </summary>
    public static void ReadSettings()
    {
        try
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                items = (SettingItems)new XmlSerializer(typeof(SettingItems)).Deserialize(stream);
            }
        }
        catch (Exception)
        {
            items = new SettingItems();
            items.version = null;
        }
    }

    public static void WriteSettings()
    {
        Directory.CreateDirectory(filePath.Substring(0, filePath.LastIndexOfAny(new char[] { '\\', '/' })));
        using (FileStream stream = File.Create(filePath))
        {
            new XmlSerializer(typeof(SettingItems)).Serialize(stream, items);
        }
    }
}

public class SettingItems
{
    public string version = "1.0.0";
    public bool AppAutoStartup;
    public bool AppMinimizeToTray;
    // 0 简体中文, 1 繁體中文, 2 English, 3 Español (Ct.GetLanguage).
    public int AppLanguageId;
}
