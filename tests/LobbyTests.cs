/*
 * Drives the lobby scripts through the stub engine: the stats panel filled on Start, refreshed
 * each frame and by UpdateExp; the team button showing one character; the countdown timer's
 * coroutine; and map voting through Photon custom properties. Each test sets fields by hand, moves
 * time with Engine.Frame or SendMessage, and asserts on the Text, Slider, Image and GameObject
 * state the scripts leave. Scene.Reset runs before each test, because xUnit makes a new instance
 * for every one.
 */
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
    public LobbyTests() { Scene.Reset(); }

    [Fact]
    public void StatsPanelFillsOnStartEveryFixedUpdateAndUpdateExp()
    {
        // With level 2, 9 played and 4 won, the bar maximum is expected at 2 × baseExp 100 = 200,
        // games lost at 9 − 4 = 5, and the rank sprite at index 1.
        var account = new Account { level = 2, experience = 40, kills = 7, deaths = 3, gamesPlayed = 9, gamesWon = 4 };
        Scene.Authentication().MyAccount = account;
        var resources = Scene.Add<GameResources>("GameResources");
        resources.baseExp = 100;
        resources.rankSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
        var panel = new GameObject("Stats");
        // The panel is active, so AddComponent runs Awake and OnEnable before any field is set.
        // Start waits for the SendMessage below, since no frame runs first.
        var stats = panel.AddComponent<Stats>();
        stats.experianceBar = Scene.Add<Slider>("Bar");
        stats.rankImage = Scene.Add<Image>("Rank image");
        // Every public Text field of Stats gets its own Text, so a Text field added later is
        // covered too.
        foreach (var field in typeof(Stats).GetFields())
            if (field.FieldType == typeof(Text)) field.SetValue(stats, Scene.Add<Text>(field.Name));

        panel.SendMessage("Start");
        Assert.Equal(("2", "Rank: #2", "Kills: 7", "Deaths: 3"), (stats.level.text, stats.rank.text, stats.kills.text, stats.deaths.text));
        // Start writes games won as a bare number, while a frame writes it as 'Games won: 4'.
        Assert.Equal(("Experiance: 240", "4", "Games lost: 5"), (stats.experiance.text, stats.gamesWon.text, stats.gamesLost.text));
        Assert.Equal((200f, 40f), (stats.experianceBar.maxValue, stats.experianceBar.value));
        Assert.Same(resources.rankSprites[1], stats.rankImage.sprite);

        // The next frame reads the saved Level and KillZombie prefs. The experience text follows
        // Level 3, and 11 goes into the account's KillZombieSp as well as the zombie kills text.
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("KillZombie", 11);
        PhotonNetwork.countOfRooms = 2;
        PhotonNetwork.countOfPlayers = 9;
        Engine.Frame(0.02f, panel);
        Assert.Equal(("Experiance: 340", "Games won: 4"), (stats.experiance.text, stats.gamesWon.text));
        Assert.Equal(("Open rooms: 2", "Online: 9", "Zombie kills: 11"), (stats.openRooms.text, stats.playersOnline.text, stats.zombieKills.text));
        Assert.Equal(11, account.KillZombieSp);
        // A second frame shows that the refresh repeats, picking up the new room count and kills.
        PhotonNetwork.countOfRooms = 3;
        account.kills = 8;
        Engine.Frame(0.02f, panel);
        Assert.Equal(("Open rooms: 3", "Kills: 8"), (stats.openRooms.text, stats.kills.text));

        account.level = 5;
        account.experience = 70;
        stats.UpdateExp();
        // UpdateExp follows the account's level 5: the bar maximum is 5 × 100 = 500 and the value
        // is 70.
        Assert.Equal(("5", "Experiance: 70", "4"), (stats.level.text, stats.experiance.text, stats.gamesWon.text));
        Assert.Equal((500f, 70f), (stats.experianceBar.maxValue, stats.experianceBar.value));
        // Past the last rank sprite the last one stays.
        Assert.Same(resources.rankSprites[2], stats.rankImage.sprite);
    }

    [Theory]
    [InlineData(1, "A")]
    [InlineData(2, "B")]
    [InlineData(3, "Z")]
    [InlineData(4, "H")]
    public void TeamButtonShowsOnlyTheChosenCharacter(int screen, string shown)
    {
        // TeamButton.instance, used below, is expected to be this button.
        var button = Scene.Add<TeamButton>("Team");
        button.CharacterA = new GameObject("A");
        button.CharacterB = new GameObject("B");
        button.CharacterH = new GameObject("H");
        button.CharacterZ = new GameObject("Z");
        var characters = new[] { button.CharacterA, button.CharacterB, button.CharacterH, button.CharacterZ };

        // The mapping is not in letter order: 3 shows Z and 4 shows H.
        TeamButton.instance.SetScreen(screen);
        Assert.Equal(shown, Assert.Single(characters, c => c.activeSelf).name);
        // Another number leaves what is shown.
        button.SetScreen(5);
        Assert.Equal(shown, Assert.Single(characters, c => c.activeSelf).name);
    }

    [Fact]
    public void TimerCountsDownEachSecondHidesItselfAndRestartsWhenShown()
    {
        // The Text and Timer are added while the object is inactive, so the Timer's Awake and
        // OnEnable wait for SetActive(true), which puts up the starting 3.
        var countdown = new GameObject("Countdown");
        countdown.SetActive(false);
        var text = countdown.AddComponent<Text>();
        countdown.AddComponent<Timer>().timeToStartAt = 3;

        countdown.SetActive(true);
        Assert.Equal("3", text.text);
        // Half a second is too early for a tick. At 1.5 seconds the text drops to 2, and the third
        // tick hides the object.
        Engine.Frame(0.5f, countdown);
        Assert.Equal("3", text.text);
        Engine.Frame(1, countdown);
        Assert.Equal("2", text.text);
        Engine.Frame(1, countdown);
        Assert.Equal("1", text.text);
        Assert.True(countdown.activeSelf);
        Engine.Frame(1, countdown);
        Assert.False(countdown.activeSelf);

        // Showing it again restarts from 3, and hiding and showing mid-count restarts too, so one
        // more second gives 2, not 1.
        countdown.SetActive(true);
        Assert.Equal("3", text.text);
        Engine.Frame(1, countdown);
        countdown.SetActive(false);
        countdown.SetActive(true);
        Engine.Frame(1, countdown);
        Assert.Equal("2", text.text);
    }

    [Fact]
    public void MapVoteCountsEveryPlayersVoteAndTicksTheLocalOne()
    {
        // The third player has no Vote property and counts for no map, so each map starts with one
        // vote.
        PhotonNetwork.otherPlayers = new[] { Voter("Forest"), Voter("Desert"), new PhotonPlayer() };
        var forest = Map("Forest");
        var desert = Map("Desert");

        Engine.Frame(0.02f, forest.gameObject, desert.gameObject);
        Assert.Equal(("1", false, "1", false), Shown(forest, desert));

        // The local vote adds one to its map and ticks only that map's image.
        forest.VoteForThisMap();
        Engine.Frame(0.02f, forest.gameObject, desert.gameObject);
        Assert.Equal(("2", true, "1", false), Shown(forest, desert));

        // A second vote moves the vote.
        desert.VoteForThisMap();
        Engine.Frame(0.02f, forest.gameObject, desert.gameObject);
        Assert.Equal(("1", false, "2", true), Shown(forest, desert));
    }

    static PhotonPlayer Voter(string map)
    {
        var player = new PhotonPlayer();
        player.SetCustomProperties(new Hashtable { { "Vote", map } });
        return player;
    }

    static VoteForMap Map(string name)
    {
        var vote = Scene.Add<VoteForMap>(name);
        vote.mapName = name;
        vote.voteCountText = Scene.Add<Text>(name + " votes");
        vote.tickImage = Scene.Add<Image>(name + " tick");
        return vote;
    }

    static (string, bool, string, bool) Shown(VoteForMap first, VoteForMap second)
    {
        return (first.voteCountText.text, first.tickImage.enabled, second.voteCountText.text, second.tickImage.enabled);
    }
}
