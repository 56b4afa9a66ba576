/*
 * A plain stand-in for the Facebook SDK, a sign-in service that can't be had here: nobody is ever
 * signed in, and a Graph request answers so through its callback.
 */
using System;
using System.Collections.Generic;

public static class FB
{
    public static bool IsLoggedIn
    {
        get { return false; }
    }

    public static void API(string query, string method, Action<string> callback, Dictionary<string, string> formData)
    {
        callback("nobody is signed in to Facebook: " + method + " " + query + " not sent");
    }
}
