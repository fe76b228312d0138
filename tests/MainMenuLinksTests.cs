/*
 * Checks the main menu links. Hovering tints the object's Renderer red and then white, and each
 * link method opens its address or, on a quit button, quits. Because the stub Application only
 * prints, Click captures the console to see which of the two happened.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuLinksTests
{
    [Fact]
    public void HoverTintsTheLinkRedThenWhite()
    {
        var button = new GameObject("Link");
        // The Renderer is added before MainMenuLinks, so it already exists when the script's Awake
        // and OnEnable run.
        var renderer = button.AddComponent<Renderer>();
        button.AddComponent<MainMenuLinks>();

        button.SendMessage("OnMouseEnter");
        Assert.Equal(Color.red, renderer.material.color);
        button.SendMessage("OnMouseExit");
        Assert.Equal(Color.white, renderer.material.color);
    }

    [Theory]
    [InlineData("AndroidFacebook", "https://www.facebook.com/ExampleStudioPage/")]
    [InlineData("AndroidPlayStore", "https://play.google.com/store/apps/dev?id=0000000000000000000")]
    [InlineData("AndroidYoutube", "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID")]
    [InlineData("AndroidMultiplayer", "https://play.google.com/store/apps/details?id=com.example.shootergame")]
    [InlineData("AndroidSinglePlayer", "https://play.google.com/store/apps/details?id=com.example.shootergamesolo")]
    public void EachLinkOpensItsAddressOrQuitsOnAQuitButton(string link, string address)
    {
        var button = Scene.Add<MainMenuLinks>("Link");
        var quitButton = Scene.Add<MainMenuLinks>("Quit");
        quitButton.isQuit = true;

        Assert.Equal("Application.OpenURL " + address, Click(button, link));
        // A quit button quits whatever link method it receives.
        Assert.Equal("Application.Quit", Click(quitButton, link));
    }

    static string Click(MainMenuLinks button, string link)
    {
        var screen = new StringWriter();
        var console = Console.Out;
        Console.SetOut(screen);
        // The finally block restores the console even if the call throws, so output after this
        // point still reaches the real console.
        try { button.gameObject.SendMessage(link); }
        finally { Console.SetOut(console); }
        return screen.ToString().Trim();
    }
}
