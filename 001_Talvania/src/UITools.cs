/*
 * Static helpers for the game's UI: localized strings, time and number formatting, and layout of
 * Transforms. Text lookups go through Language.Get, and any "{n}" marker becomes a newline. Time
 * formatting splits a second count into days, hours, minutes and seconds, then picks the largest
 * non-zero units. The layout helpers space elements evenly around a centered origin by calling
 * ObjectPosition. Converting world positions to UI positions uses the main camera and then the
 * town UI camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITools
{
    public UITools()
    {
    }

    /// <summary>
    /// Returns an empty string when the key is null or has no translation. For example, "A{n}B"
    /// comes back as "A", a newline, then "B".
    /// </summary>
    public static string GetLocalizedCopy(string key)
    {
        string localizedText = string.Empty;
        if(key != null)
        {
            localizedText = Language.Get(key);
            if(localizedText != null)
            {
                localizedText = CreateLineBreak(localizedText);
                return localizedText;
            }
        }
        return string.Empty;
    }

    public static string CreateLineBreak(string text)
    {
        return text.Replace("{n}", "\n");
    }

    /// <summary>
    /// Gives the center of slot ElementPosition when fullScale is split into cells centered on
    /// zero. For example, fullScale 300 and cell 100 place slots 0, 1 and 2 at -100, 0 and 100.
    /// </summary>
    public static float ObjectPosition(float fullScale, int ElementPosition, float elementScale)
    {
        float curPos = ElementPosition * elementScale - (fullScale / 2 - elementScale / 2);
        return curPos;
    }
    /// <summary>
    /// Divides totalWidth into equal cells, one per element. Each element keeps its y, and z is
    /// reset to 0.
    /// </summary>
    public static void DistributeHorizontally(float totalWidth, List<Transform> elements)
    {
        int count = elements.Count;
        if (count > 0)
        {
            float unitWidth = totalWidth / count;
            for (int i = 0; i < count; i++)
            {
                float newPosX =
                    ObjectPosition(
                        totalWidth,
                        i,
                        unitWidth);
                float curY = elements[i].localPosition.y;
                elements[i].localPosition = new Vector3(newPosX, curY, 0);
            }
        }
    }

    /// <summary>
    /// Does the same as DistributeHorizontally, but along y; each element keeps its x, and z is
    /// reset to 0.
    /// </summary>
    public static void DistributeVertically(float totalHeight, List<Transform> elements)
    {
        int count = elements.Count;
        if (count > 0)
        {
            float unitHeigth = totalHeight / count;
            for (int i = 0; i < count; i++)
            {
                float curX = elements[i].localPosition.x;
                float newPosY =
                    ObjectPosition(
                        totalHeight,
                        i,
                        unitHeigth);
                elements[i].localPosition = new Vector3(curX, newPosY, 0);
            }
        }
    }


    /// <summary>
    /// Unlike DistributeHorizontally, the spacing here is fixed at unitWidth. For 3 elements of
    /// 100, width is 200, so x becomes -100, 0 and 100.
    /// </summary>
    public static void AlignToCenter(float unitWidth, List<Transform> elements)
    {
        if (elements == null || elements.Count == 0)
        {
            return;
        }

        // The -1 sentinel makes each element keep its own y until one with a non-negative y is
        // found; that y is then used for every later element.
        float curY = -1f;
        float curPos = 0;
        float width = elements.Count * unitWidth / 2 + unitWidth / 2;
        foreach (Transform element in elements)
        {
            if (curY < 0f)
            {
                curY = element.localPosition.y;
            }
            curPos += unitWidth;
            element.localPosition = new Vector3(curPos - width, curY, 0);
        }
    }

    /// <summary>
    /// Treats the corner as mirrored around a centered origin, so (-4, 3) gives a size of 8 by 6.
    /// </summary>
    public static Vector2 CalcScreenSize(Vector3 topLeftCorner)
    {
        float width = Mathf.Abs(topLeftCorner.x) * 2;
        float height = Mathf.Abs(topLeftCorner.y) * 2;
        return new Vector2(width, height);
    }

    /// <summary>
    /// Uses culture-specific group separators, so 1234567 may show as "1,234,567", and zero still
    /// prints "0".
    /// </summary>
    public static string GetReadableNumber(int num)
    {
        return num.ToString("#,###,##0");
    }

    public static string SecondsToLocalizedString(int val)
    {
        return SecondsToLocalizedString(val, false);
    }

    /// <summary>
    /// Used where a zero duration should read as a zero-seconds value instead of the TIME_NONE
    /// text.
    /// </summary>
    public static string SecondsToLocalizedStringForTimeProgress(int val, bool shortFormat)
    {
        string text = SecondsToLocalizedString(val, shortFormat);
        if (text == Language.Get("TIME_NONE"))
        {
            // hard coded! set 0 to seconds, no matter that seconds is the smallest option.
            text = Language.Get(shortFormat ? "TIME_SECONDS_SHORT" : "TIME_SECONDS").Replace("{num}", "0");
        }
        return text;
    }

    /// <summary>
    /// Example: 90061 splits into 1 day, 1 hour, 1 minute and 1 second. In short form this gives
    /// days plus hours; in long form it gives days only. Zero or negative input falls through to
    /// TIME_NONE.
    /// </summary>
    public static string SecondsToLocalizedString(int val, bool shortFormat)
    {
        string timeString;
        int nDays = 86400;
        int nHours = 3600;
        int nMins = 60;
        int days = val / nDays;
        val = val % nDays;
        int hours = val / nHours;
        val = val % nHours;
        int minutes = val / nMins;
        int seconds = val = val % nMins;

        string daysString = Language.Get(shortFormat ? "TIME_DAYS_SHORT" : "TIME_DAYS").Replace("{num}", days.ToString());
        string hoursString = Language.Get(shortFormat ? "TIME_HOURS_SHORT" : "TIME_HOURS").Replace("{num}", hours.ToString());
        string minsString = Language.Get(shortFormat ? "TIME_MINUTES_SHORT" : "TIME_MINUTES").Replace("{num}", minutes.ToString());
        string secondsString = Language.Get(shortFormat ? "TIME_SECONDS_SHORT" : "TIME_SECONDS").Replace("{num}", seconds.ToString());

        if (days > 0)
        {
            timeString = daysString;
            if (hours > 0 && shortFormat)
            {
                timeString = timeString + " " + hoursString;
            }
        }
        else if (hours > 0)
        {
            timeString = hoursString;
            // Minutes are appended to hours only in short form.
            if (minutes > 0 && shortFormat)
            {
                timeString = hoursString + " " + minsString;
            }
        }
        else if (minutes > 0)
        {
            timeString = minsString;

            // In both formats, seconds are added whenever minutes are the top unit.
            if (seconds > 0)
            {
                timeString = minsString + " " + secondsString;
            }
        }
        else if (seconds > 0)
        {
            timeString = secondsString;
        }
        else
        {
            timeString = Language.Get("TIME_NONE");
        }
        return timeString;
    }

    /// <summary>
    /// Unlike SecondsToLocalizedString, a zero or negative input returns an empty string, not
    /// TIME_NONE.
    /// </summary>
    public static string SecondsToLocalizedStringWithSeconds(int val, bool shortFormat)
    {
        string timeString = string.Empty;
        int nDays = 86400;
        int nHours = 3600;
        int nMins = 60;

        int days = val / nDays;
        val = val % nDays;
        int hours = val / nHours;
        val = val % nHours;
        int minutes = val / nMins;
        int seconds = val = val % nMins;

        string daysString = Language.Get(shortFormat ? "TIME_DAYS_SHORT" : "TIME_DAYS").Replace("{num}", days.ToString());
        string hoursString = Language.Get(shortFormat ? "TIME_HOURS_SHORT" : "TIME_HOURS").Replace("{num}", hours.ToString());
        string minsString = Language.Get(shortFormat ? "TIME_MINUTES_SHORT" : "TIME_MINUTES").Replace("{num}", minutes.ToString());
        string secondsString = Language.Get(shortFormat ? "TIME_SECONDS_SHORT" : "TIME_SECONDS").Replace("{num}", seconds.ToString());

        if (days > 0)
        {
            timeString = daysString;
            if (hours > 0 && shortFormat)
            {
                timeString = timeString + " " + hoursString;
            }
        }
        else if (hours > 0)
        {
            // Includes zero-valued parts, so 3605 renders hours, minutes and seconds as 1, 0 and
            // 5.
            timeString = hoursString + " " + minsString + " " + secondsString;
        }
        else if (minutes > 0)
        {
            timeString = minsString + " " + secondsString;
        }
        else if (seconds > 0)
        {
            timeString = secondsString;
        }
        return timeString;
    }

    public static string GetFormattedText(string original, string replacement)
    {
        return GetFormattedText(original, new string[] { replacement });
    }

    /// <summary>
    /// Needs Locator.UIForTown to be a UIForTownBase. The screen point's z, which is its distance
    /// from the main camera, becomes the depth for the UI camera.
    /// </summary>
    public static Vector3 ConvertWorldUnitsToUIUnits(Vector3 position)
    {
        Camera activeCamera = (Locator.UIForTown as UIForTownBase).camera;
        Vector3 wordPos = Camera.main.WorldToScreenPoint(position);//convert to screen point coordinates of the main camera
        wordPos = activeCamera.ScreenToWorldPoint(wordPos);//convert those coordinates by camera of this scene 
        return wordPos;
    }

    /// <summary>
    /// Replaces "{0}", "{1}" and so on in index order. A null or empty array returns the original
    /// unchanged.
    /// </summary>
    public static string GetFormattedText(string original, string[] replacements)
    {
        if (replacements != null && replacements.Length > 0)
        {
            string replaced = original;
            for (int i = 0; i < replacements.Length; ++i)
            {
                string variable = "{" + i + "}";
                replaced = replaced.Replace(variable, replacements[i]);
            }
            return replaced;
        }
        return original;
    }

    /// <summary>
    /// Both colors come from ColorSettings. The requested color goes before the text, and the
    /// label's own colorType color goes after it.
    /// </summary>
    public static string GetColoredTextForLabel(UILabel label, string text, ColorType newColorType)
    {
        Color curLabelColor = ColorSettings.Instance.GetColor<UILabel>(label.colorType);
        Color newTextColor = ColorSettings.Instance.GetColor<UILabel>(newColorType);

        return newTextColor + text + curLabelColor;
    }

}
