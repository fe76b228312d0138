using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts share static instances, PlayerPrefs and PhotonNetwork.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene would; each test starts as a fresh launch: no saved prefs, an empty room.
/// </summary>
static class Scene
{
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
        PhotonNetwork.player = new PhotonPlayer();
        PhotonNetwork.otherPlayers = new PhotonPlayer[0];
        PhotonNetwork.countOfRooms = PhotonNetwork.countOfPlayers = 0;
    }

    public static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static Authentication Authentication(params string[] possiblePlayerNames)
    {
        var authentication = Add<Authentication>("Authentication");
        authentication.possiblePlayerNames = new List<string>(possiblePlayerNames);
        return authentication;
    }
}
