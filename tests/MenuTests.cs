/*
 * Checks the main menu from a fresh install: first start and restart with saved PlayerPrefs,
 * browsing and buying fighters, panel routing, stat upgrades and belts, outfits, arenas, enemy
 * setup, the rewarded ad and the idle animation. Each test sends method-named lines through Do and
 * reads the printed screen, PlayerPrefs, GlobalStack or the scene's objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Playing
{
	[Fact]
	public void StartOpensFighterZeroRollsANameAndTheShopOnceAndSkipsTheWelcomeOnce()
	{
		string screen = Start();
		Assert.Equal(1, PlayerPrefs.GetInt("openninja0"));
		Assert.Contains("BTN_SelectNinja", Shown(screen));
		Assert.DoesNotContain("BTN_BuyNinja", Shown(screen));
		Assert.Contains("Text_Money: 0\n", screen);
		string name = PlayerPrefs.GetString("CharName0");
		Assert.NotEmpty(name);
		Assert.Contains("CharacterName: " + name + "\n", screen);
		// Fighters 1 to 3 start with 3 stat points and fighters 4 to 6 with 6; only the sum is
		// checked, so the split between health and damage may vary.
		for (int fighter = 1; fighter < 7; fighter++)
			Assert.Equal(fighter < 4 ? 3 : 6, PlayerPrefs.GetInt("stats_ninja_hp_" + fighter) + PlayerPrefs.GetInt("stats_ninja_damagemultiplier_" + fighter));
		Assert.Contains("Panel_Welcome", Shown(screen));

		PlayerPrefs.SetInt("stats_ninja_hp_1", 9);
		PlayerPrefs.SetInt("money", 70);
		// Saved stats, money and name must survive the restart, and NotFirstRun skips the welcome
		// panel only once, because the third start shows it again.
		PlayerPrefs.SetInt("NotFirstRun", 1);
		screen = Restart();
		Assert.Equal(9, PlayerPrefs.GetInt("stats_ninja_hp_1"));
		Assert.Contains("CharacterName1: " + name + "\n", screen);
		Assert.Contains("Text_Money: 70\n", screen);
		Assert.Contains("Panel_NinjaSelect", Shown(screen));
		Assert.DoesNotContain("Panel_Welcome", Shown(screen));
		Assert.Contains("Panel_Welcome", Shown(Restart()));
	}

	[Fact]
	public void BrowsingToALockedFighterShowsItsPriceAndHidesSelect()
	{
		Start();
		string screen = Do("_ChangeNinja 1");
		Assert.Contains("Text_NinjaCost: 500\n", screen);
		Assert.Contains("BTN_BuyNinja", Shown(screen));
		Assert.Contains("BTN_PreviousNinja", Shown(screen));
		Assert.DoesNotContain("BTN_SelectNinja", Shown(screen));
		// Find returns only active objects, so only the browsed model is found.
		Assert.True(GameObject.Find("Model_Ninja[1]").activeSelf);
		Assert.Null(GameObject.Find("Model_Ninja[0]"));
	}

	[Fact]
	public void BuyingAFighterTakesItsPriceOnlyWhenThereIsEnoughMoney()
	{
		// One coin short of the 500 price means nothing is bought; with 600, 100 is left.
		PlayerPrefs.SetInt("money", 499);
		Start();
		string screen = Do("_ChangeNinja 1", "_TryToBuyNinja");
		Assert.Contains("Text_Money: 499\n", screen);
		Assert.Contains("BTN_BuyNinja", Shown(screen));

		PlayerPrefs.SetInt("money", 600);
		screen = Do("_TryToBuyNinja");
		Assert.Contains("Text_Money: 100\n", screen);
		Assert.Contains("BTN_SelectNinja", Shown(screen));
		Assert.Equal(1, PlayerPrefs.GetInt("openninja1"));
	}

	[Fact]
	public void ChoosingAFighterOpensTheChosenNextPanel()
	{
		Start();
		string screen = Do("_ChangeNinja 2", "_SelectNinja");
		Assert.Contains("Panel_LocationSelect", Shown(screen));
		Assert.Equal(2, PlayerPrefs.GetInt("ninja_player"));

		// Setting the window after selection to 1 sends the next choice to the league panel
		// instead of the arena panel.
		screen = Do("_SetWindowAfterNinjaSelect 1", "_SelectNinja");
		Assert.Contains("Panel_LeagueSelect", Shown(screen));
	}

	[Fact]
	public void UpgradesArePaidUpToTheBeltsCap()
	{
		PlayerPrefs.SetInt("money", 1000);
		Start();
		// The first HP upgrade costs 100 and the second 150, so 1000 falls to 750; the third is
		// refused at the belt's cap, which leaves hp at 2 and shows Max.
		string screen = Do("_TryToBuyUpgrade true");
		Assert.Contains("Text_Money: 900\n", screen);
		Assert.Contains("Text_BuyHPCost: 150\n", screen);
		screen = Do("_TryToBuyUpgrade true", "_TryToBuyUpgrade true");
		Assert.Contains("Text_Money: 750\n", screen);
		Assert.Contains("Text_BuyHPCost: Max\n", screen);
		Assert.Equal(2, PlayerPrefs.GetInt("stats_ninja_hp_0"));
		Assert.Contains("Text_BuyBoomCost: 150\n", Do("_TryToBuyUpgrade false"));
		Assert.Equal(1, PlayerPrefs.GetInt("stats_ninja_damagemultiplier_0"));
	}

	[Fact]
	public void BuyingABeltRaisesTheCapsAndShowsAnInterstitial()
	{
		PlayerPrefs.SetInt("money", 1000);
		Start();
		// The start-up interstitial is shown during this wait, so the one in the next output comes
		// from the belt purchase.
		Do("wait 2");
		string printed = Do("_TryToBuyBelt");
		// The belt costs 120 and raises the shown level from 1 to 2 of 8; the grey HP bar fills 3
		// of 8 steps, 0.375.
		Assert.Contains("Text_Money: 880\n", printed);
		Assert.Contains("beltlvlText: 2 / 8\n", printed);
		Assert.Equal(3 * 0.125f, Part<Image>("Bar_Hp_Gray").fillAmount);
		Assert.Contains("Showing interstitial ad default", printed);
	}

	[Fact]
	public void AnOutfitIsPreviewedBoughtChosenAndKeptOverARestart()
	{
		PlayerPrefs.SetInt("money", 1000);
		Start();
		string screen = Do("ChangeKimono 1");
		Assert.Contains("textCosts[1]: 50\n", screen);
		Assert.Contains("btnBuyCustoms[1]", Shown(screen));
		screen = Do("_TryToBuySkinKimono");
		Assert.Contains("textCosts[1]: Purchased\n", screen);
		Assert.Contains("btnSelectCustoms[1]", Shown(screen));
		// Buying gloves 2, pants 3 and bondage 4 after kimono 1 spends 500 in all, since the
		// restart shows 500 left.
		Do("SelectKimono", "ChangeGloves 2", "_TryToBuySkinGloves", "SelectGloves", "ChangePants 3", "_TryToBuySkinPants", "SelectPants",
			"ChangeBondage 4", "_TryToBuySkinBondage", "SelectBondage", "ChangeKimono 1");
		Assert.Equal("materialsM[2]", Part<Renderer>("personsMeshKimono[0]").materials[2].name);

		screen = Restart();
		Assert.Contains("Text_Money: 500\n", screen);
		// After the restart all four cost texts read Purchased, so Distinct leaves a single value.
		Assert.Equal(new[] { "Purchased" }, Enumerable.Range(0, 4).Select(i => Part<Text>("textCosts[" + i + "]").text).Distinct());
		Material[] kimono = Part<Renderer>("personsMeshKimono[0]").materials;
		// After the restart, kimono slot 2 holds kimono 1 and slot 3 holds pants 3.
		Assert.Equal(new[] { "materialsM[1]", "materialsM[3]" }, new[] { kimono[2].name, kimono[3].name });
		Assert.Equal("materialsM[2]", Part<Renderer>("personsMeshGloves[0]").material.name);
		Assert.Equal("materialsM[4]", Part<Renderer>("personsMeshBondage[0]").material.name);
	}

	[Fact]
	public void SteppingBackFromTheFirstBondageShowsTheLast()
	{
		Start();
		// Stepping back from bondage 0 wraps to the last one, 7, which costs 400 and is not owned.
		string screen = Do("ChangeBondage -1");
		Assert.Contains("textCosts[0]: 400\n", screen);
		Assert.Contains("btnBuyCustoms[0]", Shown(screen));
		Assert.Equal("materialsM[7]", Part<Renderer>("personsMeshBondage[0]").material.name);
	}

	[Fact]
	public void AFemaleFightersBondageIsPreviewedFromTheWomensMaterials()
	{
		Start();
		Do("_ChangeNinja 1", "ChangeBondage 2");
		// Fighter 1 draws on the women's materials, and the mesh index follows the fighter.
		Assert.Equal("materialsW[2]", Part<Renderer>("personsMeshBondage[1]").material.name);
	}

	[Fact]
	public void TheLastBeltCannotBeBoughtPast()
	{
		PlayerPrefs.SetInt("money", 5000);
		// Saved belt 7 is the last one and shows as 8 of 8; trying to buy past it changes neither
		// money nor level.
		PlayerPrefs.SetInt("beltlevel0", 7);
		Start();
		string screen = Do("_TryToBuyBelt");
		Assert.Contains("Text_Money: 5000\n", screen);
		Assert.Equal(7, PlayerPrefs.GetInt("beltlevel0"));
		Assert.Contains("beltlvlText: 8 / 8\n", Restart());
	}

	[Fact]
	public void ALockedArenaShowsItsPriceAndIsBoughtAndChosen()
	{
		PlayerPrefs.SetInt("money", 2500);
		Start();
		string screen = Do("_ChangeLocation 1");
		Assert.Contains("Text_LocationCost: 2000\n", screen);
		Assert.DoesNotContain("BTN_SelectLocation", Shown(screen));
		screen = Do("_TryToBuyLocation", "_SelectLocation");
		Assert.Contains("Text_Money: 500\n", screen);
		Assert.Contains("BTN_SelectLocation", Shown(screen));
		Assert.Equal(1, PlayerPrefs.GetInt("location"));
		Assert.Equal(1, GlobalStack.selectedlocal);
	}

	/// <summary>
	/// Counts the enemy model slots that are active, since Find skips inactive objects.
	/// </summary>
	static int EnemiesShown() => Enumerable.Range(0, 4).Count(i => GameObject.Find("FightScreen_EnemyNinjas[" + i + "]") != null);

	[Fact]
	public void FightSetupRollsAnEnemyAndFightCountsTheFightAndLoadsTheFightScene()
	{
		Start();
		string screen = Do("GenerateEnemy");
		Assert.Equal(1, EnemiesShown());
		Assert.Contains("EnemyName: " + PlayerPrefs.GetString("EnemyName") + "\n", screen);
		Assert.NotEmpty(PlayerPrefs.GetString("EnemyName"));
		Do("Back");
		Assert.Equal(0, EnemiesShown());
		Assert.Contains("Text_EnemyLevel: Fight: 1\n", Do("_ChangeEnemyLevel 1"));
		Do("GenerateEnemy", "_Fight");
		Assert.Equal(1, PlayerPrefs.GetInt("fightcount"));
		// Level 1 is the scene that _Fight loads.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheRewardButtonPaysOneHundredCoinsAfterTheRewardedAd()
	{
		Start();
		string screen = Do("StartLoading");
		Assert.Contains("loading: Loading...\n", screen);
		Assert.Contains("Text_Money: 0\n", screen);
		screen = Do("wait 1");
		Assert.Contains("Showing rewarded ad default", screen);
		// Screen keeps only the last screen, where the reward has been paid and the loading text
		// is gone.
		Assert.Contains("Text_Money: 100\n", Screen(screen));
		Assert.DoesNotContain("loading:", Screen(screen));
	}

	[Fact]
	public void EnoughMenuActionsLetTheShownFighterPlayAnIdleAction()
	{
		Start();
		Animator animator = Part<Animator>("animators[0]");
		Do("ChangeKimono 1", "ChangeKimono 1");
		Assert.Empty(animator.triggers);
		// Tries up to 200 more actions until the animator gets a trigger, so the test cannot hang
		// if none comes.
		for (int line = 0; line < 200 && animator.triggers.Count == 0; line++)
			Do("ChangeKimono 1");
		Assert.Equal(new[] { "action" }, animator.triggers);
		Assert.InRange(animator.floats["random"], 0f, 2f);
	}
}
