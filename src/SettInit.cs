/*
 * Sets the localization language once per app run from the device's system language. The static
 * isInit flag makes every later call return at once.
 */
using UnityEngine;
public static class SettInit
{
    public static bool isInit;

    public static void Init()
    {
        if (isInit)
            return;
        isInit = true;
        // Each listed system language maps to the string of the same name, and for any other
        // language Localization.language is left unchanged.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                Localization.language = "English";
                break;
            case SystemLanguage.Turkish:
                Localization.language = "Turkish";
                break;
            case SystemLanguage.French:
                Localization.language = "French";
                break;
            case SystemLanguage.German:
                Localization.language = "German";
                break;
            case SystemLanguage.Italian:
                Localization.language = "Italian";
                break;
            case SystemLanguage.Spanish:
                Localization.language = "Spanish";
                break;
            case SystemLanguage.Russian:
                Localization.language = "Russian";
                break;
            case SystemLanguage.Arabic:
                Localization.language = "Arabic";
                break;
            case SystemLanguage.Chinese:
                Localization.language = "Chinese";
                break;
        }
    }
}
