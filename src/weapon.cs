/*
 * Fires the weapon when Shoot runs as a coroutine. Each call spends a bullet, casts rays from the
 * main camera with random spread, sends damage messages to what they hit and spawns effects, then
 * blocks further shots for speed_fire seconds. Weapons flagged spec_sound first run StartShot, a
 * wind-up that holds can_shoot false for the start sound's length, and EndShot ends the loop. Fire
 * weapons emit particles instead of rays and burn colliders that stay in their trigger. An empty
 * magazine asks the root to AutoReload once, until Reload refills it.
 */
using System.Collections;

using System;


using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class weapon : MonoBehaviour
{
	/// <summary>
	/// Only defaults: Unity applies serialized inspector values after construction, so these may be
	/// overridden.
	/// </summary>
	public weapon()
	{
		this.weapon_class = "handgun";
		this.speed_fire = 0.1f;
		this.can_shoot = true;
		this.fire_demage = 1;
		this.angle = 0.05f;
		this.bullets = 30;
		this.rays = 1;
		this.need_muzle = true;
		this.autoreload = true;
		this.reload = true;
		control = true;
		this.end_shot = true;
	}

	/// <summary>
	/// bullets_norm copies the magazine size here, after inspector values apply, for Reload to
	/// restore. Needs a root child named bullets with a TextMesh and an object tagged croos_hit.
	/// </summary>
	public void Awake()
	{
		this.buulets_num = (TextMesh)this.transform.root.Find("bullets").GetComponent(typeof(TextMesh));
		this.aim_hit = GameObject.FindGameObjectWithTag("croos_hit").guiTexture;
		this.bullets_norm = this.bullets;
		shoot_point = this.transform.Find("fire_privot");
		this.cam = GameObject.FindGameObjectWithTag("MainCamera");
		this.buulets_num.text = this.bullets.ToString();
		if (this.animated)
		{
			this.animant = (Animation)transform.root.gameObject.GetComponentInChildren(typeof(Animation));
		}
		if (this.firegun)
		{
			fire_particles = (ParticleEmitter)this.transform.root.gameObject.GetComponentInChildren(typeof(ParticleEmitter));
		}
		if (electrogun)
		{
			electro_lighting = this.transform.root.gameObject.GetComponentInChildren(typeof(LineRenderer)).gameObject;
			electro_lighting.SetActive(false);
		}
	}

	public void Update()
	{
		this.buulets_num.text = this.bullets.ToString();
	}

	/// <summary>
	/// Re-arms autoreload so the next empty magazine sends AutoReload again.
	/// </summary>
	public void Reload()
	{
		this.bullets = this.bullets_norm;
		this.autoreload = true;
	}

	/// <summary>
	/// During the 1 s wait reload is false, so Shoot and the wind-up skip and a second call does
	/// nothing; afterwards end_shot lets the wind-up run again.
	/// </summary>
	public System.Collections.IEnumerator ReloadSound()
	{
		if (this.reload)
		{
			this.reload = false;
			audio.PlayOneShot(reload_sound);
			yield return new WaitForSeconds(1);
			this.reload = true;
			this.end_shot = true;
		}
	}

	/// <summary>
	/// Deactivating the GameObject stops its coroutines mid-wait, which would leave these flags
	/// false; resetting them lets the weapon fire once it is re-enabled.
	/// </summary>
	public void OnDisable()
	{
		this.reload = true;
		this.can_shoot = true;
	}

	public void MaxPower()
	{
		print("PERK MAxpower");
		this.fire_demage = 10000;
	}

	public void InfinityBullets()
	{
		print("infinity bullets");
		this.infbullets = true;
	}

	public System.Collections.IEnumerator Shoot(Vector3 point)
	{
		// StartCoroutine runs StartShot up to its first yield at once, so end_shot is already
		// false and can_shoot stays false until the start sound ends; this call fires nothing.
		if (this.spec_sound && this.end_shot && this.reload)
		{
			can_shoot = false;
			StartCoroutine("StartShot");
		}
		// Fire-rate gate: it stays false until speed_fire seconds pass below, so overlapping calls
		// return without firing.
		if (this.can_shoot)
		{
			this.can_shoot = false;
			if (this.bullets > 0 && this.reload)
			{
				// Ordinary weapons restart the sound on each shot; spec_sound weapons only restart
				// it once it has stopped.
				if (!this.spec_sound)
				{
					audio.Play();
				}
				else if (!audio.isPlaying)
				{
					print(audio.isPlaying);
					audio.Play();
				}
				if (!this.infbullets)
				{
					this.bullets--;
				}
				if (this.animated)
				{
					this.animant.Play();
				}
				if (firegun)
				{
					fire_particles.Emit();
				}
				else
				{
					// One ray per rays count, each with its own spread: every vec_trail component
					// is drawn from [-angle/2, angle/2] (angle 0.05 gives ±0.025) and added to the
					// camera's unit forward.
					var j = 0;
					while (j < this.rays)
					{
						vec_trail = new Vector3(UnityEngine.Random.Range(-angle / 2, angle / 2), UnityEngine.Random.Range(-angle / 2, angle / 2), UnityEngine.Random.Range(-angle / 2, angle / 2));
						// Rays start at the camera, not shoot_point, so hits land where the view
						// points; shoot_point only places the muzzle flash with a random roll.
						Physics.Raycast(cam.transform.position, cam.transform.forward + vec_trail, out hit);
						Debug.DrawRay(cam.transform.position, cam.transform.forward * 100, Color.green);
						if (this.need_muzle)
						{
							Instantiate(this.muzzleflash, this.shoot_point.position, this.shoot_point.rotation * Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360)));
						}
						if (hit.collider != null)
						{
							if (hit.collider.gameObject.tag == "enemy")
							{
								if (electrogun)
								{
									hit.collider.gameObject.SendMessage("ElectroShook", this.fire_demage, SendMessageOptions.DontRequireReceiver);
									print(hit.collider.gameObject.name);
								}
								else if (firegun)
								{
									hit.collider.gameObject.SendMessage("StartFire", SendMessageOptions.DontRequireReceiver);
								}
								else
								{
									hit.collider.gameObject.SendMessage("AddDemage", this.fire_demage, SendMessageOptions.DontRequireReceiver);
								}
								var hitColor = aim_hit.color;
								hitColor.a = 1;
								aim_hit.color = hitColor;
								// FromToRotation turns the effect's -Z onto the surface normal so
								// it faces out of the surface.
								Instantiate(blood_eff, hit.point, Quaternion.FromToRotation(-Vector3.forward, hit.normal));
							}
							// The impact effect sits hit.normal / 5, that is 0.2 units, off the
							// surface.
							if (hit.collider.gameObject.tag != "enemy")
							{
								hit.collider.gameObject.SendMessage("AddDemage", this.fire_demage, SendMessageOptions.DontRequireReceiver);
								Instantiate(this.shkvark_eff, hit.point + hit.normal / 5, Quaternion.FromToRotation(-Vector3.forward, hit.normal));
							}
						}
						j++;
					}
				}
			}
			yield return new WaitForSeconds(speed_fire);
			this.can_shoot = true;
			// Clearing autoreload means AutoReload is sent once per empty magazine, until Reload
			// re-arms it.
			if (this.bullets == 0 && this.autoreload)
			{
				print("autoreload");
				autoreload = false;
				if (this.spec_sound)
				{
					audio.Stop();
					audio.PlayOneShot(stop_sound);
				}
				if (this.electrogun)
				{
					electro_lighting.SetActive(false);
				}
				transform.root.SendMessage("AutoReload", this.fire_demage, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void OnTriggerStay(Collider other)
	{
		// On each physics step that a collider stays in this trigger while any particle is alive,
		// it gets StartFire, or StartPlazma for plazma.
		if (this.firegun && this.fire_particles.particleCount > 0)
		{
			if (!this.plazma)
			{
				other.gameObject.SendMessage("StartFire", this.fire_demage, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				other.gameObject.SendMessage("StartPlazma", this.fire_demage, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Sets end_shot false so later Shoot calls don't restart the wind-up; a firegun spends one
	/// bullet here unless bullets is 0 or infinite.
	/// </summary>
	public System.Collections.IEnumerator StartShot()
	{
		print("start shoot");
		end_shot = false;
		if (this.electrogun)
		{
			electro_lighting.SetActive(true);
		}
		if (this.animated)
		{
			animant.Play();
		}
		if (firegun)
		{
			if (need_light)
			{
				fire_particles.light.enabled = true;
			}
			fire_particles.Emit();
			if (this.bullets > 0 && !this.infbullets)
			{
				bullets--;
			}
		}
		audio.PlayOneShot(start_sound);
		// The first real shot waits the whole start_sound.length.
		yield return new WaitForSeconds(start_sound.length);
		this.can_shoot = true;
	}

	/// <summary>
	/// For spec_sound weapons, resetting end_shot lets the next Shoot run the wind-up again.
	/// </summary>
	public void EndShot()
	{
		print("end shoot");
		if (this.need_light)
		{
			fire_particles.light.enabled = false;
		}
		if (this.spec_sound)
		{
			end_shot = true;
			audio.Stop();
			audio.PlayOneShot(stop_sound);
		}
		if (this.electrogun)
		{
			electro_lighting.SetActive(false);
		}
	}
	public string weapon_class;
	public Texture weapon_ico;
	public Texture weapon_gui;
	public bool weapon_for_gold;
	public float weapon_cost;
	public float speed_fire;
	bool can_shoot;
	public int fire_demage;
	public float angle;
	public int bullets;
	int bullets_norm;
	public int rays;
	public bool need_muzle;
	public GameObject muzzleflash;
	Transform shoot_point;
	GameObject cam;
	RaycastHit hit;
	public GameObject blood_eff;
	public GameObject shkvark_eff;
	public GUITexture aim_hit;
	bool autoreload;
	public TextMesh buulets_num;
	public Texture[] nums;
	public AudioClip reload_sound;
	/// <summary>
	/// Shoot fires only while this is true; ReloadSound holds it false during its wait.
	/// </summary>
	public bool reload;
	bool infbullets;
	public bool firegun;
	public bool plazma;
	public ParticleEmitter fire_particles;
	public bool electrogun;
	public GameObject electro_lighting;
	public bool animated;
	Animation animant;
	public bool spec_sound;
	public AudioClip start_sound;
	public AudioClip stop_sound;
	bool control = true;
	bool end_shot = true;
	Vector3 vec_trail;
	public bool need_light;
}
