/*
 * Checks the handgun's weapon component by firing through Go commands. It reads the bullets
 * TextMesh text, the crosshair alpha, spawned clones and the Inbox messages on hitbox, wall and
 * Player. Some tests set weapon fields or add components to the handgun before the first wait, so
 * those changes are already in place when the gun next runs. Because Bullets reads the shown text,
 * each count also checks the display.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class WeaponTests : Level
	{
		/// <summary>
		/// GameObject.Find does not find inactive objects, so this property only works while
		/// handgun is active.
		/// </summary>
		static GameObject Handgun
		{
			get { return GameObject.Find("handgun"); }
		}

		static weapon Gun
		{
			get { return (weapon)Handgun.GetComponent(typeof(weapon)); }
		}

		static string Bullets
		{
			get { return ((TextMesh)GameObject.Find("bullets").GetComponent(typeof(TextMesh))).text; }
		}

		[Fact]
		public void ShotAtTheEnemyHitsItOncePerSpeedFire()
		{
			var enemy = Listen("hitbox");
			// A second fire straight after the first uses no bullet, which leaves 29; after a
			// further 0.1 s the next fire shoots.
			Go("wait 0.1", "fire");
			Assert.Equal(new[] { "AddDemage 1" }, enemy.got);
			// The crosshair hit mark turns fully opaque on an enemy hit, and stays at 0 on a wall
			// hit.
			Assert.Equal(1, GameObject.Find("cross_hit").guiTexture.color.a);
			Assert.NotNull(GameObject.Find("blood(Clone)"));
			Go("fire");
			Assert.Equal("29", Bullets);
			Go("wait 0.1", "fire");
			Assert.Equal("28", Bullets);
		}

		[Fact]
		public void ShotAtTheWallLeavesAnImpact()
		{
			var wall = Listen("wall");
			Go("turn 90", "wait 2", "fire");
			Assert.Equal(new[] { "AddDemage 1" }, wall.got);
			Assert.NotNull(GameObject.Find("impact(Clone)"));
			Assert.Equal(0, GameObject.Find("cross_hit").guiTexture.color.a);
		}

		[Fact]
		public void LastBulletAsksOnceForAReload()
		{
			var player = Listen("Player");
			// One fire empties the clip; firing again with 0 bullets sends AutoReload only once.
			Gun.bullets = 1;
			Go("wait 0.1", "fire", "wait 0.2", "fire", "wait 0.2");
			Assert.Equal(new[] { "AutoReload 1" }, player.got);
			Go("send handgun Reload");
			Assert.Equal("1", Bullets);
		}

		[Fact]
		public void ReloadSoundBlocksShootingForASecond()
		{
			// Fires at 0 s and 0.9 s after ReloadSound both leave 30; the fire at 1.1 s shoots.
			Go("wait 0.1", "send handgun ReloadSound", "fire", "wait 0.9", "fire");
			Assert.Equal("30", Bullets);
			Go("wait 0.2", "fire");
			Assert.Equal("29", Bullets);
		}

		[Fact]
		public void PerksRaiseDamageAndKeepTheBullets()
		{
			var enemy = Listen("hitbox");
			// MaxPower makes a hit deal 10000, and InfinityBullets keeps the count at 30.
			Go("wait 0.1", "send handgun MaxPower", "send handgun InfinityBullets", "fire");
			Assert.Equal(new[] { "AddDemage 10000" }, enemy.got);
			Assert.Equal("30", Bullets);
		}

		[Theory]
		[InlineData(false, "StartFire 1")]
		[InlineData(true, "StartPlazma 1")]
		public void FlameBurnsWhatItTouchesWhileParticlesLive(bool plazma, string burn)
		{
			Gun.firegun = true;
			Gun.plazma = plazma;
			Handgun.AddComponent<ParticleEmitter>();
			// A trigger sphere with radius 30 on the gun reaches the hitbox, so the burn message
			// comes from contact, not from a ray.
			var flame = Handgun.AddComponent<SphereCollider>();
			flame.isTrigger = true;
			flame.radius = 30;
			var enemy = Listen("hitbox");
			Go("wait 0.1");
			Assert.Empty(enemy.got);
			Go("fire");
			Assert.Contains(burn, enemy.got);
			// Once 1.1 s have passed, the burn messages stop growing.
			Go("wait 1.1");
			var burns = enemy.got.Count;
			Go("wait 0.1");
			Assert.Equal(burns, enemy.got.Count);
		}

		[Fact]
		public void WindUpGunFiresAfterItsStartClipUntilEndShot()
		{
			Gun.spec_sound = true;
			Gun.electrogun = true;
			// With a 0.5 s start clip, the early fires only show the lightning and use no bullet;
			// fire shoots once that time has passed.
			Gun.start_sound = new AudioClip { length = 0.5f };
			var lightning = new GameObject("lightning");
			lightning.transform.parent = Handgun.transform;
			lightning.AddComponent<LineRenderer>();
			var enemy = Listen("hitbox");
			Go("wait 0.1", "fire", "fire");
			Assert.True(lightning.activeSelf);
			Assert.Equal("30", Bullets);
			Go("wait 0.5", "fire");
			Assert.Equal("29", Bullets);
			Assert.Equal(new[] { "ElectroShook 1" }, enemy.got);
			Assert.True(Gun.audio.isPlaying);
			Go("send handgun EndShot");
			Assert.False(Gun.audio.isPlaying);
			Assert.False(lightning.activeSelf);
		}

		[Fact]
		public void SwitchedOffMidShotOrReloadItShootsWhenBack()
		{
			// The object is cached because Handgun cannot find it while it is inactive.
			var handgun = Handgun;
			Go("wait 0.1", "fire");
			handgun.SetActive(false);
			handgun.SetActive(true);
			Go("fire", "send handgun ReloadSound");
			handgun.SetActive(false);
			handgun.SetActive(true);
			Go("fire");
			// 30 − 3 = 27: the shots before and after each toggle all count, so switching off
			// clears both the fire delay and the reload block.
			Assert.Equal("27", Bullets);
		}
	}
}
