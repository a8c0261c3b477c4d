/*
 * Holds the registered user's name, company and version in static fields, filled from decrypted
 * license text whose three fields are separated by three newlines. Until a parse succeeds, all
 * three fields stay empty strings.
 */
using System;

namespace BuildSidekick
{
    public class RegisterationInfo
    {
        const string cFieldsDelimiter = "\n\n\n";
        private static string _name;
        private static string _company;
        private static string _appVersion;

        static RegisterationInfo()
        {
            string empty = String.Empty;
            _appVersion = empty;
            _company = empty;
            _name = empty;
        }

        public static void FillRegisterationInfo(string data)
        {
            string name;
            string company;
            string appVersion;
            // A malformed string leaves the previously stored values unchanged.
            if (!ParseRegisterationInfo(data, out name, out company, out appVersion))
                return;
            _name = name;
            _company = company;
            _appVersion = appVersion;
        }

        public static bool ParseRegisterationInfo(string data, out string name, out string company, out string appVersion)
        {
            string[] items = data.Split(new string[] { cFieldsDelimiter }, StringSplitOptions.None);
            // Exactly three parts are required: "A\n\n\nB\n\n\nC" parses, while an extra separator
            // produces a fourth part and the parse fails.
            if (items.Length != 3)
            {
                name = company = appVersion = null;
                return false;
            }
            name = items[0];
            company = items[1];
            appVersion = items[2];
            return true;
        }

        public static string GetRegisteredUserName()
        {
            return _name;
        }

        public static string GetRegisteredUserCompany()
        {
            return _company;
        }
    }
}
