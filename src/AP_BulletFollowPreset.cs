/*
 * Drives an action camera through a bullet's flight as each stage is reported. On the shot it
 * follows the bullet from behind. On first detection and on target detection it moves beside the
 * bullet and slows time. On the hit it stops following and looks at the target. Each stage returns
 * early when no ActionCam is set, or else ends with the base preset's handler, and ZoomMulti
 * scales every camera offset.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset {

	public float ZoomMulti					= 1;

	public override void Shoot (GameObject bullet)
	{
		if (!ActionCam) return;
		ActionCam.InAction				= false;
		ActionCam.ObjectLookAt			= bullet;
		ActionCam.ObjectFollowing		= bullet;

		// The camera starts ZoomMulti units behind the bullet along its forward axis; with
		// ZoomMulti 2 and a bullet at the origin facing +z, that is (0, 0, -2).
		ActionCam.SetPosition			(bullet.transform.position - bullet.transform.forward * ZoomMulti , false);

		base.Shoot (bullet);
	}
	public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target,  Vector3 point) {
		if (!ActionCam) return;
		// Shoot clears InAction, so this branch can run after a new shot; it places the camera one
		// ZoomMulti to the bullet's right and two ZoomMulti behind it.
		if (!ActionCam.InAction)
		{
			ActionCam.ObjectLookAt				= bullet.gameObject;
			ActionCam.ObjectFollowing			= bullet.gameObject;
			ActionCam.Follow					= true;
			ActionCam.SetPosition				(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * 2 * ZoomMulti, false);
			ActionCam.ActionBullet				(10);
			ActionCam.SlowmotionNow				(0.1f, 10);
		}
		base.FirstDetected					(bullet, target, point);
	}
	public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) {
		if (!ActionCam) return;
		if (!ActionCam.HitTarget)
		{
			ActionCam.ObjectLookAt				= bullet.gameObject;
			ActionCam.ObjectFollowing			= bullet.gameObject;
			ActionCam.ActionBullet				(10);
			ActionCam.Slowmotion				(0.01f, 2);
			ActionCam.Follow					= true;
			// LengthOffset becomes minus (Length - 1); for example, a Length of 5 gives -4.
			ActionCam.LengthOffset				= -(ActionCam.Length - 1);

			ActionCam.SetPosition				(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * ZoomMulti, ActionCam.Detected);
		}

		base.TargetDetected(bullet, target, point);
	}
	public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point) {
		if (!ActionCam) return;
		ActionCam.Follow					= false;
		ActionCam.ObjectFollowing			= null;
		ActionCam.ObjectLookAt				= target.gameObject;
		ActionCam.ActionBullet				(3);
		ActionCam.Slowmotion				(0.05f, 1.5f);
		// The camera is repositioned at its own current position, so it holds still while it turns
		// to look at the target.
		ActionCam.SetPosition				(ActionCam.transform.position, true);

		base.TargetHited(bullet, target, point);
	}
}
