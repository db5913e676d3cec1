/*
 * Builds each scene of the game in code. Register adds four builders in build order, so index 0,
 * which Game.Start loads, is Splash. Each builder runs only when EngineLoop loads its scene, after
 * the old scene's objects are killed. Builders create objects through Make and wire the scripts'
 * public fields by assignment, and SoundControll's clip fields by reflection. The showcase animals
 * and the bullet become prefabs, so they exist only as templates for Instantiate.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The four scenes of the build, made in code: the objects, names, tags, components and wiring that
// the scripts look up. Clips and materials are blank, named after the field they fill.
public static class Scenes
{
	/// <summary>
	/// The order here fixes the scene indices 0 to 3 used by LoadLevel(int); the names are what
	/// LoadLevel(string) matches.
	/// </summary>
	public static void Register()
	{
		SceneManager.AddToBuild("Splash", Splash);
		SceneManager.AddToBuild("Main Menu", MainMenu);
		SceneManager.AddToBuild("CharacterSelection", CharacterSelection);
		SceneManager.AddToBuild("GamePlay", GamePlay);
	}

	/// <summary>
	/// The local position is zeroed after parenting, so a child starts exactly at its parent and a
	/// root at the origin.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each name becomes a child holding a T; the parent is returned so a panel can be built and
	/// assigned in one expression.
	/// </summary>
	static GameObject Buttons<T>(GameObject parent, params string[] names) where T : MonoBehaviour, new()
	{
		foreach (string name in names) Make(name, parent).AddComponent<T>();
		return parent;
	}

	/// <summary>
	/// Each panel gets an Animator, which here has no controller, so its state changes only through
	/// Play, as the host's state command does.
	/// </summary>
	static GameObject Panel(string name)
	{
		GameObject panel = Make(name);
		panel.AddComponent<Animator>();
		return panel;
	}

	static AudioClip Clip(string name) { return new AudioClip(name); }

	// An audio source and the sound controller, each named clip field filled.
	static void Sounds(GameObject go, params string[] clips)
	{
		go.AddComponent<AudioSource>();
		SoundControll sound = go.AddComponent<SoundControll>();
		// Each name must match a public field of SoundControll exactly: GetField gives null for
		// any other name, and SetValue then throws.
		foreach (string clip in clips) typeof(SoundControll).GetField(clip).SetValue(sound, Clip(clip));
	}

	static void Splash()
	{
		Make("Splash").AddComponent<SplashScript>();
	}

	static void MainMenu()
	{
		// The name and the tag are both controll.
		GameObject controll = Make("controll", null, "controll");
		Sounds(controll, "btnSound");
		controll.AddComponent<HeyzapAdding>();
		MainMenuControll menu = controll.AddComponent<MainMenuControll>();
		menu.MainPanel = Buttons<MainOnClick>(Panel("MainPanel"), "btn_play", "btn_sound_on", "btn_sound_off", "btn_more", "btn_exit");
		menu.ExitPanel = Buttons<MainOnClick>(Panel("ExitPanel"), "btn_yes", "btn_no");
		// These lookups need the buttons made above inside MainPanel.
		menu.SoundOn = menu.MainPanel.transform.Find("btn_sound_on").gameObject;
		menu.SoundOff = menu.MainPanel.transform.Find("btn_sound_off").gameObject;
		GameObject loading = Make("LoadingScreen");
		loading.AddComponent<LoadingScreen>();
		Make("LoadImage", loading);
	}

	static Transform Showcase(string name, string tag)
	{
		GameObject animal = Make(name, null, tag);
		animal.AddComponent<NavMeshAgent>();
		animal.AddComponent<Animator>();
		animal.AddComponent<CharMove>();
		// Disabled, so the engine gives it no Start or Update until something enables it.
		animal.AddComponent<CharMoveAway>().enabled = false;
		// Prefab takes the animal and its children out of the scene; selection keeps only the
		// template's transform.
		return EngineLoop.Prefab(animal).transform;
	}

	static void CharacterSelection()
	{
		GameObject control = Make("ControllAnimal", null, "ControllAnimal");
		Sounds(control, "wolfRoarSound", "bearRoarSound", "lionRoarSound", "btnSound");
		CharacterSelection selection = control.AddComponent<CharacterSelection>();
		control.AddComponent<MenuSlide>();
		control.AddComponent<LockCharactors>();
		control.AddComponent<LockLevels>();

		selection.wolf = Showcase("Wolf", "wolf");
		selection.bear = Showcase("Bear", "bear");
		selection.lion = Showcase("Lion", "lion");
		// pointA is at the origin, pointDesti 5 units back on z, and pointB 30 units along x.
		selection.pointA = At(Make("pointA"), 0, 0, 0);
		selection.pointDesti = At(Make("pointDesti"), 0, 0, -5);
		selection.pointB = At(Make("pointB"), 30, 0, 0);

		selection.navPanel = Buttons<CharSelectionOnClick>(Make("navPanel"), "btn_next", "btn_prev", "btn_select", "btn_back");
		Transform nav = selection.navPanel.transform;
		selection.next = nav.Find("btn_next").gameObject;
		selection.prev = nav.Find("btn_prev").gameObject;
		selection.select = nav.Find("btn_select").gameObject;
		// Only next, prev and select get UIImageButton, so only they can be disabled for
		// Game.Click; btn_back always receives OnClick.
		foreach (GameObject button in new[] { selection.next, selection.prev, selection.select })
			button.AddComponent<UIImageButton>();
		selection.lockSprite = Make("lockSprite", selection.navPanel);
		selection.animalName = Make("AnimalName", selection.navPanel).AddComponent<UILabel>();

		selection.levelPopup = Buttons<CharSelectionOnClick>(Panel("levelPopup"), "btn_close");
		// The level buttons share the popup with btn_close but carry LevelOnClick.
		Buttons<LevelOnClick>(selection.levelPopup, "btn_level_one", "btn_level_two", "btn_level_three", "btn_level_four", "btn_level_five", "btn_level_six");
		selection.lock2 = Make("lock2", selection.levelPopup);
		selection.lock3 = Make("lock3", selection.levelPopup);
		selection.lock4 = Make("lock4", selection.levelPopup);
		selection.lock5 = Make("lock5", selection.levelPopup);
		selection.lock6 = Make("lock6", selection.levelPopup);
	}

	static void Animal<T>(string name, string tag, float x, float z) where T : MonoBehaviour, new()
	{
		GameObject animal = At(Make(name, null, tag), x, 0, z);
		animal.AddComponent<NavMeshAgent>();
		animal.AddComponent<Animator>();
		animal.AddComponent<Animation>();
		// An empty array, so there are no dead-body objects.
		animal.AddComponent<Status>().deadbody = new GameObject[0];
		animal.AddComponent<MoveToPlayer>();
		animal.AddComponent<EnemyAttack>();
		animal.AddComponent<T>();
		// The head sphere has radius 0.35 and sits 1.4 up and 1.3 ahead of the animal's origin;
		// the body has radius 0.9 at 0.8 up. Physics.Raycast returns the nearest sphere, so a ray
		// meeting both stops at the nearer one.
		Hitter<Hit_Head>(Make("Head", animal), 0.35f).center = new Vector3(0, 1.4f, 1.3f);
		Hitter<Hit_Body>(Make("Body", animal), 0.9f).center = new Vector3(0, 0.8f, 0);
	}

	/// <summary>
	/// Takes any AS_BulletHiter subclass; each part gets a HitSound clip and a sphere collider, so
	/// the engine's Raycast can find it.
	/// </summary>
	static SphereCollider Hitter<T>(GameObject part, float radius) where T : AS_BulletHiter, new()
	{
		part.AddComponent<T>().HitSound = Clip("HitSound");
		SphereCollider collider = part.AddComponent<SphereCollider>();
		collider.radius = radius;
		return collider;
	}

	static void GamePlay()
	{
		GameObject control = Make("GameControll", null, "GameControll");
		// Every AudioClip field SoundControll declares is filled, so a new clip field needs no
		// change here.
		Sounds(control, typeof(SoundControll).GetFields().Where(f => f.FieldType == typeof(AudioClip)).Select(f => f.Name).ToArray());
		LevelController level = control.AddComponent<LevelController>();
		TargetCounter counter = control.AddComponent<TargetCounter>();
		GameController game = control.AddComponent<GameController>();
		control.AddComponent<Animator>();
		control.AddComponent<HeyzapAdding>();

		GameObject player = Make("Player", null, "Player");
		player.AddComponent<AudioSource>().clip = Clip("clip");
		player.AddComponent<Animator>();
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.damageImage = Make("damageImage");
		health.deathClip = Clip("deathClip");
		player.AddComponent<PlayerPosition>();
		player.AddComponent<FPSInputController>();
		// Main Camera sits under Player, and M24_Gun sits under the camera with tag Gun, which
		// FPSInputController finds in Start.
		GameObject camera = Make("Main Camera", player);
		camera.AddComponent<UltraRedRayCamera>().mat = new Material { name = "mat" };
		GameObject gun = Make("M24_Gun", camera, "Gun");
		GameObject bullet = Make("Bullet");
		bullet.AddComponent<AS_Bullet>().Damage = 50;
		// The bullet becomes a prefab with 50 damage; Gun.Shoot clones it at the gun's position
		// and rotation.
		gun.AddComponent<Gun>().bullet = EngineLoop.Prefab(bullet);
		gun.AddComponent<AP_BulletFollowPreset>().ActionCam = Make("ActionCamera").AddComponent<AS_ActionCamera>();

		// Six animals, two for each tag, each with its own patrol script.
		Animal<WolfPatrolAI>("Wolf1", "wolf", 150, 250);
		Animal<WolfPatrolAI>("Wolf2", "wolf", 200, 260);
		Animal<BearPatrolAI>("Bear1", "bear", 100, 260);
		Animal<BearPatrolAI>("Bear2", "bear", 230, 290);
		Animal<PatrolAgent>("Lion1", "lion", 60, 280);
		Animal<PatrolAgent>("Lion2", "lion", 170, 240);
		// A rock at (100,0,340) with a radius 2 sphere raised 1, hit through Hit_Normal.
		Hitter<Hit_Normal>(At(Make("Rock"), 100, 0, 340), 2).center = new Vector3(0, 1, 0);
		// Four patrol points, handed to GameController in this order.
		game.patrolPoints = new[] { At(Make("Point1"), 140, 0, 255), At(Make("Point2"), 180, 0, 255), At(Make("Point3"), 120, 0, 270), At(Make("Point4"), 200, 0, 275) };

		// gamePanal holds the pause button and TargetCounter's two labels.
		level.gamePanal = Panel("gamePanal");
		Buttons<GamePlayOnClick>(level.gamePanal, "btn_pause");
		counter.killedLabel = Make("KilledLabel", level.gamePanal).AddComponent<UILabel>();
		counter.bulletLabel = Make("BulletLabel", level.gamePanal).AddComponent<UILabel>();
		level.pausePanal = Buttons<GamePlayOnClick>(Panel("pausePanal"), "btn_resume", "btn_replay", "btn_menu");
		level.completPanal = Buttons<GamePlayOnClick>(Panel("completPanal"), "btn_next");
		// faildPanal has no buttons.
		level.faildPanal = Panel("faildPanal");
		level.gunView = Make("gunView");
		Make("FreeCamera").AddComponent<FreeCamera>();
	}
}
