/*
 * Shows one of four character objects at a time for the selected team screen, reached through a
 * static instance set in Awake.
 */
using UnityEngine;

public class TeamButton : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awakened TeamButton.
    /// </summary>
    public static TeamButton instance;
    //team's characters
    public GameObject CharacterA;
    public GameObject CharacterB;
    public GameObject CharacterH;
    public GameObject CharacterZ;

    int curScreen;
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Values 1 to 4 show A, B, Z and H respectively and hide the others; any other value only
    /// records curScreen and leaves the objects as they were.
    /// </summary>
    public void SetScreen(int i)
    {
        curScreen = i;
        switch (i)
        {
            case 1: CharacterA.SetActive(true);
                CharacterB.SetActive(false);
                CharacterH.SetActive(false);
                CharacterZ.SetActive(false);
                break;
            case 2: CharacterA.SetActive(false);
                CharacterB.SetActive(true);
                CharacterH.SetActive(false);
                CharacterZ.SetActive(false);
                break;
            case 3:
                CharacterA.SetActive(false);
                CharacterB.SetActive(false);
                CharacterH.SetActive(false);
                CharacterZ.SetActive(true);
                break;
            case 4:
                CharacterA.SetActive(false);
                CharacterB.SetActive(false);
                CharacterH.SetActive(true);
                CharacterZ.SetActive(false); break;
        }
    }
}
