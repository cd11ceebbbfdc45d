// Stand-in for the SocialConnector plug-in: the phone's share sheet, a device service. It keeps and
// prints what it was asked to share.
using System.Collections.Generic;

public static class SocialConnector
{
    public static readonly List<(string text, string url, string imagePath)> shared = new List<(string, string, string)>();

    public static void Share(string text, string url, string imagePath)
    {
        shared.Add((text, url, imagePath));
        System.Console.WriteLine("share: " + text + " " + url + " " + imagePath);
    }
}
