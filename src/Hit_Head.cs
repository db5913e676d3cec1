/*
 * Head hits pass triple the bullet's damage and death index 2 to the root object's Status, then
 * play hit audio.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter {

	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {

		if (RootObject.GetComponent<Status>())
		{
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage * 3, bullet.transform.forward * bullet.HitForce, 2);
		}
		AddAudio(hit.point);

		base.OnHit(hit, bullet);
	}
}
