/*
 * Calls game methods directly, such as Status.ApplyDamage, PlayerHealth.TakeDamage and
 * LevelController's static fields, once the menus have reached a level. It then checks the kill
 * counts, preferences, printed sounds and animator triggers that follow.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: damage and death, the level's outcome, locks, the player's spot and health.
public class RuleTests : Play
{
	[Fact]
	public void Status_a_dead_animal_takes_no_more_damage_and_counts_once()
	{
		Hunt();
		Status wolf = Of<Status>("Wolf1");
		wolf.ApplyDamage(150, Vector3.zero, 2);
		wolf.ApplyDamage(150, Vector3.zero, 2);
		wolf.ApplyDamage(50, Vector3.zero);
		// The first 150 hit takes the wolf from 100 to -50 and counts the kill; later hits change
		// nothing, and the death sound plays once.
		Assert.Equal(-50, wolf.hp);
		Assert.Equal(1, LevelController.totalKilled);
		Assert.Single(Regex.Matches(Said(), "wolfDeathSound"));
	}

	[Fact]
	public void Status_the_two_argument_damage_kills_without_a_flinch()
	{
		Hunt();
		Status lion = Of<Status>("Lion1");
		// 60 leaves 40 hp with no hit animation; a second 60 kills and fires the Dead trigger.
		lion.ApplyDamage(60, Vector3.zero);
		Assert.Equal(40, lion.hp);
		Assert.Null(Of<Animation>("Lion1").playing);
		lion.ApplyDamage(60, Vector3.zero);
		Assert.Equal(1, LevelController.totalKilled);
		Assert.Contains("sound: lionDeathSound", Said());
		Assert.Contains("triggers Dead", Show("Lion1"));
	}

	[Fact]
	public void Status_a_survived_hit_flinches_then_runs_again()
	{
		Hunt();
		Of<Status>("Wolf1").ApplyDamage(50, Vector3.zero, 0);
		// A survived hit with a third argument of 0 plays getHit and stops the agent; 1.1 seconds
		// later the animal runs again at speed 25.
		Assert.Equal("getHit", Of<Animation>("Wolf1").playing);
		Assert.True(Of<NavMeshAgent>("Wolf1").stopped);
		Do("wait 1.1");
		Assert.Equal("run", Of<Animation>("Wolf1").playing);
		Assert.False(Of<NavMeshAgent>("Wolf1").stopped);
		Assert.Equal(25, Of<NavMeshAgent>("Wolf1").speed);
	}

	[Fact]
	public void Status_a_bear_standing_on_two_legs_gets_the_second_death()
	{
		Hunt();
		Do("state Bear1 2LegsRoar");
		Of<Status>("Bear1").ApplyDamage(150, Vector3.zero, 2);
		Of<Status>("Bear2").ApplyDamage(150, Vector3.zero, 2);
		// Only the bear put in the 2LegsRoar state gets Dead2, and its patrol component is
		// expected to be gone.
		Assert.Contains("triggers Dead2", Show("Bear1"));
		Assert.DoesNotContain("Dead2", Show("Bear2"));
		Assert.False(Find("Bear1").GetComponent<BearPatrolAI>());
	}

	[Fact]
	public void LevelController_holds_kills_to_the_target()
	{
		Hunt();
		LevelController.totalKilled = 3;
		Do("wait 10");
		// A count of 3 over a target of 1 is expected to be cut back to 1 and to complete the
		// level.
		Assert.Equal(1, LevelController.totalKilled);
		Assert.True(LevelController.isLvlCompleted);
	}

	[Fact]
	public void LevelController_completing_level_six_unlocks_the_next_animal_and_next_stays_at_six()
	{
		PlayerPrefs.SetInt("M1_Level5", 1);
		Hunt(0, "btn_level_six");
		// Level six, opened by M1_Level5, gives 10 bullets; winning it also sets M1, and next
		// stays on level 6.
		Assert.Equal(10, LevelController.totalBullet);
		LevelController.totalKilled = 6;
		Do("wait 10");
		Assert.Equal(1, PlayerPrefs.GetInt("M1_Level6"));
		Assert.Equal(1, PlayerPrefs.GetInt("M1"));
		Do("click btn_next", "wait 1.6");
		Assert.Equal(6, LevelOnClick.currentLevelNo);
	}

	[Fact]
	public void LevelController_a_dead_player_fails_the_level()
	{
		Hunt();
		// 100 damage kills from full health, so the level fails and nothing is saved for it.
		Of<PlayerHealth>("Player").TakeDamage(100);
		Do("wait 12");
		Assert.True(LevelController.isGameOver);
		Assert.Contains("state LevelSlideIn", Show("faildPanal"));
		Assert.False(Of<FPSInputController>("Player").enabled);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("M1_Level1"));
	}

	[Fact]
	public void A_level_won_with_one_animal_stays_locked_for_another()
	{
		PlayerPrefs.SetInt("M1", 1);
		PlayerPrefs.SetInt("M1_Level1", 1);
		ToSelection();
		// The level-one win does not open level two for the animal after one click on next.
		Do("click btn_next", "wait 5.1", "click btn_select", "wait 0.3", "click btn_level_two");
		Assert.True(Find("lock2"));
		Assert.Equal("CharacterSelection", Scene);
	}

	[Fact]
	public void PlayerPosition_an_unknown_level_leaves_the_player_at_the_origin()
	{
		Do("wait 2.1");
		// Level 7 has no set position, so the player is expected at the origin.
		LevelOnClick.currentLevelNo = 7;
		Application.LoadLevel("GamePlay");
		Do("wait 0.1");
		Assert.Equal(Vector3.zero, Find("Player").transform.position);
	}

	[Fact]
	public void PlayerHealth_a_hit_shows_the_damage_image_for_a_moment()
	{
		Hunt();
		Of<PlayerHealth>("Player").TakeDamage(20);
		Do("wait 0.02");
		Assert.True(Find("damageImage"));
		Do("wait 0.1");
		Assert.False(Find("damageImage"));
	}

	[Fact]
	public void PlayerHealth_a_hit_after_death_brings_no_second_death()
	{
		Hunt();
		PlayerHealth health = Of<PlayerHealth>("Player");
		health.TakeDamage(100);
		health.TakeDamage(20);
		// 100 - 100 - 20 gives -20.
		Assert.Equal(-20, health.currentHealth);
		// The later hit plays the player's clip, the death clip by then, but brings no second death.
		Assert.Equal(2, Regex.Matches(Said(), "deathClip").Count);
	}
}
