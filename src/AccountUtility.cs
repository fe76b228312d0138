/*
 * Builds and fills Account objects, and guest setup stores the result on
 * Authentication.instance.MyAccount. Guest accounts are read from PlayerPrefs, and missing keys
 * are seeded with defaults so later reads find them. Server strings are split on ';' and read by
 * fixed field position. ParseAccountData keeps the larger of the server and locally stored totals
 * and writes them back, so PlayerPrefs holds the highest totals seen across sessions.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public static class AccountUtility
{
    public static void GenerateGuest()
    {
        Account guest = new Account();
        guest.IsGuest = true;

        string guestName;

        if (PlayerPrefs.HasKey("GuestName"))
        {
            guestName = PlayerPrefs.GetString("GuestName");
        }
        else
        {
            // A guest name is picked once at random from the list and saved, so the same guest
            // keeps that name on later launches.
            guestName = Authentication.instance.possiblePlayerNames[Random.Range(0, Authentication.instance.possiblePlayerNames.Count)];
            PlayerPrefs.SetString("GuestName", guestName);
        }

        guest.username = guestName;
        if (PlayerPrefs.HasKey("Level")) {
            guest.level = PlayerPrefs.GetInt("Level");
        }else{
            PlayerPrefs.SetInt("Level", 1);
            guest.level = 1;
        }
        // When Experience is missing it is seeded as 0 and the field keeps its default of 0; a
        // stored value is read as an int and widened to the float field.
        if (PlayerPrefs.HasKey("Experience"))
        {
            guest.experience = PlayerPrefs.GetInt("Experience");
        }else{
            PlayerPrefs.SetInt("Experience", 0);
        }

        if (PlayerPrefs.HasKey("OldKills"))
        {
            guest.kills = PlayerPrefs.GetInt("OldKills");
        }
        else
        {
            PlayerPrefs.SetInt("OldKills",0);
        }
        if (PlayerPrefs.HasKey("OldDeaths"))
        {
            guest.deaths = PlayerPrefs.GetInt("OldDeaths");
        }
        else
        {
            PlayerPrefs.SetInt("OldDeaths", 0);
        }
        if (PlayerPrefs.HasKey("OldGamesPlayed"))
        {
            guest.gamesPlayed = PlayerPrefs.GetInt("OldGamesPlayed");
        }
        else
        {
            PlayerPrefs.SetInt("OldGamesPlayed", 0);
        }
        if (PlayerPrefs.HasKey("OldGamesWon"))
        {
            guest.gamesWon = PlayerPrefs.GetInt("OldGamesWon");
        }
        else
        {
            PlayerPrefs.SetInt("OldGamesWon", 0);
        }


        Authentication.instance.MyAccount = guest;
    }

    public static void ParseAccountData(Account account, string data)
    {
        account.IsGuest = false;
        var split = data.Split(';');
        try
        {
            // Each server total replaces the account value only when it is greater than the stored
            // local one: server kills 12 with OldKills 15 leaves account.kills unchanged. A
            // missing field or a non-number throws, and the empty catch then skips every
            // comparison after it.
            if (int.Parse(split[6]) > PlayerPrefs.GetInt("OldKills"))
            {   
                account.kills = int.Parse(split[6]);
            }
            if (int.Parse(split[3]) > PlayerPrefs.GetInt("OldDeaths"))
            {
                account.deaths = int.Parse(split[3]);
            }
            if (int.Parse(split[1]) > PlayerPrefs.GetInt("OldGamesPlayed"))
            {
                account.gamesPlayed = int.Parse(split[1]);
            }
            if (int.Parse(split[2]) > PlayerPrefs.GetInt("OldGamesWon"))
            {
                account.gamesWon = int.Parse(split[2]);
            }
        }
        catch { }
		
		// Losses are derived after the merge, so 10 played and 4 won gives 6 lost.
		account.gamesLost = account.gamesPlayed - account.gamesWon;

        PlayerPrefs.SetInt("OldKills", account.kills);
        PlayerPrefs.SetInt("OldDeaths", account.deaths);
        PlayerPrefs.SetInt("OldGamesPlayed", account.gamesPlayed);
        PlayerPrefs.SetInt("OldGamesWon", account.gamesWon);

        if (PlayerPrefs.HasKey("CustomName") && !string.IsNullOrEmpty(PlayerPrefs.GetString("CustomName")))
        {
            PhotonNetwork.player.name = PlayerPrefs.GetString("CustomName");
        }
        else
        {
            // A saved non-empty CustomName wins; otherwise the Photon name is the username up to
            // its first '@', so "abc@def" becomes "abc".
            PhotonNetwork.player.name = account.username.Split('@')[0];
        }
    }

    public static void ParseRankingData(Account account, string data)
    {
        var split = data.Split(';');
        // Expects at least five fields in the order position, level, username, kills, deaths;
        // fewer fields or a non-number throws to the caller.
        account.PositionInRanking = int.Parse(split[0]);
        account.level = int.Parse(split[1]);
        account.username = split[2];
        account.kills = int.Parse(split[3]);
        account.deaths = int.Parse(split[4]);
    }

    public static bool IsEnoughLevel(Account account, int requiredLevel)
    {
        if (account.level >= requiredLevel) return true;

        return false;
    }
}
