using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts, read once from the "Texts" resource: one "key=value" a line.
/// </summary>
public static class TextManager
{
  private static Dictionary<string, string> texts;

  /// <summary>
  /// A key with no text comes back as it is.
  /// </summary>
  public static string GetText(string key)
  {
    if (texts == null)
    {
      texts = new Dictionary<string, string>();
      TextAsset res = (TextAsset)Resources.Load("Texts");
      foreach (string line in res.text.Split('\n'))
      {
        int cut = line.IndexOf('=');
        if (cut > 0)
          texts[line.Substring(0, cut)] = line.Substring(cut + 1).TrimEnd('\r');
      }
    }
    string text;
    if (texts.TryGetValue(key, out text))
      return text;
    return key;
  }
}
