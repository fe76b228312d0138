/*
 * Checks AccountUtility against the in-memory PlayerPrefs and PhotonNetwork: making a guest from
 * saved or default counts, merging a semicolon-separated server record into an account, reading a
 * ranking row, and comparing levels. Each test starts with Scene.Reset in the constructor, which
 * xUnit runs for every test because it makes a new instance each time.
 */
using System;
using UnityEngine;
using Xunit;

public class AccountUtilityTests
{
    public AccountUtilityTests() { Scene.Reset(); }

    [Fact]
    public void GuestKeepsItsPossibleNameAndReadsSavedCountsOrWritesDefaults()
    {
        var authentication = Scene.Authentication("Ghost", "Raven", "Viper");

        // A first guest gets a name from the possible names, level 1 and zero counts, and each
        // value is written under its pref key.
        AccountUtility.GenerateGuest();
        var guest = authentication.MyAccount;
        Assert.True(guest.IsGuest);
        Assert.Contains(guest.username, authentication.possiblePlayerNames);
        Assert.Equal((1, 0f, 0, 0, 0, 0), (guest.level, guest.experience, guest.kills, guest.deaths, guest.gamesPlayed, guest.gamesWon));
        foreach (var key in new[] { "GuestName", "Level", "Experience", "OldKills", "OldDeaths", "OldGamesPlayed", "OldGamesWon" })
            Assert.True(PlayerPrefs.HasKey(key), key);

        // Changing the possible names shows that the name comes back from the saved GuestName. The
        // counts are read from the prefs set just before.
        authentication.possiblePlayerNames = new() { "Other" };
        foreach (var (key, value) in new[] { ("Level", 4), ("Experience", 35), ("OldKills", 12), ("OldDeaths", 6), ("OldGamesPlayed", 9), ("OldGamesWon", 2) })
            PlayerPrefs.SetInt(key, value);
        AccountUtility.GenerateGuest();
        var next = authentication.MyAccount;
        Assert.Equal(guest.username, next.username);
        Assert.Equal((4, 35f, 12, 6, 9, 2), (next.level, next.experience, next.kills, next.deaths, next.gamesPlayed, next.gamesWon));
    }

    [Fact]
    public void ServerRecordMergesCountsSavesThemAndNamesThePlayer()
    {
        var account = new Account { username = "max@example.com", IsGuest = true };

        // Fields 1, 2, 3 and 6 are games played, games won, deaths and kills, here 10, 4, 3 and
        // 20, so games lost is 10 − 4 = 6. These are saved to the Old prefs, and the Photon name
        // is the username up to the '@'.
        AccountUtility.ParseAccountData(account, "token;10;4;3;x;x;20");
        Assert.False(account.IsGuest);
        Assert.Equal((20, 3, 10, 4, 6), (account.kills, account.deaths, account.gamesPlayed, account.gamesWon, account.gamesLost));
        Assert.Equal((20, 3, 10, 4), (PlayerPrefs.GetInt("OldKills"), PlayerPrefs.GetInt("OldDeaths"), PlayerPrefs.GetInt("OldGamesPlayed"), PlayerPrefs.GetInt("OldGamesWon")));
        Assert.Equal("max", PhotonNetwork.player.name);
    }

    [Fact]
    public void ServerRecordErrorPaths()
    {
        // A malformed value stops the merge; the updates before it stay and are saved.
        var account = new Account { username = "max", gamesWon = 1 };
        AccountUtility.ParseAccountData(account, "token;10;bad;3;x;x;20");
        // Games won stays 1 because 'bad' is not read, so games lost is 10 − 1 = 9.
        Assert.Equal((20, 3, 10, 1, 9), (account.kills, account.deaths, account.gamesPlayed, account.gamesWon, account.gamesLost));
        Assert.Equal("max", PhotonNetwork.player.name);

        // A short record changes no count.
        AccountUtility.ParseAccountData(account, "token;99;99;99");
        Assert.Equal((20, 3, 10), (account.kills, account.deaths, account.gamesPlayed));

        // A server value not above the saved count leaves the field.
        account.kills = 15;
        AccountUtility.ParseAccountData(account, "token;10;1;3;x;x;20");
        Assert.Equal(15, account.kills);
        // The kills pref is saved from the account's value, so it reads 15 as well.
        Assert.Equal(15, PlayerPrefs.GetInt("OldKills"));

        // A CustomName wins over the username; an empty one does not.
        PlayerPrefs.SetString("CustomName", "Hero");
        // Even an empty record sets the Photon name.
        AccountUtility.ParseAccountData(new Account { username = "max@example.com" }, "");
        Assert.Equal("Hero", PhotonNetwork.player.name);
        PlayerPrefs.SetString("CustomName", "");
        AccountUtility.ParseAccountData(new Account { username = "max@example.com" }, "");
        Assert.Equal("max", PhotonNetwork.player.name);
    }

    [Fact]
    public void RankingRecordFillsTheAccountAndRejectsBadNumbers()
    {
        var account = new Account();
        AccountUtility.ParseRankingData(account, "3;12;neo;40;9");
        Assert.Equal((3, 12, "neo", 40, 9), (account.PositionInRanking, account.level, account.username, account.kills, account.deaths));

        // Number fields are parsed strictly and nothing is caught: 'twelve' throws
        // FormatException, and a three-field row throws IndexOutOfRangeException.
        Assert.Throws<FormatException>(() => AccountUtility.ParseRankingData(new Account(), "3;twelve;neo;40;9"));
        Assert.Throws<IndexOutOfRangeException>(() => AccountUtility.ParseRankingData(new Account(), "3;12;neo"));
    }

    [Fact]
    public void LevelIsEnoughFromTheRequiredLevelOn()
    {
        var account = new Account { level = 5 };
        // The comparison is inclusive, so level 5 is enough for a level 5 map.
        Assert.True(AccountUtility.IsEnoughLevel(account, 5));
        Assert.False(AccountUtility.IsEnoughLevel(account, 6));
    }
}
