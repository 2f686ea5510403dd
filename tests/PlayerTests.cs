/*
 * Drives a freshly built level frame by frame to check the player's weapons, reloads, weapon
 * swaps, recoil shake, hit flash and mouse controls. The constructor resets the shared engine
 * state and builds the level before each test, so every test starts from the same saved level and
 * shake amounts. PlayerLoop.Frame runs a first update so components start, and Host.Frames then
 * advances time by the given seconds. The Weapon helper reads the two weapons back from the
 * player's transform children.
 */
using UnityEngine;
using Xunit;

public class PlayerTests {
	LevelScene l;

	/// <summary>
	/// Scene.Reset must run first because it clears the frame loop and all saved preferences. The
	/// level setting saved next and the level built after it then see only this test's state.
	/// </summary>
	public PlayerTests() {
		Scene.Reset();
		PlayerPrefs.SetInt("ACT_LEVEL", 1);
		l = new LevelScene();
		// Pins both shaking amounts to 0.1, so the recoil test can expect exact offsets of 0.2 on
		// y and z.
		l.shake.yShaking = 0.1f;
		l.shake.zShaking = 0.1f;
	}

	/// <summary>
	/// Child 0 carries the primary weapon and child 1 the secondary, as the prefab names and the
	/// swap test show.
	/// </summary>
	WeaponsInfo Weapon(int child) {
		return l.player.transform.GetChild(child).GetComponent<WeaponsInfo>();
	}

	[Fact]
	public void StartBuildsTheSavedWeaponsAndAShotSpendsABulletUntilTheNextIsReady() {
		// The primary is saved before the first frame because the weapons are built from the saved
		// choice on start.
		db.SetPrimaryW("pistol");
		PlayerLoop.Frame(0.125f);
		Assert.Equal("pistol", Weapon(0).prefabName);
		Assert.Equal("m4", Weapon(1).prefabName);
		Assert.Equal("12", l.player.bulletLabel.text);

		// One shot lowers the label from 12 to 11 and starts the weapon sound, the shoot animation
		// and the shake tween.
		l.player.Shoot();
		Assert.Equal("11", l.player.bulletLabel.text);
		Assert.True(Weapon(0).sound.isPlaying);
		Assert.True(Weapon(0).GetComponent<Animation>().IsPlaying("shoot"));
		Assert.True(l.shake.tPos.enabled);
		Assert.False(l.player.isShootWait());
		// The wait flag is still false 0.375 s after the shot and turns true 0.125 s later, so the
		// pistol is ready again somewhere between 0.375 and 0.5 s.
		Host.Frames(0.375f);
		Assert.False(l.player.isShootWait());
		Host.Frames(0.125f);
		Assert.True(l.player.isShootWait());
		Assert.Equal(20, l.player.getActiveHealtImpact());
	}

	[Fact]
	public void AnEmptyMagazineReloadsInsteadOfFiringAndRefillsAfterTheDelayInSeconds() {
		PlayerLoop.Frame(0.125f);
		// An empty magazine sends Shoot down the reload path. No bullet is spent and both flags
		// read false while the reload animation plays.
		Weapon(0).bullet = 0;
		l.player.Shoot();
		Assert.Equal(0, Weapon(0).bullet);
		Assert.False(l.player.isShoot());
		Assert.False(l.player.isReload());
		Assert.True(Weapon(0).GetComponent<Animation>().IsPlaying("reload"));
		// The refill lands between 1.875 and 2 s, giving 30 bullets, label 30 and 4 clips.
		Host.Frames(1.875f);
		Assert.Equal(0, Weapon(0).bullet);
		Assert.False(l.player.isShootWait());
		Host.Frames(0.125f);
		Assert.True(l.player.isShootWait());
		Assert.Equal(30, Weapon(0).bullet);
		Assert.Equal("30", l.player.bulletLabel.text);
		Assert.Equal(4, Weapon(0).clipGun);
		Assert.True(l.player.isReload());
	}

	[Fact]
	public void ChangeWeaponsSwapsTheActiveWeaponWithTweens() {
		// With the pistol saved as secondary, the first changeWeapons returns -1. It shows the
		// pistol's 12 bullets and impact 20 at once, while the positions settle only after 1 s of
		// tweens.
		db.SetSecondaryW("pistol");
		PlayerLoop.Frame(0.125f);
		Assert.Equal(-1, l.player.changeWeapons());
		Assert.Equal("12", l.player.bulletLabel.text);
		Assert.Equal(20, l.player.getActiveHealtImpact());
		Host.Frames(1f);
		// The inactive weapon rests at (0, -1, -1) and the active one at the origin.
		Assert.Equal(new Vector3(0, -1, -1), Weapon(0).transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 0), Weapon(1).transform.localPosition);
		l.player.Shoot();
		Assert.Equal(11, Weapon(1).bullet);
		Assert.Equal(30, Weapon(0).bullet);

		// Swapping back returns 0 and shows the primary's 30 bullets and impact 30.
		Assert.Equal(0, l.player.changeWeapons());
		Assert.Equal("30", l.player.bulletLabel.text);
		Assert.Equal(30, l.player.getActiveHealtImpact());

		// A switch during a reload leaves the refill with the weapon that ran dry.
		Weapon(0).bullet = 0;
		l.player.Shoot();
		l.player.changeWeapons();
		// After 2 s, child 0 holds 30 again while the label shows the now active pistol's 11.
		Host.Frames(2f);
		Assert.Equal(30, Weapon(0).bullet);
		Assert.Equal(11, Weapon(1).bullet);
		Assert.Equal("11", l.player.bulletLabel.text);
	}

	[Fact]
	public void RecoilTurnsWeaponAndCameraByTheActiveShakingAndTweensFromTheOrigin() {
		// Effects saved as 0 before the first frame give a sound volume of 0, yet the camera
		// handle's audio source still plays.
		db.SetFx(0);
		PlayerLoop.Frame(0.125f);
		Assert.Equal(0f, NGUITools.soundVolume);
		Assert.True(l.shake.GetComponent<AudioSource>().isPlaying);
		Vector3 origin = l.shake.transform.position;

		// OnShaking turns the handle by 1 degree of yaw in either direction and tilts the camera
		// by -1 degree of pitch. It also aims the position tween 0.2 away on y and z, leaving x
		// unchanged.
		l.shake.OnShaking();
		Quaternion yaw = l.shake.transform.rotation;
		Assert.True(System.Math.Abs(yaw.y - Quaternion.Euler(0, 1, 0).y) < 1e-4 || System.Math.Abs(yaw.y - Quaternion.Euler(0, -1, 0).y) < 1e-4);
		Scene.Near(Quaternion.Euler(-1, 0, 0), l.shake.cam.transform.localRotation);
		Vector3 to = l.shake.tPos.to;
		Assert.Equal(origin.x, to.x);
		Assert.Equal(0.2f, System.Math.Abs(to.y - origin.y), 4);
		Assert.Equal(0.2f, System.Math.Abs(to.z - origin.z), 4);
		// After 0.75 s the tween has reached its target.
		Host.Frames(0.75f);
		Assert.Equal(to, l.shake.transform.position);
		l.shake.OnShaking();
		Assert.Equal(0.2f, System.Math.Abs(l.shake.tPos.to.z - l.shake.tPos.from.z), 4);
	}

	[Fact]
	public void BeingShotFlashesAndKicksAndTheLoopKeepsItsFlashUntilEnded() {
		PlayerLoop.Frame(0.125f);
		UISprite flash = l.shake.lightEffect.GetComponent<UISprite>();
		// A hit tilts the camera by -0.4 degrees of pitch and fades the flash, with alpha 0.35 at
		// 0.5 s and 0 at 1 s.
		l.shake.OnShaking_IveBeenShot();
		Scene.Near(Quaternion.Euler(-0.4f, 0, 0), l.shake.cam.transform.localRotation);
		Host.Frames(0.5f);
		Assert.Equal(0.35f, flash.alpha, 4);
		Host.Frames(0.5f);
		Assert.Equal(0f, flash.alpha);

		// While the loop is on, a hit keeps a looping 1.5 s flash. endEffectLoop restores a single
		// 2 s run, and the next hit sets 1 s again.
		l.shake.effectLoop();
		l.shake.OnShaking_IveBeenShot();
		Assert.Equal(1.5f, l.shake.lightEffect.duration);
		Assert.Equal(UITweener.Style.Loop, l.shake.lightEffect.style);
		l.shake.endEffectLoop();
		Assert.Equal(2f, l.shake.lightEffect.duration);
		Assert.Equal(UITweener.Style.Once, l.shake.lightEffect.style);
		l.shake.OnShaking_IveBeenShot();
		Assert.Equal(1f, l.shake.lightEffect.duration);
	}

	[Fact]
	public void LeftDragTurnsHandleAndCameraAndRightClickSwapsTheScope() {
		mouseManager mouse = Host.Wire(Host.Add<mouseManager>("mouse"));
		Input.SetMouseButton(0, true);
		Input.mousePosition = new Vector3(100, 100, 0);
		PlayerLoop.Frame(0.125f);
		// Dragging 60 px right and 30 px up in one frame turns the handle 2 degrees of yaw and the
		// main camera -1 degree of pitch.
		Input.mousePosition = new Vector3(160, 130, 0);
		PlayerLoop.Frame(0.125f);
		Scene.Near(Quaternion.Euler(0, 2, 0), mouse.camHandle.transform.rotation);
		Scene.Near(Quaternion.Euler(-1, 0, 0), mouse.mainCam.transform.rotation);

		Input.SetMouseButton(0, false);
		Input.SetMouseButton(1, true);
		PlayerLoop.Frame(0.125f);
		// The scope view disables the main camera, hides the mini cursor and shows the zoom cursor
		// and slider.
		Assert.False(mouse.mainCam.enabled);
		Assert.True(mouse.sniperCam.enabled);
		Assert.False(mouse.miniCursor.active);
		Assert.True(mouse.zoomCursor.active && mouse.zoomSlider.active);
		// A held right button swaps only once, so switching back needs a release and then a fresh
		// press.
		PlayerLoop.Frame(0.125f);
		Assert.True(mouse.sniperCam.enabled);
		Input.SetMouseButton(1, false);
		PlayerLoop.Frame(0.125f);
		Input.SetMouseButton(1, true);
		PlayerLoop.Frame(0.125f);
		Assert.True(mouse.mainCam.enabled);
		Assert.False(mouse.sniperCam.enabled);
		Assert.True(mouse.miniCursor.active);
		Assert.False(mouse.zoomCursor.active);
	}
}
