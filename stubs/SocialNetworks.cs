// Stand-in for the phone's share sheet: it records what was shared for the host to read.
using System.Collections.Generic;

public static class SocialNetworks
{
    public static readonly List<string> shared = new List<string>();

    public static void ShareURL(string text, string url) { shared.Add(text + " " + url); }
}
