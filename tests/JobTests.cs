/*
 * Drives the game from the splash through the menus and into a hunt with text commands given to
 * Do, then checks scene names, found objects, printed lines and component fields after each step.
 * Each test starts from its own Game.Start and temporary preferences file. ToSelection and Hunt
 * reach the selection or level one by fixed waits: 2.1 seconds passes the splash, and 5.1 lets the
 * selection buttons come back. Said empties the captured output, so a test calls it before a step
 * whose own output it means to check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, driven through the start's commands.
public class JobTests : Play
{
	[Fact]
	public void Splash_opens_the_main_menu_after_two_seconds()
	{
		// The splash switches at two seconds: 1.9 is still short of it, and 0.2 more takes it to
		// 2.1.
		Do("wait 1.9");
		Assert.Equal("Splash", Scene);
		Do("wait 0.2");
		Assert.Equal("Main Menu", Scene);
	}

	[Fact]
	public void Play_shows_the_loading_image_until_the_selection_is_loaded()
	{
		Do("wait 2.1", "click btn_play");
		Assert.Equal("CharacterSelection", Scene);
		Assert.True(Find("LoadImage"));
		// The click on the still-disabled next button is expected to print that it is disabled,
		// and by then LoadImage must be gone.
		Do("click btn_next");
		Assert.Contains("btn_next is disabled", Said());
		Assert.False(Find("LoadImage"));
	}

	[Fact]
	public void Sound_setting_silences_sounds_until_turned_back_on_and_lasts_to_the_next_run()
	{
		Do("wait 2.1", "click btn_sound_on");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.False(Find("btn_sound_on"));
		// Clears the output, so that with Sound at 1 neither AnimalSound nor the click may print a
		// sound line.
		Said();
		Of<SoundControll>("controll").AnimalSound(new AudioClip("roar"));
		Do("click btn_more");
		Assert.DoesNotContain("sound:", Said());

		// The second start keeps the same preferences file, so the saved setting must show
		// btn_sound_off.
		Game.Start();
		Do("wait 2.1");
		Assert.True(Find("btn_sound_off"));
		Do("click btn_sound_off", "click btn_more");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.True(Find("btn_sound_on"));
		Assert.Contains("sound: btnSound", Said());
	}

	[Fact]
	public void More_games_opens_the_store_page()
	{
		Do("wait 2.1", "click btn_more");
		Assert.Contains("open: https://play.google.com/store/apps/developer", Said());
	}

	[Fact]
	public void Exit_asks_for_an_ad_shows_the_exit_panel_and_quits_on_yes()
	{
		Do("wait 2.1", "click btn_exit");
		Assert.Contains("ad: interstitial asked for", Said());
		// MainPanel hides at once, but the exit panel's Show trigger comes only after the 2-second
		// wait; no reverses both within 0.5 seconds.
		Assert.True(Of<Animator>("MainPanel").GetBool("isHide"));
		Assert.DoesNotContain("Show", Show("ExitPanel"));
		Do("wait 2");
		Assert.Contains("triggers Show", Show("ExitPanel"));
		Do("click btn_no", "wait 0.5");
		Assert.Contains("Hide", Show("ExitPanel"));
		Assert.False(Of<Animator>("MainPanel").GetBool("isHide"));
		Do("click btn_yes");
		Assert.True(EngineLoop.quit);
	}

	[Fact]
	public void Next_and_prev_swap_the_animals()
	{
		ToSelection();
		UILabel label = Of<UILabel>("AnimalName");
		Assert.Equal("WOLF", label.text);
		// Precision 2 compares the z to two decimal places.
		Assert.Equal(-5, Find("Wolf(Clone)").transform.position.z, 2);
		Assert.False(Find("btn_prev"));

		Do("click btn_next");
		Assert.Equal("BEAR", label.text);
		Assert.True(Find("Bear(Clone)"));
		Assert.True(Find("btn_prev"));
		// During the swap, select is disabled, the outgoing wolf's agent speed is 12, and a second
		// click on next changes nothing.
		Assert.False(Of<UIImageButton>("btn_select").isEnabled);
		Assert.Equal(12, Of<NavMeshAgent>("Wolf(Clone)").speed);
		Do("click btn_next");
		Assert.Equal("BEAR", label.text);
		Do("wait 5.1");
		Assert.True(Of<UIImageButton>("btn_next").isEnabled);
		Do("wait 1");
		// Next is enabled again after 5.1 seconds, and the old animal is gone one second later.
		Assert.False(Find("Wolf(Clone)"));

		Do("click btn_next");
		Assert.Equal("Lepord", label.text);
		Do("wait 5.1");
		// The third animal is the last one, so next is hidden, and prev brings back the bear.
		Assert.False(Find("btn_next"));
		Do("click btn_prev");
		Assert.Equal("BEAR", label.text);
		Assert.True(Find("btn_next"));
	}

	[Fact]
	public void A_locked_animal_opens_no_levels_until_unlocked()
	{
		ToSelection();
		Do("click btn_next", "wait 5.1");
		Assert.True(Find("lockSprite"));
		Do("click btn_select");
		Assert.False(Find("levelPopup"));

		// The lock is expected to go within 0.3 seconds of M1 being set, without leaving the
		// scene.
		PlayerPrefs.SetInt("M1", 1);
		Do("wait 0.3");
		Assert.False(Find("lockSprite"));
		Do("click btn_select");
		Assert.Contains("state LevelSlideIn", Show("levelPopup"));
		Assert.False(Find("navPanel"));
		Assert.False(Find("Bear(Clone)"));
		Do("click btn_close");
		Assert.Contains("state LevelSlideOut", Show("levelPopup"));
		Assert.True(Find("Bear(Clone)"));
		Do("click btn_back");
		Assert.Equal("Main Menu", Scene);
	}

	[Fact]
	public void Levels_past_the_first_start_once_the_one_before_is_won()
	{
		ToSelection();
		Do("click btn_select", "click btn_level_two");
		Assert.True(Find("lock2"));
		Assert.Equal("CharacterSelection", Scene);

		// Winning level one, stored as M1_Level1, opens level two but leaves level three locked.
		PlayerPrefs.SetInt("M1_Level1", 1);
		Do("wait 0.3");
		Assert.False(Find("lock2"));
		Assert.True(Find("lock3"));
		Do("click btn_level_two");
		Assert.Equal("GamePlay", Scene);
		Assert.Equal(2, LevelOnClick.currentLevelNo);
	}

	[Fact]
	public void A_level_places_the_player_and_sets_kills_and_bullets()
	{
		Hunt();
		// Level one puts the player at (120, 2.09, 375), needs one kill and gives two bullets;
		// both labels read used over total.
		Assert.Equal(new Vector3(120, 2.09f, 375), Find("Player").transform.position);
		Assert.Equal(1, Of<LevelController>("GameControll").totalTarget);
		Assert.Equal("0/1", Of<UILabel>("KilledLabel").text);
		Assert.Equal("0/2", Of<UILabel>("BulletLabel").text);
	}

	[Fact]
	public void Animals_patrol_and_roar()
	{
		Hunt();
		Do("state Lion1 Roar", "wait 3");
		// Splitting on the roar line gives two pieces, so the sound was printed exactly once.
		Assert.Equal(2, Said().Split("sound: lionRoarSound").Length);
		string[] animals = { "Wolf1", "Wolf2", "Bear1", "Bear2", "Lion1", "Lion2" };
		Vector3[] was = animals.Select(a => Find(a).transform.position).ToArray();
		bool[] paused = new bool[6];
		int[] setOut = new int[6], still = new int[6], shortStops = new int[6];
		// Each second compares every animal's position with the one before; setOut counts moves
		// after a still second with agent speed 0, and shortStops counts moves after a still run
		// of one to seven seconds, such as three seconds still, then moving.
		for (int second = 0; second < 200; second++)
		{
			Do("wait 1");
			for (int i = 0; i < 6; i++)
			{
				Vector3 now = Find(animals[i]).transform.position;
				bool moving = !now.Equals(was[i]);
				if (moving && paused[i]) setOut[i]++;
				if (moving && still[i] > 0 && still[i] <= 7) shortStops[i]++;
				still[i] = moving ? 0 : still[i] + 1;
				paused[i] = !moving && Of<NavMeshAgent>(animals[i]).speed == 0;
				was[i] = now;
			}
		}
		// Over 200 seconds every animal must set out at least twice.
		Assert.All(setOut, n => Assert.True(n >= 2));
		// A lion sets out again some six seconds after it stops, not twice that.
		Assert.True(shortStops[4] >= 2 && shortStops[5] >= 2);
	}

	[Fact]
	public void Shots_hurt_by_where_they_hit_and_stop_when_the_bullets_are_spent()
	{
		Hunt();
		Status wolf = Of<Status>("Wolf1");
		Do("aim Wolf1/Body", "fire", "wait 6");
		// A body shot leaves 50 hp, and the head shot then takes 150 more, to -100; the waits let
		// each bullet's slow motion play out.
		Assert.Equal(50, wolf.hp);
		Do("aim Wolf1/Head", "fire", "wait 8");
		Assert.Equal(-100, wolf.hp);
		Assert.Equal(1, LevelController.totalKilled);
		Assert.Contains("sound: wolfDeathSound", Said());
		Assert.Contains("Dead", Show("Wolf1"));
		Assert.Equal(0, Of<NavMeshAgent>("Wolf1").speed);

		Do("aim Rock", "fire", "wait 1");
		// The shot at the rock is the second of the level's two bullets; the dead wolf is gone
		// four seconds later.
		Assert.Equal(2, FPSInputController.fireCounter);
		Assert.Equal("2/2", Of<UILabel>("BulletLabel").text);
		Do("wait 3");
		Assert.False(Find("Wolf1"));
	}

	[Fact]
	public void Bullet_time_follows_the_bullet_then_turns_to_the_target()
	{
		Hunt();
		Do("aim Wolf1/Head", "fire", "wait 0.1");
		AS_ActionCamera cam = Of<AS_ActionCamera>("ActionCamera");
		Assert.Equal("Bullet(Clone)", cam.ObjectFollowing.name);
		// Time scale goes from 0.1 while following the bullet to 0.01, then 0.05 while looking at
		// the head, then back to 1.
		Assert.Equal(0.1f, Time.timeScale);
		Vector3 start = cam.transform.position;
		Do("wait 4.5");
		Assert.True(Vector3.Distance(start, cam.transform.position) > 100);
		Assert.Equal(0.01f, Time.timeScale);
		Do("wait 2");
		Assert.False(cam.Follow);
		Assert.Equal("Head", cam.ObjectLookAt.name);
		Assert.Equal(0.05f, Time.timeScale);
		Do("wait 1.6");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void After_the_first_shot_the_animals_charge_and_kill_the_player()
	{
		Hunt();
		Do("wait 5");
		// Five quiet seconds do no harm; a missed shot sets the animals on the player, and within
		// 20 seconds the wolf is in reach and the player is dead.
		Assert.Equal(100, Of<PlayerHealth>("Player").currentHealth);
		Do("aim Rock", "fire", "wait 20");
		Assert.True(Vector3.Distance(Find("Wolf1").transform.position, Find("Player").transform.position) <= 8);
		Assert.True(PlayerHealth.isDead);
		// Health is expected to fall in steps of 20, so the remainder is zero.
		Assert.Equal(0, Of<PlayerHealth>("Player").currentHealth % 20);
		string said = Said();
		Assert.Contains("sound: HitSound", said);
		Assert.Contains("sound: clip", said);
		Assert.Contains("sound: deathClip", said);
	}

	[Fact]
	public void Killing_the_targets_completes_the_level()
	{
		Hunt();
		Do("aim Wolf1/Head", "fire", "wait 8");
		// Clears the kill's output, so the ad line checked later comes from completing the level.
		Said();
		Do("wait 12");
		Assert.Equal(1, PlayerPrefs.GetInt("M1_Level1"));
		Assert.True(LevelController.isLvlCompleted);
		Assert.Contains("ad: interstitial asked for", Said());
		Assert.Contains("state LevelSlideIn", Show("completPanal"));
		Assert.False(Of<FPSInputController>("Player").enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Pause_resume_replay_next_and_menu()
	{
		Hunt();
		Do("click btn_pause", "wait 1.6");
		Assert.Contains("ad: video asked for", Said());
		Assert.False(Of<FPSInputController>("Player").enabled);
		Assert.False(Find("gunView"));
		Assert.True(AudioListener.pause);
		Assert.Equal(0, Time.timeScale);

		Do("click btn_resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Of<FPSInputController>("Player").enabled);
		Assert.False(AudioListener.pause);

		GameObject before = Find("GameControll");
		Do("click btn_replay", "wait 1.6");
		// Replay reloads GamePlay: the old GameControll is destroyed, so the stub's bool
		// conversion gives false.
		Assert.False(before);
		Assert.Equal("GamePlay", Scene);
		Do("click btn_next", "wait 1.6");
		Assert.Equal(2, LevelOnClick.currentLevelNo);
		// Level two needs two kills, as 0/2 shows.
		Assert.Equal("0/2", Of<UILabel>("KilledLabel").text);
		Do("click btn_menu", "wait 1.6");
		Assert.Equal("Main Menu", Scene);
	}

	[Fact]
	public void Free_camera_moves_by_the_axes_and_runs_with_shift()
	{
		Hunt();
		Transform cam = Find("FreeCamera").transform;
		Do("axis Vertical 1", "wait 1");
		// One second of Vertical moves the camera 10 along z; with shift held, Horizontal moves it
		// 20 along x, twice as far.
		Assert.Equal(10, cam.position.z, 1);
		Do("axis Vertical 0", "axis Horizontal 1", "key LeftShift down", "wait 1");
		Assert.Equal(20, cam.position.x, 1);
	}

	[Fact]
	public void Ultra_red_camera_copies_each_frame_through_its_material()
	{
		Hunt();
		// The screen is expected to have been drawn in the current frame through the camera's
		// material.
		Assert.Equal(Time.frameCount, EngineLoop.screen.frame);
		Assert.Same(Of<UltraRedRayCamera>("Main Camera").mat, EngineLoop.screen.material);
	}

	[Fact]
	public void Ragdoll_helpers_find_the_root_and_copy_a_pose()
	{
		Hunt();
		Transform wolf = Find("Wolf1").transform;
		AS_RagdollReplace ragdoll = wolf.Find("Head").gameObject.AddComponent<AS_RagdollReplace>();
		// The active object awakes the new helper at once; after a short wait its LootAtObject
		// must be the wolf's root.
		Do("wait 0.02");
		Assert.Same(wolf.gameObject, ragdoll.LootAtObject);

		var copy = new GameObject("Copy");
		var head = new GameObject("Head");
		var tail = new GameObject("Tail");
		head.transform.parent = copy.transform;
		tail.transform.parent = copy.transform;
		Of<Status>("Wolf1").CopyTransformsRecurse(wolf, copy);
		Assert.Equal(wolf.position, copy.transform.position);
		Assert.Equal(wolf.Find("Head").position, head.transform.position);
		// Children are matched by name, as Head is; Tail has no match and keeps its zero local
		// position.
		Assert.Equal(Vector3.zero, tail.transform.localPosition);
	}
}
