/*
 * Body hits pass the bullet's plain damage and forward knockback to the root object's Status, with
 * a death index of 0 or 1, then play hit audio; AS_RagdollReplace defaults its look-at object to
 * the root.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {

	public GameObject LootAtObject;

	// Use this for initialization
	void Start () {

		if (LootAtObject == null) LootAtObject = transform.root.gameObject;
	}
}
public class Hit_Body : AS_BulletHiter {

	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {

		if (RootObject.GetComponent<Status>())
		{
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
		}

		AddAudio(hit.point);

		base.OnHit(hit, bullet);
	}
}
