/*
 * Menu item that tints its material red on mouse hover and white on exit; each link method then
 * either quits the application or opens its own fixed external URL, depending on isQuit.
 */
using UnityEngine;

public class MainMenuLinks : MonoBehaviour {
/// <summary>
/// When true, every link method quits instead of opening its URL, so one component can serve as a
/// quit button.
/// </summary>
public bool isQuit;
public virtual void  OnMouseEnter (){
    GetComponent<Renderer>().material.color = Color.red;
}

public virtual void  OnMouseExit (){
    GetComponent<Renderer>().material.color = Color.white;
}

public virtual void  AndroidFacebook (){
    if (isQuit) Application.Quit(); else Application.OpenURL("https://www.facebook.com/ExampleStudioPage/");
}

public virtual void  AndroidPlayStore (){
    if (isQuit) Application.Quit(); else Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
}

public virtual void  AndroidYoutube (){
    if (isQuit) Application.Quit(); else Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
}

public virtual void  AndroidMultiplayer (){
    if (isQuit) Application.Quit(); else Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootergame");
}

public virtual void  AndroidSinglePlayer (){
    if (isQuit) Application.Quit(); else Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootergamesolo");
}
}
