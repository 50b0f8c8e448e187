// The example's two scenes, as Unity's scene files would hold them: the objects that the scripts find by
// name, with the components and inspector values they need. Texts, sounds, clips, materials and
// textures are plain placeholders with set lengths; there is no art.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Engine.Load finds a builder by its name in a dictionary, so Load("MenuScene") throws unless
	/// this has run first.
	/// </summary>
	public static void Register()
	{
		Engine.Scene("MenuScene", MenuScene);
		Engine.Scene("1Room", Room);
	}

	static void MenuScene()
	{
		Make("Menu", 0, 0, 0).AddComponent<MenuScript>();
		GameObject background = Shown(Make("MenuBackground", 0, 0, 0));
		// Shown gives the background a Renderer before MaterialChange is added, so the script's
		// object already has a renderer when it first runs.
		background.AddComponent<MaterialChange>().textures = new[] { new Texture("Frame0"), new Texture("Frame1"), new Texture("Frame2") };
	}

	static void Room()
	{
		// The player is found by its name, Player: Program's turn command looks it up that way.
		GameObject player = Make("Player", 0, 1, 0);
		player.tag = "Player";
		player.AddComponent<CharacterController>().size = new Vector3(0.6f, 2, 0.6f);

		// Make places the camera in the player's local space, so it sits at world y 1.6 and moves
		// with the player.
		GameObject camera = Make("Main Camera", 0, 0.6f, 0, player);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<MouseLook>();
		// AddClip keeps the first clip as the default, so a bare Play() on the camera's Animation
		// plays Intro.
		Clips(camera, ("Intro", 8.5f), ("WakeUp", 2), ("DownCover", 0.5f));
		IntroText titles = camera.AddComponent<IntroText>();
		titles.SeldarenText = "Title 1";
		titles.CalritoText = "Title 2";
		titles.MyText = "Title 3";
		// Each eyelid has its own Animation holding only EyelidsOpen, which is as long as Intro
		// (8.5 s).
		foreach (string eyelid in new[] { "Resnitsa1", "Resnitsa2" })
		{
			GameObject lid = Make(eyelid, 0, 0, 0.1f, camera);
			Clips(lid, ("EyelidsOpen", 8.5f));
			lid.AddComponent<Resnitsa>();
		}

		GameObject hands = Make("Hands", 0, -0.2f, 0.3f, camera);
		// HandsGun is added first, so it is the default clip; HandsGunReload lasts 1.5 s, the same
		// as the Reload sound given to fireAttack below.
		Clips(hands, ("HandsGun", 0.5f), ("HandsStand", 0.5f), ("HandsGunCover", 0.5f), ("HandsGunShot", 0.2f), ("HandsGunReload", 1.5f));
		hands.AddComponent<HandsIntro>();
		Shown(Make("HandsLeft", -0.2f, 0, 0, hands));
		Shown(Make("HandsRight001", 0.2f, 0, 0, hands));
		// Shown adds the Renderer that is then switched off, so the gun parts exist in the scene
		// but start hidden.
		foreach (string part in new[] { "Stvol", "Magaz", "Rukoyati", "triagsGun", "triagsGun001" })
			Shown(Make(part, 0, 0.1f, 0.2f, hands)).renderer.enabled = false;
		// The muzzle object carries the AudioSource and fireAttack, and it is also fireAttack's
		// spawnBullet.
		GameObject spawn = Make("SpawnBullet", 0, 0.1f, 0.3f, hands);
		spawn.AddComponent<AudioSource>();
		fireAttack gun = spawn.AddComponent<fireAttack>();
		gun.spawnBullet = spawn.transform;
		gun.audioReload = new AudioClip("Reload", 1.5f);
		// Bullet, Flash and BulletMark are prefabs: Find does not see them and their scripts do
		// not run, so they only serve as templates.
		gun.Bullet = Engine.Prefab("Bullet");
		gun.Bullet.AddComponent<AudioSource>();
		Box(gun.Bullet, 0.1f, 0.1f, 0.1f, false);
		BulletOfPlayer bullet = gun.Bullet.AddComponent<BulletOfPlayer>();
		bullet.speed = 10;
		bullet.destroyTime = 2;
		bullet.audioShot = new AudioClip("Shot", 0.3f);
		gun.flash = Engine.Prefab("Flash");
		gun.flash.AddComponent<DestroyFlash>();
		// Only the decal prefab gets a Renderer; Bullet and Flash have none.
		gun.BulletMarkDecal = Shown(Engine.Prefab("BulletMark"));

		// The on-screen buttons, at their pixel (from the bottom left) half a unit in front of the camera.
		Button(camera, "UpArrow", 200, 300);
		Button(camera, "DownArrow", 200, 100);
		Button(camera, "LeftArrow", 100, 200);
		Button(camera, "RightArrow", 300, 200);
		Button(camera, "UpArrowRotate", 1700, 500);
		Button(camera, "DownArrowRotate", 1700, 300);
		Button(camera, "LeftArrowRotate", 1600, 400);
		Button(camera, "RightArrowRotate", 1800, 400);
		Button(camera, "FireButton", 1750, 150);
		Button(camera, "CoverButton", 1550, 150);

		// Each Sound call adds an AudioSource with a clip named after its object, lasting the
		// given number of seconds.
		Intro intro = player.AddComponent<Intro>();
		intro.target = camera;
		intro.Atmot1 = Sound(Make("Atmot1", 0, 2, 0), 60);
		intro.Atmot2 = Sound(Make("Atmot2", 0, 2, 0), 60);
		intro.Dialog12 = Sound(Make("Dialog12", 0, 1.6f, 1), 3);
		intro.Dialog122 = Sound(Make("Dialog122", 1, 1.6f, 0), 3);
		intro.YesAnswer = Sound(Make("YesAnswer", 0, 1.6f, 0), 1);
		intro.IsAnswered1 = Sound(Make("IsAnswered1", 0, 1.6f, 1), 2);
		intro.IsAnswered2 = Sound(Make("IsAnswered2", 1, 1.6f, 0), 2);
		player.AddComponent<InventoryMenu>();
		player.AddComponent<PauseMenu>();
		// The player has its own MouseLook besides the camera's, and Program's turn command checks
		// the player's one.
		player.AddComponent<MouseLook>();
		player.AddComponent<FPSInputController>();
		InterfaceGUI controls = player.AddComponent<InterfaceGUI>();
		// These are inspector values, as a scene file would set them; a bool left unset is false.
		controls.Enable = true;
		controls.PC = true;
		controls.FireButtonText1 = new Texture("FireButton1");
		controls.FireButtonText2 = new Texture("FireButton2");
		controls.CoverButtonText1 = new Texture("CoverButton1");
		controls.CoverButtonText2 = new Texture("CoverButton2");
		CameraRotate rotate = player.AddComponent<CameraRotate>();
		rotate.CharacterRotate = true;
		rotate.al = true;

		// The two characters stand at (0, 1, 1) and (1, 1, 0), under Dialog12 / IsAnswered1 and
		// Dialog122 / IsAnswered2, which are at y 1.6.
		Character("DynamicFirst", 0, 1);
		Character("DynamicSecond", 1, 0);

		GameObject door = Sound(Make("Door", -3.5f, 1, 0), 1);
		Clips(door, ("DoorOpen", 1));
		// DoorOpen sits on the trigger box, not on the door, and reaches the door only through
		// target.
		DoorOpen doorTrigger = Box(Make("DoorOpenTrig", -3, 1, 0), 1, 2, 3, true).AddComponent<DoorOpen>();
		doorTrigger.target = door;
		doorTrigger.lightchose = Shown(Make("DoorLight", -3.5f, 2.2f, 0.8f));
		WelcomeDoorOpen sign = Shown(Make("WelcomeDoorOpen", -3.5f, 2.5f, 0)).AddComponent<WelcomeDoorOpen>();
		sign.material1 = new[] { new Material("SignClosed") };
		sign.material2 = new[] { new Material("SignOpen") };

		GameObject zone = Sound(Box(Make("SoundZone", -5.5f, 1, 0), 1, 2, 3, true), 2);
		// The zone is its own target, so that target carries the 2-second AudioSource that Sound
		// added.
		zone.AddComponent<PlaySoundNear>().target = zone;

		GunTestScene1 room = Box(Make("GunRoomTrig", -7, 1, 0), 0.6f, 2, 3, true).AddComponent<GunTestScene1>();
		room.DynamicRoom21 = Sound(Make("DynamicRoom21", -8, 2, 1), 3);
		room.DynamicRoom22 = Sound(Make("DynamicRoom22", -8, 2, -1), 3);
		room.DynamicRoom23 = Sound(Make("DynamicRoom23", -11, 2, 0), 3);
		// Each object gets a material named after itself from Shown, plus Off and On materials;
		// for GunTumble these are GunTumbleOff and GunTumbleOn.
		foreach (string lit in new[] { "GunTumble", "TvEcran1", "TvEcran2", "WallRoom2Back" })
		{
			ChangeMaterial change = Shown(Make(lit, -12, 2, 0)).AddComponent<ChangeMaterial>();
			change.material1 = new[] { new Material(lit + "Off") };
			change.material2 = new[] { new Material(lit + "On") };
		}

		// The gun-test stand at x = -9, where GunTestActivate snaps the player, with the pickup gun in front.
		Box(Make("GunTestActivate", -9, 1, 0), 2, 2, 3, true).AddComponent<GunTestActivate>();
		// The pickup is a solid box, not a trigger, and it is the only item with GunTakePart set.
		GameObject pickup = Shown(Box(Make("Stvol2", -10.2f, 1.5f, 0), 0.3f, 0.3f, 0.3f, false));
		ItemScript pickupItem = Texts(pickup);
		pickupItem.GunTakePart = true;
		foreach (string part in new[] { "Magaz2", "Rukoyati2", "triagsGun2", "triagsGun0012" })
			Shown(Make(part, -10.2f, 1.4f, 0));
		// (i - 2) * 1.5 puts the three targets at z -1.5, 0 and 1.5; each pairs an animated base
		// with a trigger body 0.6 above it that is tagged Enemy and holds HealthEnemy.
		for (int i = 1; i <= 3; i++)
		{
			GameObject target = Make("Misheni" + i, -14, 1, (i - 2) * 1.5f);
			Clips(target, ("MisheniOn", 0.5f));
			GameObject body = Box(Make("MisheniBody" + i, -14, 1.6f, (i - 2) * 1.5f), 0.5f, 1.2f, 0.8f, true);
			body.tag = "Enemy";
			HealthEnemy health = body.AddComponent<HealthEnemy>();
			health.TargetAnimation = target;
			health.SameTarget = body;
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y, z are relative to the parent; with no
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	static GameObject Shown(GameObject o)
	{
		// Replaces the renderer's Default-Material with one named after the object, so printed
		// materials show their owner.
		o.AddComponent<Renderer>().material = new Material(o.name);
		return o;
	}

	static GameObject Sound(GameObject o, float length)
	{
		o.AddComponent<AudioSource>().clip = new AudioClip(o.name, length);
		return o;
	}

	/// <summary>
	/// Returns its argument, like Shown and Sound, so the helpers nest, as in
	/// Sound(Box(Make(...))).
	/// </summary>
	static GameObject Box(GameObject o, float x, float y, float z, bool trigger)
	{
		Collider box = o.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return o;
	}

	static void Clips(GameObject o, params (string name, float length)[] clips)
	{
		Animation animation = o.AddComponent<Animation>();
		foreach (var clip in clips) animation.AddClip(new AnimationClip(clip.name, clip.length));
	}

	/// <summary>
	/// The text names both the field and the object, e.g. "Eye text of Stvol2".
	/// </summary>
	static ItemScript Texts(GameObject o)
	{
		ItemScript item = o.AddComponent<ItemScript>();
		item.HandString = "Hand text of " + o.name;
		item.EyeString = "Eye text of " + o.name;
		item.MouthString = "Mouth text of " + o.name;
		item.FootString = "Foot text of " + o.name;
		item.MapString = "Map text of " + o.name;
		item.GunString = "Gun text of " + o.name;
		return item;
	}

	static void Character(string name, float x, float z)
	{
		GameObject character = Sound(Box(Make(name, x, 1, z), 0.4f, 2, 0.4f, false), 4);
		character.tag = "Items";
		character.layer = 10;
		Texts(character);
	}

	static void Button(GameObject camera, string name, float x, float y)
	{
		const float depth = 0.5f;
		// high is half the visible height at depth 0.5 for a 60° vertical view (tan 30° × 0.5 ≈
		// 0.289), and wide ≈ 0.513 after scaling by 1920/1080; UpArrow at pixel (200, 300) maps to
		// about (-0.41, -0.13, 0.5).
		float high = MathF.Tan(MathF.PI / 6) * depth, wide = high * Screen.width / Screen.height;
		GameObject button = Shown(Box(Make(name, (x / Screen.width * 2 - 1) * wide, (y / Screen.height * 2 - 1) * high, depth, camera), 0.04f, 0.04f, 0.04f, false));
		button.tag = name;
		// Layer 9 is used only by these buttons; the characters use layer 10.
		button.layer = 9;
	}
}
