// The host's part that Unity plays: builds the lobby and menu objects as their scenes would load
// them, then plays a player's session through the scripts and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.UI;

// A scene's object: created inactive, its fields set, then activated, so Awake sees them.
static T Load<T>(string name, Action<T> setFields) where T : Component, new()
{
    var gameObject = new GameObject(name);
    gameObject.SetActive(false);
    // The object is still inactive, so AddComponent runs neither Awake nor OnEnable here. Both run
    // in SetActive(true) two lines down, after setFields, so the references set in the lambda are
    // in place before either runs.
    var component = gameObject.AddComponent<T>();
    setFields(component);
    gameObject.SetActive(true);
    return component;
}
// Parts are active at once and are never put in the scene array, so Engine.Frame never calls them.
// They only hold the values the scripts write and Show prints.
static T Part<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

var authentication = Load<Authentication>("Authentication", a => a.possiblePlayerNames = new List<string> { "Ghost", "Raven", "Viper" });
var resources = Load<GameResources>("GameResources", r =>
{
    r.baseExp = 100;
    r.rankSprites = new[] { "Recruit", "Sergeant", "Captain" }.Select(rank => new Sprite { name = rank }).ToArray();
});
var stats = Load<Stats>("Stats", s =>
{
    s.experianceBar = Part<Slider>("Experience bar");
    s.rankImage = Part<Image>("Rank image");
    s.level = Part<Text>("Level"); s.rank = Part<Text>("Rank"); s.kills = Part<Text>("Kills");
    s.zombieKills = Part<Text>("Zombie kills"); s.deaths = Part<Text>("Deaths"); s.openRooms = Part<Text>("Open rooms");
    s.playersOnline = Part<Text>("Players online"); s.experiance = Part<Text>("Experience");
    s.gamesWon = Part<Text>("Games won"); s.gamesLost = Part<Text>("Games lost");
});
var team = Load<TeamButton>("Team", t =>
{
    t.CharacterA = new GameObject("Character A"); t.CharacterB = new GameObject("Character B");
    t.CharacterH = new GameObject("Character H"); t.CharacterZ = new GameObject("Character Z");
});
// The Text is added in setFields, while the object is inactive, so it already exists when
// activation runs the Timer's Awake and OnEnable. After that, the Text reads "3", as in the timer
// test.
var timer = Load<Timer>("Countdown", t => { t.gameObject.AddComponent<Text>(); t.timeToStartAt = 3; });
var countdownObject = timer.gameObject;
var countdown = timer.GetComponent<Text>();
// ToArray makes the Select run once, so each map's Load happens here and not again on every
// enumeration of maps.
var maps = new[] { "Harbour", "Factory" }.Select(map => Load<VoteForMap>(map, v =>
{
    v.mapName = map; v.voteCountText = Part<Text>(map + " votes"); v.tickImage = Part<Image>(map + " tick");
})).ToArray();
var link = Load<MainMenuLinks>("Facebook link", l => l.gameObject.AddComponent<Renderer>());
var quit = Load<MainMenuLinks>("Quit", l => l.isQuit = true);
// Only these objects get frames, because Engine.Frame visits just the objects it is given. Start,
// FixedUpdate and Update therefore never run for the authentication, resources, team or link
// objects.
var scene = new[] { stats.gameObject, countdownObject }.Concat(maps.Select(m => m.gameObject)).ToArray();

// Show prints the state the steps left in the objects. A character counts as shown when its
// object's activeSelf is true.
void Show(string step)
{
    var a = authentication.MyAccount;
    Console.WriteLine($"== {step}");
    Console.WriteLine($"account: {a.username} guest={a.IsGuest} level {a.level} exp {a.experience} kills {a.kills} deaths {a.deaths} played {a.gamesPlayed} won {a.gamesWon} lost {a.gamesLost} rank #{a.PositionInRanking}; Photon name '{PhotonNetwork.player.name}'");
    Console.WriteLine($"stats: {string.Join(" | ", new[] { stats.level, stats.rank, stats.kills, stats.zombieKills, stats.deaths, stats.experiance, stats.gamesWon, stats.gamesLost, stats.openRooms, stats.playersOnline }.Select(t => t.text))}");
    Console.WriteLine($"experience bar {stats.experianceBar.value}/{stats.experianceBar.maxValue}, rank image {stats.rankImage.sprite?.name}");
    var character = new[] { team.CharacterA, team.CharacterB, team.CharacterH, team.CharacterZ }.Where(c => c.activeSelf);
    Console.WriteLine($"shown: {string.Join(", ", character.Select(c => c.name))}; countdown '{countdown.text}' {(countdownObject.activeSelf ? "shown" : "hidden")}");
    Console.WriteLine($"votes: {string.Join(", ", maps.Select(m => $"{m.mapName} {m.voteCountText.text}{(m.tickImage.enabled ? " (ticked)" : "")}"))}; link colour {link.GetComponent<Renderer>().material.color}");
}

AccountUtility.GenerateGuest();
// Zip pairs rivals with maps in order, so Rival of Harbour votes Harbour and Rival of Factory
// votes Factory. Each map starts at one vote.
PhotonNetwork.otherPlayers = maps.Select(m => new PhotonPlayer { name = "Rival of " + m.mapName }).ToArray();
foreach (var (rival, map) in PhotonNetwork.otherPlayers.Zip(maps)) rival.SetCustomProperties(new Hashtable { { "Vote", map.mapName } });
PhotonNetwork.countOfRooms = 4;
PhotonNetwork.countOfPlayers = 23;
// This first frame, at Engine.time 0.02, calls Start on each active scene script, then FixedUpdate
// and Update. The countdown still reads 3.
Engine.Frame(0.02f, scene);
Show("guest account, two rivals in the room, first frame");

// The login's account, then its server record.
authentication.MyAccount = new Account { username = "raven@example.com", level = 3, experience = 40 };
// In the field order the AccountUtility tests check, this record is 12 games played, 5 won, 8
// deaths and 31 kills, so games lost is 12 − 5 = 7. Each count is taken only where the merge
// accepts it. The Photon name becomes the username up to the '@', unless a non-empty CustomName is
// saved.
AccountUtility.ParseAccountData(Authentication.instance.MyAccount, "token;12;5;8;x;x;31");
Engine.Frame(0.02f, scene);
Show("server account record 'token;12;5;8;x;x;31' for raven@example.com");

var ranked = new Account();
// A ranking row is position, level, username, kills and deaths, so this one gives #7, level 3,
// kills 90 and deaths 14.
AccountUtility.ParseRankingData(ranked, "7;3;neo@example.com;90;14");
Console.WriteLine($"ranking row '7;3;neo@example.com;90;14': #{ranked.PositionInRanking} {ranked.username} level {ranked.level} kills {ranked.kills} deaths {ranked.deaths}");
// The check holds when the level is at least the one required, so level 3 gives true for 2 and
// false for 5.
Console.WriteLine($"level 3 enough for a level 2 map: {AccountUtility.IsEnoughLevel(ranked, 2)}; for a level 5 map: {AccountUtility.IsEnoughLevel(ranked, 5)}");

// SendMessage calls the method on every script of the object. MainMenuLinks turns the Renderer's
// material red on enter and white again on exit.
link.gameObject.SendMessage("OnMouseEnter");
Show("mouse over the link");
link.gameObject.SendMessage("OnMouseExit");
Show("mouse off the link");
// Each call prints what Application would do: the link opens its Facebook address, and the quit
// button quits whatever link method it gets.
link.AndroidFacebook();
quit.AndroidFacebook();

// The numbers map 1 to A, 2 to B, 3 to Z and 4 to H, so screen 3 shows Character Z alone.
team.SetScreen(3);
Show("character 3");
team.SetScreen(1);
Show("character 1");

// After the next frame, Factory counts 2 (its rival's vote and the player's) and is ticked, while
// Harbour keeps 1.
maps[1].VoteForThisMap();
Engine.Frame(0.02f, scene);
Show("vote for " + maps[1].mapName);

// UpdateExp redraws from the account at once, without a frame. The bar's maximum becomes level ×
// baseExp = 2 × 100 = 200 with value 60, and the rank image becomes the second sprite, Sergeant.
authentication.MyAccount.level = 2;
authentication.MyAccount.experience = 60;
stats.UpdateExp();
Show("UpdateExp after level 2, 60 experience");

// Three 0.02-second frames have passed since the timer was activated at time 0. Frames at 1.06,
// 2.06 and 3.06 therefore show 2, then 1, then hide the countdown, and the hidden object ends the
// loop after the third print.
while (countdownObject.activeSelf)
{
    Engine.Frame(1, scene);
    Show("one second on");
}
