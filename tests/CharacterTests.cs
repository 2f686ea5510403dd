/*
 * Drives the enemy and civilian characters through a built level frame by frame and checks their
 * clips, positions, shots and the end panel. xUnit runs the constructor anew for each test, so
 * every test starts from Scene.Reset with ACT_LEVEL at 1 and takes the enemy of a fresh
 * LevelScene. Time moves only through PlayerLoop.Frame and Host.Frames, so each timing check
 * brackets an event between two frame counts. The shooting test also sleeps in real time for a
 * timer, and civilians are assembled by hand.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class CharacterTests {
	LevelScene l;
	CharacterVillianV2 e;

	public CharacterTests() {
		Scene.Reset();
		PlayerPrefs.SetInt("ACT_LEVEL", 1);
		l = new LevelScene();
		e = l.enemy;
	}

	/// <summary>
	/// Builds a civilian with its own agent, animation and collider. The distance bounds in the
	/// civilian tests are sized against walkSpeed 1 and runSpeed 3: at most about 1 unit per second
	/// walking and 3 running.
	/// </summary>
	CharactercivilianV1 Civilian(Vector3 at) {
		CharactercivilianV1 c = Host.Add<CharactercivilianV1>("civilian");
		c.gameObject.AddComponent<NavMeshAgent>();
		c.gameObject.AddComponent<Animation>();
		c.coll = c.gameObject.AddComponent<BoxCollider>();
		c.walkSpeed = 1;
		c.runSpeed = 3;
		c.transform.position = at;
		return c;
	}

	/// <summary>
	/// Only the clip last played or cross-faded counts as playing in the Animation class here, so
	/// this tells which clip the character switched to most recently.
	/// </summary>
	bool Playing(Component c, string clip) {
		return c.GetComponent<Animation>().IsPlaying(clip);
	}

	[Fact]
	public void TheEnemyPatrolsRunsToCoverFacesThePlayerAndEverySixthShotHitsThePlayer() {
		PlayerLoop.Frame(0.125f);
		e.SetPoints(l.waypoints);
		Assert.True(Playing(e, "walk"));
		Host.Frames(1f);
		Assert.True(e.transform.position.x > 10.5f);

		e.SetTarget(l.shake.transform);
		e.SetAttackTime(10, 20);
		e.SetDefencePoint(l.cover, 0);
		// SetDefencePoint must switch the enemy to running at once, before any frame runs.
		Assert.Equal(CharacterVillianV2.RUN, e.actAnm);
		int shots = 0;
		// Runs up to 2000 frames of 0.125 s until the player's light effect comes on. Checking
		// shots < 6 before each frame proves that the hit lands on the sixth shot and not earlier.
		for (int i = 0; i < 2000 && !l.shake.lightEffect.enabled; i++) {
			Assert.True(shots < 6);
			PlayerLoop.Frame(0.125f);
			// AudioSource.Play only sets isPlaying, so stopping the sound after counting lets the
			// next Play show up as a new shot.
			if (e.shotgunSound.isPlaying) {
				shots++;
				e.shotgunSound.Stop();
			}
			// The 2 ms real-time wait gives the real-time timer described below a chance to tick
			// between frames.
			Thread.Sleep(2);
		}
		Assert.Equal(6, shots);
		Assert.True(Vector3.Distance(e.transform.position, l.cover.position) <= 1.1f);
		Assert.True(Playing(e, "fire_crouch"));
		// Rotating the forward axis gives the facing. Atan2(x, z) turns both vectors into
		// headings, and they are compared to 3 decimal places.
		Vector3 ahead = e.transform.rotation * new Vector3(0, 0, 1);
		Vector3 toPlayer = l.shake.transform.position - e.transform.position;
		Assert.Equal(System.Math.Atan2(toPlayer.x, toPlayer.z), System.Math.Atan2(ahead.x, ahead.z), 3);

		// A hit between the timer's tick and the next frame does not cost that shot. The timer
		// ticks 10-20 ms after the last frame; the long wait allows for a slow thread pool.
		Host.Frames(1f);
		Thread.Sleep(2000);
		e.OnHitBody(10);
		PlayerLoop.Frame(0.125f);
		Assert.True(e.shotgunSound.isPlaying);
	}

	[Fact]
	public void HitsCostHealthAndTheHitThatEmptiesItKillsAndOnDeathRemovesTheBody() {
		PlayerLoop.Frame(0.125f);
		// With hits of 30, two must leave the enemy alive and the third must kill it, so these
		// checks hold only for a starting health above 60 and at most 90.
		Assert.False(e.OnHitBody(30));
		Assert.True(Playing(e, "hit_crouch01") || Playing(e, "hit_crouch02"));
		Assert.False(e.OnHitBody(30));
		Assert.False(e.isDeath);
		Assert.True(e.OnHitBody(30));
		Assert.True(e.isDeath);
		// The body collider is shrunk to zero width by the killing hit itself, with no frame in
		// between.
		Assert.Equal(0f, e.colliderBody.size.x);
		PlayerLoop.Frame(0.125f);
		Assert.True(Playing(e, "death_crouch01") || Playing(e, "death_crouch02"));

		e.OnDeath();
		// The body must outlast 4.875 s after OnDeath and be gone 0.25 s later, so removal falls
		// in that window.
		Host.Frames(4.875f);
		Assert.True(e.gameObject);
		Host.Frames(0.25f);
		Assert.False(e.gameObject);
	}

	[Fact]
	public void AWalkingEnemyHitStopsThenRunsOnToCover() {
		PlayerLoop.Frame(0.125f);
		e.SetPoints(l.waypoints);
		PlayerLoop.Frame(0.125f);
		e.OnHitBody(10);
		e.SetDefencePoint(l.cover, 0);
		Vector3 at = e.transform.position;
		Assert.True(Playing(e, "hit_still02"));
		// The hit stops the enemy for more than 1.875 s and under 2.125 s; only after that does it
		// run on toward the cover.
		Host.Frames(1.875f);
		Assert.Equal(at, e.transform.position);
		Host.Frames(0.25f);
		Assert.True(Playing(e, "run"));
		Assert.NotEqual(at, e.transform.position);
	}

	[Fact]
	public void PauseStopsTheEnemyAndResumeGoesOn() {
		PlayerLoop.Frame(0.125f);
		e.SetPoints(l.waypoints);
		Host.Frames(0.5f);
		// Pausing must stop both the walk clip and the motion, and unpausing must bring the walk
		// back at once.
		e.SetPause(true);
		Vector3 at = e.transform.position;
		Assert.False(Playing(e, "walk"));
		Host.Frames(1f);
		Assert.Equal(at, e.transform.position);
		e.SetPause(false);
		Assert.True(Playing(e, "walk"));
		Host.Frames(1f);
		Assert.True(e.transform.position.x > at.x);
	}

	[Fact]
	public void AScriptedEnemyStabsTheHostageAndTheSceneEnds() {
		CharactercivilianV1 hostage = Civilian(new Vector3(6, 0, 20));
		e.hostage = hostage.gameObject;
		// The panel is hidden first, so it becoming active later proves that the stab opened it.
		l.manager.endPanel.active = false;
		PlayerLoop.Frame(0.125f);
		hostage.set_sadAnm(l.manager.gameObject);
		e.Scenario(hostage.transform.position);
		Host.Frames(1.25f);
		Assert.True(Playing(e, "run_knife"));
		// After the scripted run the enemy must wait at exactly x = 10 until ScenarioStart.
		Assert.Equal(10f, e.transform.position.x);
		e.ScenarioStart();
		Host.Frames(1f);
		Assert.True(Vector3.Distance(e.transform.position, hostage.transform.position) < 1.7f);
		// Getting within 1.7 units of the hostage does not end the scene yet; the panel opens only
		// with the stab a second later.
		Assert.False(l.manager.endPanel.active);
		Host.Frames(1f);
		Assert.True(Playing(e, "stab"));
		Assert.True(Playing(hostage, "death_kneel"));
		Assert.True(l.manager.endPanel.active);
	}

	[Fact]
	public void ACivilianWalksLaterRunsWhenScaredAndPausesAndResumes() {
		CharactercivilianV1 c = Civilian(new Vector3(0, 0, 0));
		GameObject points = Host.Go("points");
		Host.Go("point2", points).transform.position = new Vector3(0, 0, 20);
		PlayerLoop.Frame(0.125f);
		c.SetPoint(points.transform);
		// Between 1.875 s and 3 s after SetPoint the civilian starts walking toward the point at z
		// = 20; before that it stays at z = 0.
		Host.Frames(1.875f);
		Assert.Equal(0f, c.transform.position.z);
		Host.Frames(1.125f);
		Assert.True(Playing(c, "walk"));
		Assert.True(c.transform.position.z > 0.5f);

		c.gameObject.SendMessage("runForrestRun");
		float z = c.transform.position.z;
		Assert.True(Playing(c, "scare"));
		// Scared, it stands still through the scare clip for 4.875 s, then covers more than 2
		// units within the next second, which needs the run speed.
		Host.Frames(4.875f);
		Assert.Equal(z, c.transform.position.z);
		Host.Frames(1f);
		Assert.True(Playing(c, "run"));
		Assert.True(c.transform.position.z > z + 2f);

		c.pauseCivil();
		z = c.transform.position.z;
		Host.Frames(0.5f);
		Assert.Equal(z, c.transform.position.z);
		c.pauseEndCivil();
		Assert.True(Playing(c, "run"));
	}

	[Fact]
	public void ACiviliansDeathRemovesItAndOnlyAHostagesEndsTheScene() {
		CharactercivilianV1 c = Civilian(new Vector3(0, 0, 0));
		l.manager.endPanel.active = false;
		PlayerLoop.Frame(0.125f);
		c.SetPoint(Host.Go("points").transform);
		// No set_sadAnm call here, so this civilian's death must leave the end panel hidden.
		c.OnDeath();
		PlayerLoop.Frame(0.125f);
		Assert.True(Playing(c, "death_kneel"));
		Assert.False(l.manager.endPanel.active);
		// 0.125 + 9.875 = 10 s after death the body is still there; 0.25 s later it is gone.
		Host.Frames(9.875f);
		Assert.True(Playing(c, "death_kneel"));
		Assert.True(c.gameObject);
		Host.Frames(0.25f);
		Assert.False(c.gameObject);

		CharactercivilianV1 hostage = Civilian(new Vector3(0, 0, 0));
		PlayerLoop.Frame(0.125f);
		hostage.set_sadAnm(l.manager.gameObject);
		// A civilian marked by set_sadAnm is treated as the hostage, and its death opens the end
		// panel at once, without a frame.
		hostage.OnDeath();
		Assert.True(l.manager.endPanel.active);
	}
}
