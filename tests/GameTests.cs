/*
 * Each fact plays the game as a player would and asserts on what follows. It begins with
 * Play.Load, or with a Play sequence built on it such as WakeUp, ToStand or TakeGunAndAim, so
 * scene and input start fresh. Input goes in through Input.held, Input.axes, Input.touches,
 * Input.mousePosition and GUI.click, and Engine.Frame or Play.Wait run the frames. Results are
 * read from components that Play.Get finds by object name, from text in GUI.drawn, and from the
 * sound log in Play.heard. Engine, input and GUI are static and shared by all tests, so the
 * assembly runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void NewShowsTheLoadingScreenAndLoadsTheRoom()
	{
		Play.Load("MenuScene");
		// Click sets GUI.click and runs a single frame, so the loading text and the Player object
		// must both appear within that one frame.
		Play.Click(600, 570);
		Assert.True(Play.Shows("Loading..."));
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Play.Load("MenuScene");
		// Engine.quit is static and outlives a test, so it is cleared first; otherwise an earlier
		// quit would pass this check without the click.
		Engine.quit = false;
		Play.Click(500, 690);
		Assert.True(Engine.quit);
	}
}

public class PauseTests
{
	[Fact]
	public void EscapePausesClosesTheMenuAndResumes()
	{
		Play.WakeUp();
		Play.OpenMenu();
		// Press holds the key for one frame and releases it on the next, so these checks see the
		// state after a full press.
		Play.Press("escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Screen.showCursor);
		// Pausing is expected to close the interaction menu that OpenMenu opened.
		Assert.False(Play.Get<InventoryMenu>("Player").InventoryOpen);
		Play.Press("escape");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void QuitLoadsTheMenu()
	{
		Play.Load("1Room");
		Play.Press("escape");
		Play.Click(960, 540);
		Assert.NotNull(GameObject.Find("Menu"));
	}

	[Fact]
	public void PauseStallsWaitsSoTheFlashOutlivesAPausedSecond()
	{
		Play.TakeGunAndAim();
		Play.Press("Fire1");
		Play.Press("escape");
		// Wait(1.5f) runs round(1.5 / 0.02) = 75 frames, yet the flash from the shot is expected
		// to survive them while the game is paused.
		Play.Wait(1.5f);
		Assert.NotNull(GameObject.Find("Flash(Clone)"));
	}
}

public class OpeningTests
{
	[Fact]
	public void TitlesShowInTurnThenTheOverlayGoes()
	{
		Play.Load("1Room");
		// 30 frames in, the first title shows. Each later check comes 125 frames on: 0.6 + 2.5 +
		// 2.5 + 2.5 = 8.1 seconds in all.
		Play.Wait(0.6f);
		Assert.True(Play.Shows("Title 1"));
		Play.Wait(2.5f);
		Assert.True(Play.Shows("Title 2"));
		Play.Wait(2.5f);
		Assert.True(Play.Shows("Title 3"));
		Play.Wait(2.5f);
		Assert.False(Play.Get<IntroText>("Main Camera").Enable);
		// No entry ending in "[BG]" means the background overlay is no longer drawn.
		Assert.DoesNotContain(GUI.drawn, d => d.EndsWith("[BG]"));
	}

	[Fact]
	public void EyelidsPlayOnlyWithTheIntro()
	{
		Play.Load("1Room");
		Assert.True(Play.Get<Animation>("Resnitsa1")["EyelidsOpen"].enabled);
		Assert.True(Play.Get<Animation>("Resnitsa2")["EyelidsOpen"].enabled);

		// The second half loads by hand because Play.Load runs a frame at once. Here IntroEnable
		// is switched off before the first frame, and input and the sound log stay as the first
		// half left them.
		Scenes.Register();
		Engine.Load("1Room");
		Play.Get<Intro>("Player").IntroEnable = false;
		Engine.Frame();
		Assert.False(Play.Get<Animation>("Resnitsa1")["EyelidsOpen"].enabled);
		Assert.False(Play.Get<Animation>("Resnitsa2")["EyelidsOpen"].enabled);
	}

	[Fact]
	public void WakingAnsweringYesAndTheReplyEnableTheDoor()
	{
		Play.Load("1Room");
		// Pressing e during the titles must not start the WakeUp animation.
		Play.Press("e");
		Assert.False(Play.Get<Animation>("Main Camera")["WakeUp"].enabled);
		Play.Wait(8.5f);
		Assert.True(Play.Shows("PRESS E"));
		Play.Press("e");
		Assert.True(Play.Get<Animation>("Main Camera")["WakeUp"].enabled);
		Play.Wait(5.1f);
		Assert.Contains("sound Dialog12 starts", Play.heard.ToString());
		// Turning the Player 180 degrees points the centre ray away from anything, so the plain
		// crosshair style is drawn. Turning back restores the view for the menu.
		GameObject.Find("Player").transform.localEulerAngles = new Vector3(0, 180, 0);
		Play.Wait(0.1f);
		Assert.True(Play.Shows("[CrosshairStyle]"));
		GameObject.Find("Player").transform.localEulerAngles = Vector3.zero;
		Play.Wait(0.1f);
		Play.OpenMenu();
		// A click at (1593, 590) picks the answer in the open menu, whose label "Yes" must then be
		// drawn.
		Play.Click(1593, 590);
		Assert.True(Play.Shows("Yes"));
		Play.Wait(0.1f);
		Assert.True(Play.Get<AudioSource>("YesAnswer").isPlaying);
		Assert.False(Play.Get<DoorOpen>("DoorOpenTrig").Enable);
		Play.Wait(3);
		Assert.True(Play.Get<DoorOpen>("DoorOpenTrig").Enable);
	}
}

public class InteractionMenuTests
{
	[Fact]
	public void AnActionShowsTheItemsTextAndFire1ClosesIt()
	{
		Play.WakeUp();
		Assert.True(Play.Shows("[CrosshairRedStyle]"));
		Play.OpenMenu();
		// Hovering over an action for one frame shows its name before it is clicked 100 pixels
		// lower.
		Input.mousePosition = new Vector3(1685, 490, 0);
		Engine.Frame();
		Assert.True(Play.Shows("Foot"));
		Play.Click(1685, 590);
		Assert.True(Play.Shows("Foot text of DynamicFirst"));
		Play.Press("Fire1");
		Assert.False(Play.Shows("Foot text of DynamicFirst"));
	}

	[Fact]
	public void ReachIs1Point2OnLayer10Only()
	{
		Play.WakeUp();
		GameObject first = GameObject.Find("DynamicFirst");
		// DynamicFirst goes 1.5 units out and then 1 unit out, around the reach in the test's
		// name. Physics.Raycast only tests layers whose bit is set in its mask, so layer 0 and
		// layer 10 (bit 1 << 10 = 1024) are tried in turn.
		first.transform.position = new Vector3(0, 1, 1.5f);
		Play.Wait(0.1f);
		Assert.False(Play.Get<InventoryMenu>("Player").HandCrosshair);
		first.transform.position = new Vector3(0, 1, 1);
		first.layer = 0;
		Play.Wait(0.1f);
		Assert.False(Play.Get<InventoryMenu>("Player").HandCrosshair);
		first.layer = 10;
		Play.Wait(0.1f);
		Assert.True(Play.Get<InventoryMenu>("Player").HandCrosshair);
	}
}

public class PlaceTests
{
	[Fact]
	public void TheDoorOpensOnlyOnceEnabledAndClosesASecondAfterLeaving()
	{
		Play.Load("1Room");
		GameObject player = GameObject.Find("Player");
		// Standing in the trigger before DoorOpen is enabled must leave the light red and the door
		// shut.
		player.transform.position = new Vector3(-3, 1, 0);
		Play.Wait(0.1f);
		Assert.Equal(Color.red, Play.Get<Renderer>("DoorLight").material.GetColor("_TintColor"));
		Assert.False(Play.Get<Animation>("Door")["DoorOpen"].enabled);
		// Physics.Step sends trigger messages only when a pair's overlap changes. The Player
		// therefore steps out before going back in, so the second entry counts as new.
		player.transform.position = Vector3.zero;
		Play.Get<DoorOpen>("DoorOpenTrig").Enable = true;
		Play.Wait(0.1f);
		Assert.Equal(Color.green, Play.Get<Renderer>("DoorLight").material.GetColor("_TintColor"));
		Assert.Equal("SignOpen", Play.Get<Renderer>("WelcomeDoorOpen").material.name);
		player.transform.position = new Vector3(-3, 1, 0);
		Engine.Frame();
		Assert.True(Play.Get<Animation>("Door")["DoorOpen"].enabled);
		Assert.True(Play.Get<AudioSource>("Door").isPlaying);
		player.transform.position = Vector3.zero;
		// Wait(1.1f) is 55 frames, just past the one second. A speed of -1 plays DoorOpen
		// backwards, closing the door.
		Play.Wait(1.1f);
		Assert.Equal(-1, Play.Get<Animation>("Door")["DoorOpen"].speed);
	}

	[Fact]
	public void TheSoundZonePlaysOnEnteringAndOnLeaving()
	{
		Play.Load("1Room");
		GameObject.Find("Player").transform.position = new Vector3(-5.5f, 1, 0);
		Engine.Frame();
		Assert.True(Play.Get<AudioSource>("SoundZone").isPlaying);
		Play.Wait(2.1f);
		// Leaving the zone is a change of overlap too, so one frame suffices for the sound to
		// start again.
		GameObject.Find("Player").transform.position = Vector3.zero;
		Engine.Frame();
		Assert.True(Play.Get<AudioSource>("SoundZone").isPlaying);
	}

	[Fact]
	public void TheGunRoomPlaysItsSoundsThenEnablesTheTestAndLightsTheScreens()
	{
		Play.Load("1Room");
		// The gun room is expected to play only after the opening, so 430 frames pass before the
		// Player moves into it at x -7.
		Play.Wait(8.6f);
		GameObject.Find("Player").transform.position = new Vector3(-7, 1, 0);
		Play.Wait(0.1f);
		Assert.True(Play.Get<AudioSource>("DynamicRoom21").isPlaying);
		Assert.False(Play.Get<AudioSource>("Atmot1").isPlaying);
		Assert.False(Play.Get<GunTestActivate>("GunTestActivate").Enable2);
		Play.Wait(3);
		Assert.True(Play.Get<GunTestActivate>("GunTestActivate").Enable2);
		Assert.Equal("TvEcran1On", Play.Get<Renderer>("TvEcran1").material.name);
		Assert.True(Play.Get<AudioSource>("Atmot1").isPlaying);
	}
}

public class GunTestTests
{
	[Fact]
	public void TakingTheGunRaisesTheTargetsAndEscapeGivesControlBack()
	{
		Play.TakeGunAndAim();
		GameObject player = GameObject.Find("Player");
		// Taking the gun is expected to place the Player on the stand at x -9, with the targets'
		// animation running at speed -1.
		Assert.Equal(-9, player.transform.position.x);
		Assert.Equal(-1, Play.Get<Animation>("Misheni1")["MisheniOn"].speed);
		Assert.False(Play.Get<FPSInputController>("Player").enabled);
		Assert.True(Play.Get<fireAttack>("SpawnBullet").ScriptEnabled);
		Play.Press("escape");
		Assert.Equal(1, Play.Get<Animation>("Misheni1")["MisheniOn"].speed);
		Assert.True(Play.Get<FPSInputController>("Player").enabled);
		Assert.False(Play.Get<fireAttack>("SpawnBullet").ScriptEnabled);
	}

	[Fact]
	public void LeavingTheStandLowersTheTargets()
	{
		Play.ToStand();
		GameObject player = GameObject.Find("Player");
		// Going from x -6 to x -9 makes a fresh entry into the stand's trigger. Going back to -6
		// then makes the exit that lowers the targets.
		player.transform.position = new Vector3(-6, 1, 0);
		Engine.Frame();
		player.transform.position = new Vector3(-9, 1, 0);
		Engine.Frame();
		Assert.True(Play.Get<GunTestActivate>("GunTestActivate").MisheniIsUp);
		player.transform.position = new Vector3(-6, 1, 0);
		Engine.Frame();
		Assert.False(Play.Get<GunTestActivate>("GunTestActivate").MisheniIsUp);
	}

	[Fact]
	public void AllThreeTargetsDownEndsTheTest()
	{
		Play.TakeGunAndAim();
		// Each of the three targets takes 100 damage directly, with no shots fired.
		for (int i = 1; i <= 3; i++) Play.Get<HealthEnemy>("MisheniBody" + i).ApplyDamage(100);
		Play.Wait(0.1f);
		Assert.True(Play.Get<GunTestActivate>("GunTestActivate").GunTestFinished);
		Assert.False(Play.Get<Renderer>("HandsLeft").enabled);
		Assert.True(Play.Get<FPSInputController>("Player").enabled);
	}
}

public class ShootingTests
{
	static void Shoot(float seconds) { Play.Hold("Fire1", seconds); }

	[Fact]
	public void AShotHitsTheTargetLeavesAMarkAndTheBulletDamagesIt()
	{
		Play.TakeGunAndAim();
		// One held frame fires a single shot. The counter must read 14 of the 15 rounds that the
		// reload test below refills to.
		Shoot(0.02f);
		HealthEnemy target = Play.Get<HealthEnemy>("MisheniBody2");
		Assert.Equal(50, target.hitPoints);
		Assert.True(Play.Shows("14/∞"));
		Assert.Equal("MisheniBody2", GameObject.Find("BulletMark(Clone)").transform.parent.gameObject.name);
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		// 30 frames later the bullet is expected to have reached the target, killed it and been
		// removed.
		Play.Wait(0.6f);
		Assert.True(target.Dead);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Play.Wait(0.5f);
		Assert.Null(GameObject.Find("Flash(Clone)"));
	}

	[Fact]
	public void HoldingFire1ShootsAtTheFireRate()
	{
		Play.TakeGunAndAim();
		// 55 held frames bring the clip from 15 to 12, which is three shots.
		Shoot(1.1f);
		Assert.Equal(12, Play.Get<fireAttack>("SpawnBullet").FullAmmo);
	}

	[Fact]
	public void ReloadIsRefusedOutOfCoverAndRefillsInCover()
	{
		Play.TakeGunAndAim();
		fireAttack gun = Play.Get<fireAttack>("SpawnBullet");
		Shoot(0.02f);
		// Fire2, added by TakeGunAndAim, is still held here, and this reload is expected to change
		// nothing. Once Fire2 is released, 80 frames of reloading refill the clip to 15.
		Play.Press("ReloadButton");
		Play.Wait(1.6f);
		Assert.Equal(14, gun.FullAmmo);
		Input.held.Remove("Fire2");
		Play.Wait(0.1f);
		Play.Press("ReloadButton");
		Play.Wait(1.6f);
		Assert.Equal(15, gun.FullAmmo);
	}

	[Fact]
	public void AnEmptyClipStopsFire()
	{
		Play.TakeGunAndAim();
		fireAttack gun = Play.Get<fireAttack>("SpawnBullet");
		// With the clip set to 0, five held frames must neither set FireOn nor spawn a bullet.
		gun.FullAmmo = 0;
		Shoot(0.1f);
		Assert.False(gun.FireOn);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}
}

public class TargetTests
{
	[Fact]
	public void ATargetGoesDownAtZeroAndDeathSpreadsToSameTarget()
	{
		Play.Load("1Room");
		HealthEnemy first = Play.Get<HealthEnemy>("MisheniBody1");
		first.SameTarget = GameObject.Find("MisheniBody2");
		// 50 damage leaves the target up and another 50 brings it down. Its death must then reach
		// the object set as SameTarget.
		first.ApplyDamage(50);
		Play.Wait(0.1f);
		Assert.False(first.Dead);
		first.ApplyDamage(50);
		Play.Wait(0.1f);
		Assert.True(first.Dead);
		Assert.True(Play.Get<Animation>("Misheni1")["MisheniOn"].enabled);
		Assert.True(Play.Get<HealthEnemy>("MisheniBody2").Dead);
	}
}

public class MaterialChangeTests
{
	[Fact]
	public void TexturesChangeEachIntervalAndWrap()
	{
		Play.Load("MenuScene");
		Material material = Play.Get<Renderer>("MenuBackground").material;
		var seen = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 100; i++)
		{
			Engine.Frame();
			// Each texture name is recorded once, when it first differs from the last one
			// recorded.
			if (seen.Count == 0 || seen[^1] != material.mainTexture.name) seen.Add(material.mainTexture.name);
		}
		// The sequence is read from the first Frame0, so the texture shown at load does not
		// matter. Take(4) holds only if the list wrapped back to Frame0 within the 100 frames.
		int start = seen.IndexOf("Frame0") >= 0 ? seen.IndexOf("Frame0") : 0;
		Assert.Equal(new[] { "Frame0", "Frame1", "Frame2", "Frame0" }, seen.Skip(start).Take(4));
	}

	[Fact]
	public void AnEmptyListLeavesTheMaterial()
	{
		Play.Load("MenuScene");
		// With an empty texture list, the component must leave a null mainTexture as it is rather
		// than pick from the list.
		Play.Get<MaterialChange>("MenuBackground").textures = new Texture[0];
		Play.Get<Renderer>("MenuBackground").material.mainTexture = null;
		Engine.Frame();
		Assert.Null(Play.Get<Renderer>("MenuBackground").material.mainTexture);
	}
}

public class OnScreenControlTests
{
	static void HoldMouse(float x, float y, float seconds)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Play.Hold("Fire1", seconds);
	}

	[Fact]
	public void RotateArrowsTurnThePlayerAndTiltTheCameraWithin60()
	{
		Play.Load("1Room");
		HoldMouse(1800, 400, 0.04f);
		// Two held frames at (1800, 400) turn the Player 30 degrees. The check is to 3 decimal
		// places.
		Assert.Equal(30, GameObject.Find("Player").transform.localEulerAngles.y, 3);
		HoldMouse(1700, 500, 0.2f);
		Assert.Equal(-60, Play.Get<CameraRotate>("Player").rotationY);
		// Ten held frames stop rotationY at -60. eulerAngles reads that back as 360 − 60 = 300.
		Assert.Equal(300, GameObject.Find("Main Camera").transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void TheCoverButtonSwapsTexturesAndShowsTheHands()
	{
		Play.Load("1Room");
		HoldMouse(1550, 150, 0.02f);
		// An extra frame after the release lets the button swap its texture and show the hands.
		Engine.Frame();
		Assert.False(Play.Get<InterfaceGUI>("Player").CoverButton);
		Assert.True(Play.Get<Renderer>("HandsLeft").enabled);
		Assert.Equal("CoverButton2", Play.Get<Renderer>("CoverButton").material.mainTexture.name);
	}

	[Fact]
	public void TouchesSetFlagsWithMobileAndAnEndingTouchClearsTheMoveArrows()
	{
		Play.Load("1Room");
		InterfaceGUI controls = Play.Get<InterfaceGUI>("Player");
		// Mobile on and PC off make the controls read touches. The touch is then changed in place
		// at index 0 to step through its phases.
		controls.Mobile = true;
		controls.PC = false;
		Input.touches.Add(new Touch { position = new Vector2(200, 300), phase = TouchPhase.Began });
		Engine.Frame();
		// A touch in its Began frame must not yet set UpArrow; a Stationary touch on the next
		// frames does.
		Assert.False(controls.UpArrow);
		Input.touches[0] = new Touch { position = new Vector2(200, 300), phase = TouchPhase.Stationary };
		Play.Wait(0.1f);
		Assert.True(controls.UpArrow);
		// An Ended touch far from the arrow still clears UpArrow.
		Input.touches[0] = new Touch { position = new Vector2(900, 900), phase = TouchPhase.Ended };
		Engine.Frame();
		Assert.False(controls.UpArrow);
	}

	[Fact]
	public void HiddenButtonsCannotBePressedUntilShownAgain()
	{
		Play.Load("1Room");
		GameObject.Find("Player").SendMessage("DisableGUI");
		Assert.False(Play.Get<Renderer>("FireButton").enabled);
		// While the buttons are hidden, holding the rotate arrow must leave rotationY at 0.
		HoldMouse(1700, 500, 0.1f);
		Assert.Equal(0, Play.Get<CameraRotate>("Player").rotationY);
		GameObject.Find("Player").SendMessage("EnableGUI");
		// EnableGUI brings back the arrows but leaves the fire button hidden. Only FireGUIEnable
		// turns its collider on.
		Assert.False(Play.Get<Renderer>("FireButton").enabled);
		HoldMouse(1700, 500, 0.1f);
		Assert.Equal(-60, Play.Get<CameraRotate>("Player").rotationY);
		GameObject.Find("Player").SendMessage("FireGUIEnable");
		Assert.True(Play.Get<Collider>("FireButton").enabled);
	}
}

public class WalkingTests
{
	[Fact]
	public void TheAxesMoveThePlayerAndJumpIsHeld()
	{
		Play.WakeUp();
		// Walk holds Vertical at 1 for 50 frames. At CharacterMotor's 2 units a second that is 50
		// × 0.02 × 2 = 2 units, and the range allows for rounding.
		Play.Walk(1);
		Assert.InRange(GameObject.Find("Player").transform.position.z, 1.9f, 2.1f);
		Input.held.Add("Jump");
		Play.Wait(0.1f);
		Assert.True(Play.Get<CharacterMotor>("Player").inputJump);
	}

	[Fact]
	public void InputLengthIsSquaredAndCappedAt1()
	{
		Play.WakeUp();
		CharacterMotor motor = Play.Get<CharacterMotor>("Player");
		Input.axes["Horizontal"] = 0.5f;
		Engine.Frame();
		// An axis of 0.5 gives a length of 0.5² = 0.25.
		Assert.Equal(new Vector3(0.25f, 0, 0), motor.inputMoveDirection);
		Input.axes["Vertical"] = 1;
		Input.axes["Horizontal"] = 1;
		Engine.Frame();
		// With both axes at 1 the length would be √2, and it is capped to 1.
		Assert.Equal(1, motor.inputMoveDirection.magnitude, 3);
	}
}
