/*
 * Checks the fight that Fight reaches by starting the game, choosing the fighter, rolling an enemy
 * and loading the match. The tests read the built match from UFE.config and the players, and the
 * printed presses, scores and shown parts, to cover saved stats and outfits, the AI, on-screen
 * buttons, the after-battle flow, the shadow, pause, reload and timed removal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : Playing
{
	string Fight()
	{
		Start();
		return Do("_SelectNinja", "GenerateEnemy", "_Fight");
	}

	/// <summary>
	/// Splitting on part gives one more piece than there are matches, so "xAyA" split on "A" gives
	/// three pieces and a count of 2.
	/// </summary>
	static int Count(string printed, string part) => printed.Split(part).Length - 1;

	[Fact]
	public void TheMatchCarriesTheSavedNamesLevelsAndArenaAndBothFightersAreDressed()
	{
		// Saved stats, belt, arena and outfit choices that the fight setup is expected to carry
		// into the match.
		foreach ((string key, int value) in new[] { ("stats_ninja_hp_0", 2), ("stats_ninja_damagemultiplier_0", 3), ("beltlevel0", 2), ("location", 2),
			("selectkimono", 1), ("selectpants", 3), ("selectbondage", 4), ("selectgloves", 5) })
			PlayerPrefs.SetInt(key, value);
		Start();
		Do("_SelectNinja", "_SelectLocation", "GenerateEnemy", "_Fight");
		CharacterInfo player = UFE.config.p1CharStorage, bot = UFE.config.p2CharStorage;
		Assert.Equal(PlayerPrefs.GetString("CharName0"), player.characterName);
		Assert.Equal(PlayerPrefs.GetString("EnemyName"), bot.characterName);
		Hit[] hits = player.moves[0].attackMoves.SelectMany(m => m.hits).ToArray();
		// Eight hits across the first move set's attack moves, in order, none of them scaled.
		Assert.Equal(new float[] { 6, 6, 13, 13, 19, 19, 20, 20 }, hits.Select(h => h.damageOnHit));
		Assert.DoesNotContain(hits, h => h.damageScaling);
		Assert.Equal(130f, UFE.GetPlayer1().currentLifePoints);
		// Life is expected to be 100 plus 15 per enemy health point, so 145 gives 3; the rest of
		// the enemy's two stats counts as damage and is added to a base of 10 on this hit.
		int botHealth = (int)(UFE.GetPlayer2().currentLifePoints - 100f) / 15;
		int botDamage = GlobalStack.enemydamage + GlobalStack.enemyhealth - botHealth;
		Assert.Equal(10 + botDamage, bot.moves[0].attackMoves[1].hits[1].damageOnHit);
		StageOptions[] stages = UFE.config.stages;
		// Saved location 2 is expected to pick stages[3].
		Assert.Same(stages[3], UFE.config.selectedStage);
		Assert.Equal((-13f, 13f), (stages[0].leftBoundary, stages[0].rightBoundary));

		PlayerMesh me = GameObject.Find("Player1").GetComponentInChildren<PlayerMesh>();
		Assert.Equal(new[] { "materialsM[2]", "materialsM[1]", "materialsM[3]" }, me.personsMeshKimono.materials.Where(m => m != null).Select(m => m.name));
		Assert.Equal(("materialsM[4]", "materialsM[5]"), (me.personsMeshBondage.material.name, me.personsMeshGloves.material.name));
		PlayerMesh enemy = GameObject.Find("Player2").GetComponentInChildren<PlayerMesh>();
		// The enemy's gender picks the men's or the women's material set, and its one custom index
		// dresses both the bondage mesh and kimono slot 3.
		string custom = (GlobalStack.enemygender ? "materialsM[" : "materialsW[") + GlobalStack.selectenemycustom + "]";
		Assert.Equal(custom, enemy.personsMeshBondage.material.name);
		Assert.Equal(custom, enemy.personsMeshKimono.materials[3].name);
		Assert.EndsWith("[2]", enemy.personsMeshKimono.materials[GlobalStack.enemygender ? 0 : 2].name);
	}

	[Fact]
	public void TheAIPressesFromTheBehaviourAtItsDistanceOncePerIntervalAndSparesADownedEnemy()
	{
		Fight();
		AIOptions ai = UFE.config.aiOptions;
		// Up to distance 30 the AI always attacks; from 31 to 100 it always moves forward.
		ai.distanceBehaviour = new[]
		{
			new AIDistanceBehaviour { proximityRangeEnds = 30, attackProbability = 1f },
			new AIDistanceBehaviour { proximityRangeBegins = 31, proximityRangeEnds = 100, movingForwardProbability = 1f },
		};
		string printed = Do("wait 2");
		int presses = Count(printed, "Player2 presses Button1\n");
		// The range allows for where the presses fall within the two seconds; Button1 and Button4
		// are always pressed together.
		Assert.InRange(presses, 3, 4);
		Assert.Equal(presses, Count(printed, "Player2 presses Button4\n"));
		Assert.DoesNotContain("Player2 presses Horizontal", printed);

		// Moves Player 2 into the moving-forward behaviour, which the test expects to show as
		// Horizontal -1 with no buttons pressed.
		UFE.GetPlayer2().normalizedDistance = 0.5f;
		printed = Do("wait 1");
		Assert.Contains("Player2 presses Horizontal -1\n", printed);
		Assert.DoesNotContain("presses Button", printed);

		// A downed Player 1 stops every AI press until moveWhenEnemyIsDown is set.
		UFE.GetPlayer1().currentState = PossibleStates.Down;
		Assert.DoesNotContain("Player2 presses", Do("wait 1"));
		ai.moveWhenEnemyIsDown = true;
		Assert.Contains("Player2 presses Horizontal -1\n", Do("wait 1"));
	}

	[Fact]
	public void AnOnScreenButtonReachesPlayerOnesController()
	{
		Fight();
		Assert.Contains("Player1 reads Button1\n", Do("SetDown Button1"));
	}

	[Fact]
	public void AfterBattleScoresAndReplayGotoMenuAndResumeGameGoOn()
	{
		Fight();
		GlobalStack.enemydamage = 1;
		GlobalStack.enemyhealth = 2;
		// Money adds up the scores: 130 after this KO, then 130 plus 30 is 160 at the menu; Replay
		// counts a second fight and GotoMenu counts none.
		string screen = Do("KO 2");
		Assert.Contains("scoretext: 130\n", screen);
		Assert.DoesNotContain("BTN_Button1", Shown(screen));
		Assert.Contains("paused", Do("key Z"));
		screen = Do("ResumeGame");
		Assert.Contains("BTN_Button1", Shown(screen));
		Assert.DoesNotContain("paused", screen);

		Assert.Contains("Text_Round: Fight!", Do("Replay"));
		Assert.Equal(130, PlayerPrefs.GetInt("money"));
		Assert.Equal(2, PlayerPrefs.GetInt("fightcount"));
		// Set again before the second KO, so that it is scored from the same enemy stats as the
		// first.
		GlobalStack.enemydamage = 1;
		GlobalStack.enemyhealth = 2;
		Assert.Contains("scoretext: 30\n", Do("KO 1"));
		screen = Do("GotoMenu");
		Assert.Contains("Text_Money: 160\n", screen);
		Assert.Contains("Panel_NinjaSelect", Shown(screen));
		Assert.DoesNotContain("Panel_Welcome", Shown(screen));
		Assert.Equal(2, PlayerPrefs.GetInt("fightcount"));
	}

	[Fact]
	public void TheShadowKeepsPlayerOnesPlaceOnTheFloor()
	{
		Fight();
		GameObject.Find("Player1").transform.position = new Vector3(1.5f, 2f, 0.5f);
		Do("wait 0.1");
		Vector3 shadow = GameObject.Find("Shadow").transform.position;
		Assert.Equal((1.5f, -1f, 0.5f), (shadow.x, shadow.y, shadow.z));
	}

	[Fact]
	public void ZPausesAndASecondZResumes()
	{
		Fight();
		Assert.Contains("paused", Do("key Z"));
		Assert.DoesNotContain("paused", Do("key Z"));
	}

	[Fact]
	public void ReloadSweepsTheOtherObjectsAndRebuildsTheScene()
	{
		Fight();
		UFE before = Object.FindObjectOfType<UFE>();
		RELOAD reload = Object.FindObjectOfType<RELOAD>();
		string printed = Do("Reload");
		Assert.Contains("deleatUFE\n", printed);
		// Compared with == rather than Assert.Null, since UnityEngine.Object equality treats a
		// destroyed object as null while the reference itself is still set.
		Assert.True(before == null);
		Assert.True(reload != null);
		Assert.NotNull(Object.FindObjectOfType<UFE>());
		Assert.Contains("Text_Round: Fight!", printed);
	}

	[Fact]
	public void TheDestroyScriptObjectIsGoneAfterItsTime()
	{
		Assert.Contains("Text_Round: Fight!", Fight());
		Assert.DoesNotContain("Text_Round", Do("wait 1"));
		Assert.Null(GameObject.Find("Text_Round"));
	}

	[Fact]
	public void ShowHidesButtonsShowWithTheAfterBattlePanelAndHideWithoutIt()
	{
		Assert.DoesNotContain("btn1", Shown(Fight()));
		// Exactly the after-battle panel and its two buttons are shown; deactivating the panel
		// hides the buttons again by the next update.
		Assert.Equal(new[] { "Panel_AfterBattle", "btn1", "btn2" }, Shown(Do("KO 1")));
		Scenes.afterBattle.SetActive(false);
		Assert.DoesNotContain("btn2", Shown(Do("wait 0.1")));
	}
}
