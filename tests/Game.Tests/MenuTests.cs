using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void Escape_on_the_quit_panel_closes_it_and_shows_the_menu_again()
    {
        quit_cat_handler quit = null;
        GameObject menu_bg = null, own_cat = null;
        Engine.Scene("quit", () =>
        {
            menu_bg = new GameObject("menu_bg");
            menu_bg.SetActive(false);
            own_cat = new GameObject("own_cat");
            own_cat.SetActive(false);
            quit = new GameObject("quit_bg").AddComponent<quit_cat_handler>();
            quit.own_cat = own_cat;
            quit.menu_bg = menu_bg;
        });
        Engine.Load("quit");
        Assert.True(own_cat.activeSelf);

        Input.SetKeyDown(KeyCode.Escape);
        Engine.Frame(0.02f);

        Assert.False(quit.gameObject.activeSelf);
        Assert.False(own_cat.activeSelf);
        Assert.True(menu_bg.activeSelf);
        Assert.Contains("hideLargeNativeAd", AdsManager.Instance.calls);
    }
}
