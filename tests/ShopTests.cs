/*
 * Checks two gun shops against saved PlayerPrefs. It covers what GunsSelect in gunSelection1 shows
 * on load, how its scroller clamps, buying, the popups and the rewarded video. It then tests a
 * GunsSelection built by hand in SecondShop, and finally the play and back buttons. Coins, owned
 * count, current gun and level live in prefs, so each test sets them before loading.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
	[Fact]
	public void ShopShowsCoinsLevelBackdropOwnedGunsAndPopups()
	{
		PlayerPrefs.SetInt("Score", 250);
		PlayerPrefs.SetInt("CurrentLevel", 4);
		PlayerPrefs.SetInt("Envr", 1);
		// Unlocked 2 marks the first two guns as owned, which the lock, buy and tick checks below
		// expect.
		PlayerPrefs.SetInt("Unlocked", 2);
		Load("gunSelection1");
		var shop = Find<GunsSelect>();
		Assert.Equal("250", shop.cashText.text);
		Assert.Equal("4", shop.levelNumberText.text);
		// Envr picks the backdrop texture by index.
		Assert.Same(shop.txtures[1], shop.sphere.material.mainTexture);
		var notOwned = new[] { false, false, true, true, true };
		Assert.Equal(notOwned, shop.locks.Select(o => o.activeSelf));
		Assert.Equal(notOwned, shop.buyBtn.Select(o => o.activeSelf));
		// Ticks are the inverse of locks and buy buttons: they show only on owned guns.
		Assert.Equal(notOwned, shop.tick.Select(o => !o.activeSelf));
		Press(shop.plus);
		Assert.True(shop.moreCashPopUp.activeSelf);
		Press(shop.skip);
		Assert.False(shop.moreCashPopUp.activeSelf);
	}

	[Fact]
	public void ScrollerMovesToTheNextOrPreviousGunAndStopsAtTheEnds()
	{
		Load("gunSelection1");
		var shop = Find<GunsSelect>();
		// Six clicks across five positions stop at the last one. Two seconds let the scroller
		// arrive, and the position is compared to two decimals.
		for (int i = 0; i < 6; i++) shop.nextWeponClick();
		Engine.Run(2);
		Assert.Equal(shop.TargetPositions[4].x, shop.transform.position.x, 2);
		shop.PrevClick();
		Engine.Run(2);
		Assert.Equal(shop.TargetPositions[3].x, shop.transform.position.x, 2);
		// Six back clicks likewise stop at the first position, so one forward click lands on index
		// 1.
		for (int i = 0; i < 6; i++) shop.PrevClick();
		shop.nextWeponClick();
		Engine.Run(2);
		Assert.Equal(shop.TargetPositions[1].x, shop.transform.position.x, 2);
	}

	[Fact]
	public void BuyingAGunNeedsItsLevelAndItsPrice()
	{
		PlayerPrefs.SetInt("Level", 6);
		PlayerPrefs.SetInt("Score", 250);
		PlayerPrefs.SetInt("Unlocked", 1);
		Load("gunSelection1");
		var shop = Find<GunsSelect>();
		// With 250 coins the fourth gun cannot be bought, so the shortfall popup opens showing
		// 300.
		Press(() => shop.buyWeapon(Obj("buy4")));
		Assert.True(shop.lessCashPopUp.activeSelf);
		Assert.Equal("300", shop.maxCash.text);
		Press(shop.ok);
		Assert.False(shop.lessCashPopUp.activeSelf);
		// The second gun costs 100, so coins drop from 250 to 150, CurrentGUN takes its zero-based
		// index 1 and Unlocked rises to 2.
		Press(() => shop.buyWeapon(Obj("buy2")));
		Assert.Equal(150, Pref("Score"));
		Assert.Equal("150", shop.cashText.text);
		Assert.Equal(1, Pref("CurrentGUN"));
		Assert.Equal(2, Pref("Unlocked"));
		Assert.False(shop.locks[1].activeSelf || shop.buyBtn[1].activeSelf || shop.lessCashPopUp.activeSelf);
		Assert.True(shop.tick[1].activeSelf);
		// A failed purchase changes neither the coins nor Unlocked.
		Press(() => shop.buyWeapon(Obj("buy3")));
		Assert.True(shop.lessCashPopUp.activeSelf);
		Assert.Equal("200", shop.maxCash.text);
		Assert.Equal(150, Pref("Score"));
		Assert.Equal(2, Pref("Unlocked"));
	}

	[Fact]
	public void AddCoinsPlaysARewardedVideo()
	{
		Load("gunSelection1");
		var shop = Find<GunsSelect>();
		// The reward counter is static, so it is cleared before the check.
		GameManager.reward = 0;
		Press(shop.plus);
		Press(shop.addCoins);
		Assert.Equal(1, GameManager.reward);
		Assert.Contains("Ads: rewarded video 0", Output);
		Assert.False(shop.moreCashPopUp.activeSelf);
	}

	/// <summary>
	/// Builds five objects named with the suffixes 1 to 5, one for each slot.
	/// </summary>
	static GameObject[] Slots(string name) => Enumerable.Range(1, 5).Select(i => new GameObject(name + i)).ToArray();

	/// <summary>
	/// Wires a GunsSelection whose own object is its scroller, with four prices, five slots and two
	/// targets. It then runs a frame so that start-up reads the prefs.
	/// </summary>
	static GunsSelection SecondShop()
	{
		var shop = new GameObject("scroller").AddComponent<GunsSelection>();
		shop.scroller = shop.gameObject;
		shop.prices = new[] { 100, 200, 300, 400 };
		shop.locks = Slots("lock");
		shop.buyBtn = Slots("buy");
		shop.tick = Slots("tick");
		shop.lessCashPopUp = new GameObject("LessCashPopUp");
		shop.cashText = new GameObject("Coins").AddComponent<Text>();
		shop.MaxCash = new GameObject("LessCashAmount").AddComponent<Text>();
		shop.TargetPositions = new[] { new Vector3(0, 0, 0), new Vector3(-10, 0, 0) };
		Engine.Frame();
		return shop;
	}

	[Fact]
	public void SecondShopSeedsOwnershipKeepsWhatIsBoughtAndSellsByItsOwnAmounts()
	{
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("Score", 150);
		var shop = SecondShop();
		// No Unlocked pref existed, so start-up seeded it at 1 and only the first gun is open.
		Assert.Equal(1, Pref("Unlocked"));
		Assert.Equal(new[] { false, true, true }, shop.locks.Take(3).Select(o => o.activeSelf));
		Assert.Equal("150", shop.cashText.text);
		// With 150 coins, the third slot's popup shows 300 as the amount.
		shop.buyWeapon(shop.buyBtn[2]);
		Assert.Equal("300", shop.MaxCash.text);
		shop.buyWeapon(shop.buyBtn[1]);
		// 150 coins less 100 leaves 50.
		Assert.Equal(50, Pref("Score"));
		Assert.Equal(1, Pref("CurrentGUN"));
		Assert.Equal(2, Pref("Unlocked"));
		Assert.False(shop.locks[1].activeSelf);
		// Three forward clicks stop at the second and last target, x = -10.
		for (int i = 0; i < 3; i++) shop.nextWeponClick();
		Engine.Run(2);
		Assert.Equal(-10f, shop.transform.position.x, 2);
		// Opened again, the shop still shows the gun bought.
		Assert.False(SecondShop().locks[1].activeSelf);
		// Opening a second shop leaves Unlocked at 2 instead of seeding it again.
		Assert.Equal(2, Pref("Unlocked"));
	}

	[Fact]
	public void PlayLevelPicksTheGunAndBackReturnsToTheMenu()
	{
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Load("gunSelection1");
		// playLevel(5) stores gun 4, one below its argument, logs an interstitial and loads
		// level1.
		Press(() => Find<PlayBackScript>().playLevel(5));
		Assert.Equal(4, Pref("CurrentGUN"));
		Assert.Equal("level1", Scene);
		Assert.Contains("Ads: interstitial 1", Output);
		// The shop is loaded again to reach its back button.
		Load("gunSelection1");
		Press(Find<PlayBackScript>().back);
		Assert.Equal("MenuAnimations", Scene);
	}
}
