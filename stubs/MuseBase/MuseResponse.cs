// Stand-in for the Muse games SDK (MuseBase): an answer of the Muse service. The stand-in's
// answers are text: a first line "MUSE OK" or "MUSE FAIL", then one line for each of the
// ResponseStrings.
using System.Collections.Generic;
using UnityEngine;

namespace MuseBase
{
    public class MuseResponse
    {
        const string OkLine = "MUSE OK";
        const string FailLine = "MUSE FAIL";

        public bool Success { get; private set; }
        public string[] ResponseStrings { get; private set; }

        MuseResponse(bool success, string[] strings)
        {
            Success = success;
            ResponseStrings = strings;
        }

        internal static MuseResponse Make(bool success, params string[] strings)
        {
            return new MuseResponse(success, strings);
        }

        // The text of an answer, as the service would send it.
        internal static string Format(bool success, IEnumerable<string> strings)
        {
            List<string> lines = new List<string>();
            lines.Add(success ? OkLine : FailLine);
            foreach (string s in strings)
                lines.Add(MuseBaseAPI.LocalStore.Clean(s));
            return string.Join("\n", lines) + "\n";
        }

        // Reads an answer. Text that is no answer of the service gives a failed, empty response.
        public static MuseResponse Parse(string text)
        {
            string[] lines = Lines(text);
            if (lines.Length == 0 || (lines[0] != OkLine && lines[0] != FailLine))
                return new MuseResponse(false, new string[0]);
            string[] strings = new string[lines.Length - 1];
            System.Array.Copy(lines, 1, strings, 0, strings.Length);
            return new MuseResponse(lines[0] == OkLine, strings);
        }

        // The answer a finished download brought; null when it brought none (the service could
        // not be reached).
        public static MuseResponse Handle(WWW www)
        {
            if (www == null || www.error != null)
                return null;
            string[] lines = Lines(www.data);
            if (lines.Length == 0 || (lines[0] != OkLine && lines[0] != FailLine))
                return null;
            return Parse(www.data);
        }

        static string[] Lines(string text)
        {
            if (string.IsNullOrEmpty(text))
                return new string[0];
            string[] lines = text.Replace("\r", "").Split('\n');
            int n = lines.Length;
            if (n > 0 && lines[n - 1] == "")
                n--;
            string[] result = new string[n];
            System.Array.Copy(lines, result, n);
            return result;
        }
    }
}
