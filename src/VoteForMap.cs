/*
 * Each frame counts how many players in the room have a Photon Vote property equal to this
 * mapName, and shows the tick when the local player's vote matches.
 */
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.UI;

public class VoteForMap : MonoBehaviour
{

    public string mapName;
    public Text voteCountText;
    public Image tickImage;


    void Update()
    {
        int voteCount = 0;
        if (PhotonNetwork.player.customProperties.ContainsKey("Vote"))
        {
            if (PhotonNetwork.player.customProperties["Vote"].ToString() == mapName)
            {
                tickImage.enabled = true;
                voteCount++;
            }
            else
            {
                tickImage.enabled = false;
            }
        }
        else
        {
            tickImage.enabled = false;
        }

        foreach (var item in PhotonNetwork.otherPlayers)
        {
            if (item.customProperties.ContainsKey("Vote") && item.customProperties["Vote"].ToString() == mapName)
            {
                voteCount++;
            }
        }

        voteCountText.text = voteCount.ToString();
    }

    public void VoteForThisMap()
    {
        // Setting the single Vote key replaces the player's earlier choice, so each player counts
        // toward one map at a time.
        PhotonNetwork.player.SetCustomProperties(new Hashtable() { { "Vote", mapName } });
    }

}
