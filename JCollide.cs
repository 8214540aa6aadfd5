/*
 * On each collision, spawns the prefab at every contact point touching handleMe, with emission and
 * emitter velocity scaled by impact speed and shared across all contacts.
 */
using UnityEngine;

public class JCollide : MonoBehaviour {
	public GameObject prefab;
	public Collider handleMe;
	
	private void OnCollisionEnter (Collision c) {
			int contactCount = c.contacts.Length;
			foreach (ContactPoint cp in c.contacts) {
				float magnitude = c.relativeVelocity.magnitude; // how hard did collider me?
				if ((cp.thisCollider == handleMe) || (cp.otherCollider == handleMe)) {
					GameObject dust = Instantiate(prefab, cp.point, Quaternion.identity);
					ParticleEmitter pe = dust.GetComponent<ParticleEmitter>();
					// Emission grows with the square of impact speed, for example speed 2 over 4
					// contacts gives 2*2*10/4 = 10.
					pe.minEmission = magnitude * magnitude * 10 / contactCount;
					pe.maxEmission = magnitude * magnitude * 10 / contactCount;
					pe.emit = true;
					pe.emitterVelocityScale = 0.01f * magnitude / contactCount;
				}
			}
		}
}
