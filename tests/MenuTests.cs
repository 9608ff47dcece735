/*
 * Exercises the menu, loadout, record and social screens as xUnit facts built on a Scene fixture.
 * Each test adds components with Add and passes them through Wire before using their referenced
 * objects. It then sets fields or GameData values from Data and either calls handlers directly or
 * calls Host.Frame or Run before checking active flags, texts, scales and camera positions.
 * Host.NoAccount makes sign-in fail, and Output returns the text produced while an action runs, so
 * link and leaderboard calls are checked as strings.
 */
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Builds the SelectionMenu shared by four tests, giving the main and showcase camera views
    /// distinct positions so an assertion can tell which one was applied. It runs one frame before
    /// returning, so the tests start from the menu's opening layout.
    /// </summary>
    SelectionMenu Menu()
    {
        var menu = Wire(Add<SelectionMenu>());
        menu.mainMenuView = new Vector3(0, 1, -5);
        menu.showCaseView = new Vector3(2, 1, -2);
        Host.Frame();
        return menu;
    }

    [Fact]
    public void MenuScreensShowTheirPanelsAndTheWeaponTabRestoresTheLastChoice()
    {
        SelectionMenu menu = Menu();
        Assert.True(menu.mainMenu.activeSelf);
        // On start only the main menu is expected to be visible; every other screen, the store
        // canvas included, stays hidden.
        Assert.False(menu.playerSelection.activeSelf || menu.weaponShowCase.activeSelf || menu.optionsMenu.activeSelf || menu.iapCanvas.activeSelf);

        menu.MeleeWeaponSelection();
        Assert.True(menu.meleeShowCase.activeSelf && menu.meleeWeaponSelection.activeSelf);
        Assert.False(menu.mainMenu.activeSelf || menu.weaponShowCase.activeSelf);
        // Opening a selection screen moves the camera pivot to showCaseView, here (2, 1, -2)
        // instead of (0, 1, -5).
        Assert.Equal(menu.showCaseView, menu.mCameraPivot.localPosition);

        menu.MainMenu();
        Assert.True(menu.mainMenu.activeSelf);
        Assert.False(menu.meleeShowCase.activeSelf || menu.meleeWeaponSelection.activeSelf);
        Assert.Equal(menu.mainMenuView, menu.mCameraPivot.localPosition);

        menu.WeaponSelectionMainMenu();
        // The weapon tab reopens the melee showcase because melee was the last weapon choice made,
        // at the MeleeWeaponSelection call above, even though MainMenu was opened in between.
        Assert.True(menu.weaponSelectionMain.activeSelf && menu.meleeShowCase.activeSelf && menu.meleeWeaponSelection.activeSelf);
        Assert.False(menu.playerSelection.activeSelf || menu.playerSelectionMain.activeSelf);

        menu.CreditScreen();
        Assert.True(menu.creditScreen.activeSelf);
        menu.DisableCreditScreen();
        Assert.False(menu.creditScreen.activeSelf);
    }

    [Fact]
    public void MenuHandlersEachSetTheirOwnLayout()
    {
        SelectionMenu menu = Menu();
        menu.MaskSelection();
        // Each handler sets its own select flag and panels and clears the previous ones, which the
        // later assertions check by expecting maskSelect and playerSelect to turn false.
        Assert.True(menu.maskSelect && menu.playerShowCase.activeSelf && menu.maskShowCase.activeSelf && menu.maskSelection.activeSelf);

        menu.PlayerSelectionMainMenu();
        Assert.True(menu.playerSelect && menu.playerSelectionMain.activeSelf && menu.playerSelection.activeSelf);
        Assert.False(menu.maskSelect || menu.maskShowCase.activeSelf);

        menu.GadgetWeaponSelection();
        // WeaponSelectionError switches from the gadget layout to the primary weapon layout, so
        // gadgetShowCase must be hidden afterwards.
        menu.WeaponSelectionError();
        Assert.True(menu.primaryWeaponSelect && menu.weaponShowCase.activeSelf && menu.primaryWeaponSelection.activeSelf);
        Assert.False(menu.playerSelect || menu.gadgetShowCase.activeSelf);

        menu.PlayerSelection();
        menu.OptionsMenu();
        Assert.True(menu.optionsMenu.activeSelf);
        Assert.False(menu.playerShowCase.activeSelf || menu.mainMenu.activeSelf);
        // The options screen hides the player showcase and returns the camera to mainMenuView.
        Assert.Equal(menu.mainMenuView, menu.mCameraPivot.localPosition);

        menu.ShopSelection();
        Assert.True(menu.ShopSelectFront.activeSelf && menu.ShopFrontCanvas.activeSelf);
        menu.PrimaryWeaponSelection();
        Assert.False(menu.ShopSelectFront.activeSelf || menu.ShopFrontCanvas.activeSelf);
        Assert.True(menu.weaponShowCase.activeSelf);
    }

    [Fact]
    public void StoreHidesTheMenuAndBackRestoresTheChosenShowcase()
    {
        SelectionMenu menu = Menu();
        menu.GadgetWeaponSelection();
        // Gadget is chosen first so the back step can show that the store restores that choice and
        // not the default weapon showcase.
        menu.IAPStore();
        Assert.True(menu.iapCanvas.activeSelf);
        Assert.False(menu.mainMenuCanvas.enabled || menu.storeRequest.activeSelf || menu.gadgetShowCase.activeSelf);

        menu.IAPStoreShop();
        Assert.True(menu.IAPStoreScreen.activeSelf);
        menu.IAPStoreShopBack();
        menu.IAPStoreBack();
        Assert.False(menu.iapCanvas.activeSelf || menu.IAPStoreScreen.activeSelf || menu.weaponShowCase.activeSelf);
        // After leaving the store, the main canvas is enabled again and gadgetShowCase is shown,
        // while weaponShowCase stays hidden.
        Assert.True(menu.mainMenuCanvas.enabled && menu.gadgetShowCase.activeSelf);

        // The request panel is activated by hand so that NoStoreRequest has something to hide. The
        // two close handlers are expected to leave their panels inactive.
        menu.storeRequest.SetActive(true);
        menu.NoStoreRequest();
        menu.IAPErrorClose();
        menu.IAPConfirmationClose();
        Assert.False(menu.storeRequest.activeSelf || menu.IAPError.activeSelf || menu.IAPConfirmation.activeSelf);
    }

    [Fact]
    public void SelectedIconIsEnlarged()
    {
        SelectionMenu menu = Menu();
        // The effect sits on the menu's own object and is given sizes of 1 and 2, so a scale of
        // (2, 2, 2) marks the selected icon and (1, 1, 1) marks every other icon.
        var effect = Wire(menu.gameObject.AddComponent<ShopSelectEffect>());
        (effect.normalSize, effect.selectedSize) = (Vector3.one, new Vector3(2, 2, 2));
        menu.MeleeWeaponSelection();
        // A frame runs after each choice before the scales are read.
        Host.Frame();
        Assert.Equal(effect.selectedSize, effect.meleeIcon.transform.localScale);
        Assert.Equal(effect.normalSize, effect.gunIcon.transform.localScale);

        menu.MaskSelection();
        Host.Frame();
        Assert.Equal(effect.selectedSize, effect.maskIcon.transform.localScale);
        Assert.Equal(effect.normalSize, effect.meleeIcon.transform.localScale);

        menu.MainMenu();
        // Going through MainMenu and then WeaponSelectionError ends on the primary weapon tab, so
        // the gun icon grows and the mask icon returns to normal size.
        menu.WeaponSelectionError();
        Host.Frame();
        Assert.Equal(effect.selectedSize, effect.gunIcon.transform.localScale);
        Assert.Equal(effect.normalSize, effect.maskIcon.transform.localScale);
    }

    [Fact]
    public void StartCheckAsksForAPrimaryWeapon()
    {
        GameData data = Data();
        var start = Wire(Add<StartManage>());
        start.StartError();
        // With no activeWeaponName set, StartError writes the warning. After a name is set, the
        // same call clears the text to empty.
        Assert.Equal("No Primary Weapon Selected", start.noWeaponText.text);
        data.activeWeaponName = "Rifle";
        start.StartError();
        Assert.Equal("", start.noWeaponText.text);
    }

    [Fact]
    public void LoadoutLabelsShowTheChoiceOrThePlaceholders()
    {
        GameData data = Data();
        data.activeWeaponName = "Rifle";
        var labels = Wire(Add<PlayerCurrentWeaponsFX>());
        Host.Frame();
        Assert.Equal("Rifle", labels.primaryWeaponText.text);
        // Only the primary slot has a value, so the melee and gadget labels fall back to their
        // placeholder texts.
        Assert.Equal("NO MELEE WEAPON ADDED", labels.meleeWeaponText.text);
        Assert.Equal("NO GADGET ADDED", labels.gadgetText.text);
    }

    [Fact]
    public void IconPreviewMakesOneImagePerSprite()
    {
        // The preview is added inactive so its sprites can be assigned before it runs. The images
        // appear once it is activated.
        var preview = Add<IconPreview>(active: false);
        preview.icons = new[] { new Sprite(), new Sprite(), new Sprite() };
        preview.gameObject.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            // Images are looked up by the names icon0 to icon2, and each is expected to be
            // parented to the preview and to carry the matching sprite. Finding no icon3 shows
            // that exactly one image is made per sprite.
            GameObject icon = GameObject.Find("icon" + i);
            Assert.Same(preview.transform, icon.transform.parent);
            Assert.Same(preview.icons[i], icon.GetComponent<Image>().sprite);
        }
        Assert.Null(GameObject.Find("icon3"));
    }

    [Fact]
    public void SkinSwitchShowsOnlyTheCurrentSkinWithinItsRange()
    {
        var skins = Add<WeaponSkinSwitch>();
        skins.maxIndex = 2;
        skins.objectSelection = new[] { new GameObject(), new GameObject(), new GameObject() };
        skins.buttonSelection = new[] { new GameObject(), new GameObject(), new GameObject() };
        // With maxIndex 2, three Next calls starting from 0 go to 1, then 2, then stay at 2. Only
        // the object and button at the current index stay active.
        for (int i = 0; i < 3; i++) skins.ChangeObjectNext();
        Assert.Equal(2, skins.currentIndex);
        Assert.True(skins.objectSelection[2].activeSelf && skins.buttonSelection[2].activeSelf);
        Assert.False(skins.objectSelection[1].activeSelf || skins.buttonSelection[0].activeSelf);

        // Three Previous calls from 2 go to 1, then 0, then stay at 0, so the index never drops
        // below zero.
        for (int i = 0; i < 3; i++) skins.ChangeWeaponPrevious();
        Assert.Equal(0, skins.currentIndex);
        Assert.True(skins.objectSelection[0].activeSelf);
        Assert.False(skins.objectSelection[2].activeSelf);
    }

    [Fact]
    public void WeaponStatsFillTheSliders()
    {
        var stats = Wire(Add<WeaponStats>());
        stats.damageSlider.maxValue = stats.rangeSlider.maxValue = 100;
        (stats.damage, stats.fireRate, stats.range) = (40, 0.25f, 150);
        Host.Frame();
        Assert.Equal(40, stats.damageSlider.value);
        Assert.Equal(0.25f, stats.fireRateSlider.value);
        Assert.Equal(100, stats.rangeSlider.value);
    }

    [Fact]
    public void RecordsShowKillsAndBestWave()
    {
        GameData data = Data();
        (data.totalKills, data.bestWave) = (42, 7);
        var stats = Wire(Add<Stats>());
        Host.Frame();
        Assert.Equal("42", stats.totalKillsText.text);
        Assert.Equal("7", stats.bestWaveText.text);
    }

    [Fact]
    public void AchievementRowsUnlockAtTheirThresholds()
    {
        GameData data = Data();
        var rows = Wire(Add<Achievements>());
        (data.totalKills, data.currentLevel, data.bestWave) = (100, 12, 12);
        data.weapon5Status = "owned";
        data.player7Status = "owned";
        // The status "Owned" differs from "owned" only in case, and the player3 row is expected to
        // stay empty. The status check is therefore case-sensitive.
        data.player3Status = "Owned";
        rows.OpenAchievementScreen();
        Assert.True(rows.achievementScreen.activeSelf);
        Host.Frame();

        Assert.Equal("kill100Info", rows.kill100Achievement.text);
        Assert.Equal("kill10Info", rows.kill10Achievement.text);
        Assert.Equal("", rows.kill500Achievement.text);
        Assert.Equal("unlockWeapon5Info", rows.unlockedWeapon5Text.text);
        Assert.Equal("", rows.unlockedWeapon6Text.text);
        Assert.Equal("unlockPlayer7Info", rows.unlockedPlayer7Text.text);
        Assert.Equal("", rows.unlockedPlayer3Text.text);
        Assert.Equal("", rows.unlockedPlayer8Text.text);
        Assert.Equal("unlockLevel10Info", rows.unlockLevel10Text.text);
        Assert.Equal("", rows.unlockLevel15Text.text);
        Assert.Equal("reachWave10Info", rows.reachWave10.text);
        Assert.Equal("", rows.reachWave15.text);

        rows.CloseAchievementScreen();
        Assert.False(rows.achievementScreen.activeSelf);
    }

    [Fact]
    public void SupportLinksOpenTheirAddresses()
    {
        var links = Add<SupportLinks>();
        string opened = Output(() =>
        {
            links.FaceBook();
            links.Instagram();
            links.TorririxInstagram();
            links.Twitter();
            links.PlayStore();
        });
        // Each opened link appears in the output prefixed with "OpenURL " on its own line.
        // Stripping the prefix and splitting by line gives the addresses in the order the five
        // handlers were called.
        Assert.Equal(new[] { "http://www.facebook.com/torririx/", "http://www.instagram.com/velrelin/", "http://www.instagram.com/torririx7/",
            "http://www.twitter.com/torririx/", "http://" }, opened.Replace("OpenURL ", "").TrimEnd().Split('\n'));
    }

    /// <summary>
    /// Shared by both leaderboard tests: it presses login, post and show in that order and returns
    /// everything printed along the way.
    /// </summary>
    static string PressLeaderboardButtons()
    {
        var view = Add<LeaderboardView>();
        return Output(() =>
        {
            view.OnLogin("player");
            view.OnPostScore();
            view.OnShowLeaderboard();
        });
    }

    [Fact]
    public void LeaderboardButtonsSignInPostAndShowTheScore()
    {
        string shown = PressLeaderboardButtons();
        Assert.True(Social.localUser.authenticated);
        // A successful sign-in leaves the local user authenticated, and the posted value 100
        // appears in the shown leaderboard under its id.
        Assert.Contains("PROVIDE_YOUR_LEADERBOARD_ID_HERE: 100", shown);
    }

    [Fact]
    public void LeaderboardKeepsNoScoreWithoutSignIn()
    {
        Host.NoAccount = true;
        string shown = PressLeaderboardButtons();
        Assert.Contains("Failed to authenticate", shown);
        Assert.Contains("Failed to report score", shown);
        // Without an account, both sign-in and reporting print failures, and no entry with 100
        // appears in the output.
        Assert.DoesNotContain(": 100", shown);
    }

    [Fact]
    public void SocialSignsInReportsTheKillsAndClearsTheLog()
    {
        GameData data = Data();
        data.totalKills = 7;
        var social = Wire(Add<LeaderBoardsManage>());
        Host.Frame();
        Assert.Equal("Authenticated, checking achievements", social.logText.text);
        // The sign-in message is cleared after Run(3). A further Run(12), fifteen in total, brings
        // the submission result.
        Run(3);
        Assert.Equal("", social.logText.text);
        Run(12);
        Assert.Equal("Score Submission Successful", social.logText.text);
        // The reported score is the totalKills value of 7 from GameData.
        Assert.Contains("Leaderboard01: 7", Output(social.ShowLeaderboards));
        Run(3);
        Assert.Equal("", social.logText.text);
    }

    [Fact]
    public void SocialReportsFailureWithoutAnAccount()
    {
        Data();
        Host.NoAccount = true;
        var social = Wire(Add<LeaderBoardsManage>());
        Host.Frame();
        Assert.Equal("Failed to autenticate", social.logText.text);
        Run(15);
        // Without an account, the failure texts take the place of the success texts at the same
        // points in time.
        Assert.Equal("Score Submission Failed", social.logText.text);
    }

    [Fact]
    public void LoadingLoadsSceneOne()
    {
        Add<StartLoading>().gameObject.AddComponent<LevelLoader>();
        Host.Frame();
        // Loading ends with the scene at build index 1 active.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
