/*
 * Shows macOS open and save dialogs by building AppleScript text and running it with osascript,
 * then turning the printed result into a path. Both panels strip dots and asterisks from the
 * extension and escape user text before passing the script to RunAppleScript. RunAppleScript
 * returns an empty array when nothing is printed or an exception occurs, and otherwise a single
 * cleaned path. SaveFilePanel unwraps that array into a string.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace SFB
{
    public class StandaloneFileBrowserMac
    {
        // OTVARANJE FAJLA
        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect)
        {
            // Čistimo ekstenziju za AppleScript (mora biti bez tačke i zvezdice)
            string cleanExt = extension.Replace(".", "").Replace("*", "");

            // AppleScript komanda koja otvara Mac-ov prozor i traži izbor (prazna ekstenzija: svi fajlovi)
            string script = @"-e 'tell application ""System Events"" to activate' " +
                            @"-e 'set theFile to choose file with prompt """ + EscapeForAppleScript(title) + @"""" + (cleanExt == "" ? "" : @" of type {""" + EscapeForAppleScript(cleanExt) + @"""}") + @"' " +
                            @"-e 'POSIX path of theFile'";

            // The array is empty when nothing came back, otherwise it holds exactly one cleaned
            // path.
            return RunAppleScript(script);
        }

        // ČUVANJE FAJLA
        public static string SaveFilePanel(string title, string directory, string defaultName, string extension)
        {
            // Example: ".txt" or "*.txt" become "txt", so defaultName "save" is offered as
            // "save.txt"; an empty extension leaves defaultName unchanged.
            string cleanExt = extension.Replace(".", "").Replace("*", "");

            string script = @"-e 'tell application ""System Events"" to activate' " +
                            @"-e 'set thePath to choose file name with prompt """ + EscapeForAppleScript(title) + @""" default name """ + EscapeForAppleScript(cleanExt == "" ? defaultName : defaultName + "." + cleanExt) + @"""' " +
                            @"-e 'POSIX path of thePath'";

            string[] results = RunAppleScript(script);
            // An empty string means no path was returned.
            return results.Length > 0 ? results[0] : "";
        }

        // Escaping teksta za AppleScript string unutar argumenta u jednostrukim navodnicima
        private static string EscapeForAppleScript(string value)
        {
            if (value == null) return "";
            // Backslashes are doubled first, so the backslashes added for quotes are not doubled
            // again. Null becomes an empty string.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "'\\''");
        }

        private static string[] RunAppleScript(string script)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = "/usr/bin/osascript";
                // Each -e argument is one script line, and osascript prints the result of the last
                // line, here the POSIX path.
                process.StartInfo.Arguments = script;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                
                process.Start();
                // Output is read to the end before WaitForExit, so the child process is not left
                // waiting on a full output pipe.
                string rawResult = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();

                if (string.IsNullOrEmpty(rawResult)) return new string[0];

                // --- SANITIZACIJA PUTANJE ---
                string cleanPath = rawResult;
                
                // 1. Ukloni "alias " ako se pojavi na početku
                if (cleanPath.StartsWith("alias "))
                {
                    cleanPath = cleanPath.Substring("alias ".Length);
                }
                
                // 2. Ukloni dvotačke (macOS path separator) i zameni ih kosim crtama
                if (cleanPath.Contains(":") && !cleanPath.Contains("/"))
                {
                    // Runs only when there is no slash, e.g. "Macintosh HD:Users:a.txt" becomes
                    // "Macintosh HD/Users/a.txt", and the next step makes it "/Macintosh
                    // HD/Users/a.txt".
                    cleanPath = cleanPath.Replace(":", "/");
                }

                // 3. Obezbedi da počne root slashom
                if (!cleanPath.StartsWith("/")) cleanPath = "/" + cleanPath;
                
                // 4. Isecanje praznih prostora i skrivenih karaktera s kraja
                cleanPath = cleanPath.TrimEnd(new char[] { '\r', '\n', ' ' });

                Debug.Log("Putanja očišćena za učitavanje: " + cleanPath);

                return new string[] { cleanPath };
            }
            catch (Exception e)
            {
                // A failure, such as osascript failing to start, is logged and reported as an
                // empty array.
                Debug.LogError("Greška u AppleScriptu: " + e.Message);
                return new string[0];
            }
        }
    }
}
