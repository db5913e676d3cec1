// Stand-in for the bullet and action-camera asset (the AS_ classes): a bullet that flies and strikes
// by ray, the objects it can hit, the preset hooks that a shot goes through, and a camera rig that
// follows, faces and slows time. Written from the game's calls to it.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
	// What the hit is for; the root of this hierarchy when not set.
	public GameObject RootObject;
	// Played where a bullet strikes.
	public AudioClip HitSound;

	void Awake ()
	{
		if (!RootObject) RootObject = transform.root.gameObject;
	}

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
	}

	public void AddAudio (Vector3 point)
	{
		AudioSource.PlayClipAtPoint (HitSound, point);
	}
}

// Flies along its forward, casting a ray over each step; past its range it is gone.
public class AS_Bullet : MonoBehaviour
{
	public int Damage = 50;
	public float HitForce = 10;
	public float Speed = 300;
	public float Range = 1000;
	// Within this distance of what it will hit, the bullet is closing in.
	public float CloseRange = 10;
	// The preset that fired it, told of what the bullet sees and hits.
	public AS_ActionPreset ActionPreset;
	float travelled;
	bool detected, closing;

	void Update ()
	{
		float step = Speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, Range - travelled))
		{
			AS_BulletHiter target = hit.collider.GetComponent<AS_BulletHiter> ();
			if (target && ActionPreset && !detected)
			{
				detected = true;
				ActionPreset.FirstDetected (this, target, hit.point);
			}
			if (target && ActionPreset && !closing && hit.distance <= CloseRange)
			{
				closing = true;
				ActionPreset.TargetDetected (this, target, hit.point);
			}
			if (hit.distance <= step)
			{
				if (target)
				{
					target.OnHit (hit, this);
					if (ActionPreset) ActionPreset.TargetHited (this, target, hit.point);
				}
				Destroy (gameObject);
				return;
			}
		}
		transform.position += transform.forward * step;
		travelled += step;
		if (travelled >= Range) Destroy (gameObject);
	}
}

public class AS_ActionPreset : MonoBehaviour
{
	public AS_ActionCamera ActionCam;

	public virtual void Shoot (GameObject bullet)
	{
		bullet.GetComponent<AS_Bullet> ().ActionPreset = this;
		if (!ActionCam) return;
		ActionCam.Detected = false;
		ActionCam.HitTarget = false;
		ActionCam.LengthOffset = 0;
	}

	public virtual void FirstDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (ActionCam) ActionCam.Detected = true;
	}

	public virtual void TargetDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
	}

	public virtual void TargetHited (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		if (ActionCam) ActionCam.HitTarget = true;
	}
}

// Follows ObjectFollowing at Length + LengthOffset, faces ObjectLookAt, and holds the time scale
// for a while of real time.
public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;
	public bool Follow;
	public bool HitTarget;
	public bool Detected;
	public GameObject ObjectLookAt;
	public GameObject ObjectFollowing;
	public float Length = 3;
	public float LengthOffset;
	Vector3 offset;
	float actionEnd, slowEnd;

	void Update ()
	{
		float now = Time.realtimeSinceStartup;
		if (InAction && now >= actionEnd) InAction = false;
		if (slowEnd > 0 && now >= slowEnd)
		{
			slowEnd = 0;
			Time.timeScale = 1;
		}
		if (Follow && ObjectFollowing)
			transform.position = ObjectFollowing.transform.position + offset.normalized * (Length + LengthOffset);
		if (ObjectLookAt)
			transform.rotation = Quaternion.LookRotation (ObjectLookAt.transform.position - transform.position);
	}

	// A smooth move goes half the way now.
	public void SetPosition (Vector3 position, bool smooth)
	{
		transform.position = smooth ? Vector3.Lerp (transform.position, position, 0.5f) : position;
		if (ObjectFollowing) offset = position - ObjectFollowing.transform.position;
	}

	// The action lasts this many seconds of real time.
	public void ActionBullet (float time)
	{
		InAction = true;
		actionEnd = Time.realtimeSinceStartup + time;
	}

	public void Slowmotion (float scale, float time)
	{
		SlowmotionNow (scale, time);
	}

	public void SlowmotionNow (float scale, float time)
	{
		Time.timeScale = scale;
		slowEnd = Time.realtimeSinceStartup + time;
	}
}
