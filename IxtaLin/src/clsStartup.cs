/*
 * Loads the language text when available, uses its Title entry as the login window title, and
 * returns whether the login succeeded.
 */
using System;
using ClassLib_Utilities;

namespace IxtaLin
{
    public static class clsStartup
    {
        public static bool Initialize()
        {
            bool b = false;
            string title = "Fragment Analyzer";

            //check language file
            if (clsLanguage.ReadText(AppInfo.LanguagePath))
            {
                string temp = clsLanguage.GetText("Title");
                // An empty Title entry keeps the default title.
                if (temp != String.Empty)
                    title = temp;
                AppInfo.UseLanguageText = true;
            }

            if (Login.GetLogin(title, true))
                b = true;

            return b;
        }
    }
}
