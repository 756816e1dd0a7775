/*
 * Turns the Graph's JSON list of the app's users and scores into AppUser records. It also builds
 * the id query string and the score and picture addresses for requests.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FacebookWeb
{
    private AppUser[] AppUserIDs = new AppUser[0];

    // The application's users, as the Graph lists them: {"data":[{"user":{"id":..,"name":..},"score":..},..]}
    private void ReadAppUsers( string __source )
    {
        Hashtable __json = JSON.JsonDecode (__source) as Hashtable;
        // Input that is not an object with a data array leaves the previous user list as it was.
        if (__json == null || !(__json["data"] is ArrayList)) return;

        List<AppUser> __appUsers = new List<AppUser>();
        foreach (Hashtable __entry in (ArrayList)__json["data"])
        {
            Hashtable __user = (Hashtable)__entry["user"];

            AppUser __appUser = new AppUser();
            __appUser.FBID  = __user["id"] as string;
            __appUser.NAME  = __user["name"] as string;
            // The score must be a boxed double, and it is truncated: 12.9 gives 12. A missing
            // score gives 0.
            __appUser.SCORE = __entry["score"] == null ? 0 : (int)(double)__entry["score"];
            __appUsers.Add(__appUser);
        }
        // The list is replaced only once every entry has been read.
        AppUserIDs = __appUsers.ToArray();
    }

    private string ConstructQueryString( AppUser[] __appUsers )
    {
        string[] __ids = new string[__appUsers.Length];
        for (int i = 0 ; i < __appUsers.Length ; i++) __ids[i] = __appUsers[i].FBID;

        // Ids are joined with commas and escaped: ids 1 and 2 give ids=1%2C2, and no users give
        // ids=.
        return "ids=" + WWW.EscapeURL(string.Join(",", __ids));
    }

    private string ConstructScoreURL()
    {
        return AppConstants.ScoreURL;
    }

    private string ConstructPictureURL()
    {
        return AppConstants.PictureURL;
    }
}
