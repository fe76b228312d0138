/*
 * Serializable record of one player's profile and totals, filled either by guest setup from
 * PlayerPrefs or by parsing semicolon-separated server strings.
 */
using UnityEngine;

[System.Serializable]
public class Account
{
    public string token;

	public string username;

	public int gamesPlayed;

	public int gamesWon;

	public int gamesLost;

	public int level;

	public float experience;

	public int kills;

	public int deaths;

    //for Zombies Kill
    public int KillZombieSp;

    //for Soldiers Kill
    public int KillSoldierSp;

    //for DeathCount
    public int TotalDeathSp;

    public bool IsGuest;

    public int PositionInRanking;
}
