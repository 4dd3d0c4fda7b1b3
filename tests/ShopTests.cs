/*
 * Covers menu ads and the shell shop. An ad either finishes after its wait or ends early with
 * closead. The privilege value, status texts and the analytics lines in Engine.Log tell which
 * happened. Purchases add to the stock, update the shown count and save the stock pair, which a
 * later Launch and continue read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAdsTests : GameTest {
	[Fact]
	public void FinishedAdGivesItsPrivilege() {
		Launch();
		Run("press game_start_control OnAdsDisplay");
		Assert.Equal(11f, Find("Panel_ads_video").transform.localPosition.y);
		// Two seconds in, privilege 3 is still 0. It becomes 72 only after four more, when the ad
		// has finished.
		Run("press game_start_control On_AdsVideoPlay3", "wait 2");
		Assert.Equal(0, game_manager.gamegod_ads_privilege3);
		Run("wait 4");
		Assert.Equal(72, game_manager.gamegod_ads_privilege3);
		Assert.Equal(0, game_manager.gamegod_ads_privilege0);
		Assert.Contains(Engine.Log, l => l.StartsWith("Analytics event ADS_finish") && l.Contains("menu_defenses_up"));
		Assert.Equal("You already have this Function", TextOf("Text_ads_privilege_status4"));
		Assert.True(Script<UnityEngine.UI.Image>("Image_green_light4").enabled);
		Run("press game_start_control OnReturnAdsDisplay");
		Assert.Equal(10000f, Find("Panel_ads_video").transform.localPosition.y);
	}

	[Fact]
	public void SkippedAdGivesNothing() {
		Launch();
		// closead ends the ad early: no privilege, status 4, the skipped message and no finish
		// event.
		Run("press game_start_control OnAdsDisplay", "press game_start_control On_AdsVideoPlay0", "wait 1", "closead", "wait 1");
		Assert.Equal(0, game_manager.gamegod_ads_privilege0);
		Assert.Equal(4, Script<Ads_video_bob_control>("Panel_ads_video").current_ads_status);
		Assert.StartsWith("Video Play was skipped.", TextOf("Text_ui_text_ads_wait_message"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Analytics event ADS_finish"));
	}
}

public class ShopTests : GameTest {
	[Fact]
	public void ShopSlidesInAndOutWithProductsAndStock() {
		Launch();
		Run("press game_start_control OnNewGameButtonPush", "press game_start_control OnPurchaseShellsButton", "wait 1");
		// The shop slides to y 0 and back to -1070, with the stock shown as 400.
		Assert.Equal(0f, Find("purchase_panel").transform.localPosition.y);
		Assert.Equal("400", TextOf("text_your_current_shells_number"));
		Assert.StartsWith("BOBSHELL1000", TextOf("text_shell_1000"));
		Run("press game_start_control OnExitPurchaseShellButon", "wait 1");
		Assert.Equal(-1070f, Find("purchase_panel").transform.localPosition.y);
	}

	[Fact]
	public void BoughtShellsAreSavedAndReadBack() {
		PlayerPrefs.SetString("check", "BOB_SAVEDATA_READY");
		Launch();
		Run("press purchase_panel BuyShell300", "press purchase_panel BuyShell2100", "wait 1");
		// Buying 300 and 2100 on top of 400 gives 2800, and the saved pair then sums to 6298.
		Assert.Equal(2800, game_manager.gamegod_total_houdan_stock);
		Assert.Equal("2800", TextOf("text_your_current_shells_number"));
		Assert.Equal(6298, PlayerPrefs.GetInt("40") + PlayerPrefs.GetInt("43"));
		Run("press purchase_panel BuyShell1000");
		Launch();
		Run("press game_start_control OnContinueGameStart");
		// A further 1000 is saved as well, since a relaunch and continue load 3800.
		Assert.Equal(3800, game_manager.gamegod_total_houdan_stock);
	}
}
