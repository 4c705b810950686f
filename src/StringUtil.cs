/*
 * Static text helpers: word wrapping that ignores "§" when counting width, substring replacement
 * and counting, and formatting seconds as hh:mm:ss.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringUtil : MonoBehaviour {
  
  /// <summary>
  /// Words are added while the running count of visible characters (spaces not counted) stays below
  /// maxChars. When the count reaches maxChars, the collected line is flushed with "\n" and the
  /// same word is retried on a fresh line. With maxChars 10 and "aa bb cc dd ee", counts of 2, 4, 6
  /// and 8 keep the first four words; ee brings the count to 10, so "aa bb cc dd\n" is written and
  /// ee restarts at 2, giving "aa bb cc dd\nee".
  /// </summary>
  public static string BreakInLines(int maxChars, string origText) {
    string breakedText = "";
    string[] strs = origText.Split(' ');
    List<string> lineStr = new List<string>();
    int countChar = 0;
    
    for (int i=0; i<strs.Length; i++) {
      string s = strs[i];
      int visibleCharInS = s.Replace("§", "").Length;
      
      // A word wider than maxChars gets "\n" before index maxChars, and only its overhang counts
      // toward the line.
      if (visibleCharInS > maxChars) {
        string s1 = "";
        for (int j=0; j<s.Length; j++) {
          if (j == maxChars) {
            s1 += "\n";
          }
          s1 += s[j];
        }
        s = s1;
        countChar += visibleCharInS - maxChars;
      } else {
        countChar += visibleCharInS;
      }
      
      if (countChar < maxChars || lineStr.Count == 0) {
        lineStr.Add(s);
        
        if (i == strs.Length - 1) {
          for (int j=0; j<lineStr.Count - 1; j++) {
            breakedText += lineStr[j] + " ";
          }
          breakedText += lineStr[lineStr.Count - 1];
        }
      } else {
        for (int j=0; j<lineStr.Count - 1; j++) {
          breakedText += lineStr[j] + " ";
        }
        breakedText += lineStr[lineStr.Count - 1] + "\n";
        countChar = 0;
        lineStr.Clear();
        i--;
      }
    }
    
    return breakedText;
  }
  
  public static string Replace(string source, string toReplace, string replace) {
    return source.Replace(toReplace, replace);
  }
  
  public static int CountOccurences(string instance, string pattern) { 
    Debug.Log("Length:" + instance.Length.ToString()
        + " -> " + instance.Replace(pattern, "").Length.ToString());
    // The difference is the number of removed characters, so a two-character pattern found twice
    // returns 4.
    return instance.Length - instance.Replace(pattern, "").Length;
  }
  
  /// <summary>
  /// Integer division already floors: 3725 gives 1 h, 62 % 60 = 2 min and 5 s, so "01:02:05".
  /// </summary>
  public static string SecondsToHMS(int seconds) {
    string hours = seconds/3600 >= 10 ? Mathf.Floor(seconds/3600).ToString() : "0" + Mathf.Floor(seconds/3600).ToString();
    string minutes = ((seconds/60) % 60) >= 10 ? Mathf.Floor((seconds/60) % 60).ToString() : "0" + Mathf.Floor((seconds/60) % 60).ToString();
    string secs = (seconds%60) >= 10 ? (seconds%60).ToString() : "0" + (seconds%60).ToString();
    
    return hours+":"+minutes+":"+secs;
  }
}
