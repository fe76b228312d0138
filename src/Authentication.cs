using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the signed-in or guest account; AccountUtility fills MyAccount and picks guest names from
/// possiblePlayerNames, set in the scene.
/// </summary>
public class Authentication : MonoBehaviour
{
    public static Authentication instance;

    public List<string> possiblePlayerNames;

    public Account MyAccount;

    void Awake()
    {
        instance = this;
    }
}
