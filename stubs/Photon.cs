// A plain stand-in for the Photon client and its game server, not Photon itself: no connection is
// made; the host or a test sets the local player, the room's other players and the counts that the
// server would report.
using ExitGames.Client.Photon;

namespace ExitGames.Client.Photon
{
    public class Hashtable : System.Collections.Generic.Dictionary<object, object> { }
}

public class PhotonPlayer
{
    public string name = "";
    public Hashtable customProperties = new Hashtable();

    /// <summary>
    /// Merges the given keys into customProperties; keys not given stay.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        foreach (var property in propertiesToSet) customProperties[property.Key] = property.Value;
    }
}

public static class PhotonNetwork
{
    public static PhotonPlayer player = new PhotonPlayer();
    public static PhotonPlayer[] otherPlayers = new PhotonPlayer[0];
    public static int countOfRooms;
    public static int countOfPlayers;
}
