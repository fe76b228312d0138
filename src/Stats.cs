/*
 * Shows the current account's level, rank sprite, kills, deaths, experience, wins and losses in UI
 * fields, plus Photon room and player counts. Start fills them once, FixedUpdate rewrites them
 * every physics step, and UpdateExp refreshes them on demand. Each path reads
 * Authentication.instance.MyAccount and GameResources.instance, so both must exist before this
 * component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{

    //Texts 
    public Slider experianceBar;
    public Image rankImage;
    public Text level;
    public Text rank;
    public Text kills;
    public Text zombieKills;
    public Text deaths;
    public Text openRooms;
    public Text playersOnline;
    public Text experiance;
    public Text gamesWon;
    public Text gamesLost;

    void Start()
    {
        level.text = Authentication.instance.MyAccount.level.ToString();
        rankImage.sprite = GameResources.instance.GetRankSpriteByLevel(Authentication.instance.MyAccount.level);
        // The rank label is built from the account level, the same number the level text shows.
        rank.text = "Rank: #" + Authentication.instance.MyAccount.level.ToString();
        kills.text = "Kills: " + Authentication.instance.MyAccount.kills.ToString();
        deaths.text = "Deaths: " + Authentication.instance.MyAccount.deaths.ToString();
        // Start's total adds baseExp times level to experience: baseExp 100, level 3 and
        // experience 50 give 350.
        experiance.text = "Experiance: " + (GameResources.instance.baseExp * Authentication.instance.MyAccount.level + Authentication.instance.MyAccount.experience);

        experianceBar.maxValue = GameResources.instance.baseExp * Authentication.instance.MyAccount.level;
        experianceBar.value = Authentication.instance.MyAccount.experience;

        gamesWon.text = Authentication.instance.MyAccount.gamesWon.ToString();
        gamesLost.text = "Games lost: " + (Authentication.instance.MyAccount.gamesPlayed - Authentication.instance.MyAccount.gamesWon);
    }

    public void FixedUpdate()
    {
        level.text = Authentication.instance.MyAccount.level.ToString();
        rankImage.sprite = GameResources.instance.GetRankSpriteByLevel(Authentication.instance.MyAccount.level);
        rank.text = "Rank: #" + Authentication.instance.MyAccount.level.ToString();
        kills.text = "Kills: " + Authentication.instance.MyAccount.kills.ToString();
        deaths.text = "Deaths: " + Authentication.instance.MyAccount.deaths.ToString();
        float playerXp = 0;
        // Sums baseExp times each finished level, reading the level from PlayerPrefs rather than
        // from the account: baseExp 100 and Level 3 add 100 + 200 = 300 before current experience
        // is added.
        for (int i = 1;i < PlayerPrefs.GetInt("Level"); i ++){
            playerXp += GameResources.instance.baseExp*i;
        }
        playerXp += Authentication.instance.MyAccount.experience;
        experiance.text = "Experiance: " + playerXp;

        // The bar spans baseExp times the level and is filled with the raw experience value.
        experianceBar.maxValue = GameResources.instance.baseExp * Authentication.instance.MyAccount.level;
        experianceBar.value = Authentication.instance.MyAccount.experience;

        openRooms.text = "Open rooms: " + PhotonNetwork.countOfRooms.ToString();
        playersOnline.text = "Online: " + PhotonNetwork.countOfPlayers.ToString();

        gamesWon.text = "Games won: " + Authentication.instance.MyAccount.gamesWon.ToString();
        gamesLost.text = "Games lost: " + (Authentication.instance.MyAccount.gamesPlayed - Authentication.instance.MyAccount.gamesWon);


        // The zombie kill count is copied from PlayerPrefs into the account every step, so the
        // account value follows whatever KillZombie holds.
        Authentication.instance.MyAccount.KillZombieSp = PlayerPrefs.GetInt("KillZombie");
        zombieKills.text = "Zombie kills: " + Authentication.instance.MyAccount.KillZombieSp;

    }

    public void UpdateExp()
    {
        level.text = Authentication.instance.MyAccount.level.ToString();
        rankImage.sprite = GameResources.instance.GetRankSpriteByLevel(Authentication.instance.MyAccount.level);
        rank.text = "Rank: #" + Authentication.instance.MyAccount.level.ToString();
        kills.text = "Kills: " + Authentication.instance.MyAccount.kills.ToString();
        deaths.text = "Deaths: " + Authentication.instance.MyAccount.deaths.ToString();

        // expBeforeCurLvl is baseExp times (level - 1) and expFromCurLvl is the remainder, so the
        // label shows experience itself: baseExp 100, level 3 and experience 250 give 200 + 50 =
        // 250.
        float expBeforeCurLvl = GameResources.instance.baseExp * Authentication.instance.MyAccount.level - GameResources.instance.baseExp;
        float expFromCurLvl = Authentication.instance.MyAccount.experience - expBeforeCurLvl;

        experiance.text = "Experiance: " + (expBeforeCurLvl + expFromCurLvl);


        experianceBar.maxValue = GameResources.instance.baseExp * Authentication.instance.MyAccount.level;
        experianceBar.value = Authentication.instance.MyAccount.experience;

        gamesWon.text = Authentication.instance.MyAccount.gamesWon.ToString();
        gamesLost.text = "Games lost: " + (Authentication.instance.MyAccount.gamesPlayed - Authentication.instance.MyAccount.gamesWon);


    }

}
