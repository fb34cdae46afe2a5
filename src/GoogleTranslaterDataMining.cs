using UnityEngine;
using System.IO;

/// <summary>
/// Editor-only tool that translates each line of the source asset into seven languages and writes
/// one line per language, in countryCode order, to a file named after the phrase.
/// </summary>
public class GoogleTranslaterDataMining : MonoBehaviour {

    public TextAsset sourceOfAllData;
    string start = "<div dir=\"ltr\" class=\"t0\">";
    string start2 = "<div dir=\"rtl\" class=\"t0\">";
    string dataSource = "Hello World";
    void Start()
    {
        if (!Application.isEditor)
            return;


        string[] strData = sourceOfAllData.text.Split(new char[] { '\n' });
        for (int i = 0; i < strData.Length; i++)
        {
            // The '\r' that CRLF text leaves at each line's end is no part of the phrase.
            dataSource = strData[i].TrimEnd('\r');
            // Skips lines of length 0 or 1, such as an empty last line.
            if (dataSource.Length <= 1)
                continue;

            string[] countryCode = { "es", "ar", "zh-CN", "zh-TW", "fr", "ja", "ru" };

            string[] dataToPrint = new string[countryCode.Length];

            for (int t = 0; t < countryCode.Length; t++)
            {
                // The phrase is percent-encoded, so characters such as '&', '#' and '+' stay part of it.
                string URL = "http://translate.google.co.in/m?hl=en&sl=auto&tl=" + countryCode[t]
                    + "&ie=UTF-8&prev=_m&q=" + System.Uri.EscapeDataString(dataSource);

                WWW www = new WWW(URL);
                // Busy-waits, blocking the editor until each request finishes.
                while (!www.isDone) { }

                string extractedData = ExtractTranslatedData(www.text);
                www.Dispose();
                if (t == 8)
                {
                    int counter = 0;
                    string decoded = "";
                    while (counter < extractedData.Length)
                    {
                        char thousands = extractedData[counter + 2];
                        char hundreds = extractedData[counter + 3];
                        char tens = extractedData[counter + 4];
                        char units = extractedData[counter + 5];
                        counter += 7;
                        int value = (int.Parse(thousands.ToString()) * 1000) + (int.Parse(hundreds.ToString()) * 100) + (int.Parse(tens.ToString()) * 10) + int.Parse(units.ToString());
                        decoded += ((char)value).ToString();
                    }
                    extractedData = decoded;
                }

                dataToPrint[t] = ConvertSpecialCharcters(extractedData);

            }
            if (!Directory.Exists("TranslationText"))
                Directory.CreateDirectory("TranslationText");

            string saveAtPath = "Assets/Resources/PRIDALIN/PRIDALINLocalization/";
            Directory.CreateDirectory(saveAtPath);
            saveAtPath += dataSource + ".txt";

            File.WriteAllLines(saveAtPath, dataToPrint);

        }
    }

    string ConvertSpecialCharcters(string data)
    {
        // Turns &#1; through &#19999; into their characters, so "&#233;" becomes "é"; hex forms
        // and larger codes stay as they are.
        for (int i = 1; i < 20000; i++)
        {
            data = data.Replace("&#" + i + ";", ((char)i).ToString());
        }
        return data;
    }
    string ExtractTranslatedData(string webData)
    {
        int startIndex = webData.IndexOf(start);
        if (startIndex == -1)
            startIndex = webData.IndexOf(start2); // it must be arabic! prepare for vampire-fied-letters :D
        // A page with neither marker (an error page) holds no translation.
        if (startIndex == -1)
            return "";

        // start and start2 have the same length, so start.Length works for both.
        string res = webData.Substring(startIndex + start.Length);

        string result = "";
        int totalMatch = 0;
        // Copies up to, but not including, the next '<'; the first character is always taken.
        do
        {
            result += res[totalMatch].ToString();
            totalMatch++;
        } while (res[totalMatch] != '<');

        return result;
    }
}
