/*
 * Every frame, in edit mode too, copies each entry's gradient into the Color over Lifetime module
 * of each of its particle systems, so inspector edits show at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class particleColorChanger : MonoBehaviour {

	[System.Serializable]
	public class colorChange{
		public string Name;
		public ParticleSystem[] colored_ParticleSystem;
		public Gradient customer_Gradient;
	}

	public colorChange[] colorChangeList;

	void Update () {
		for (int i = 0; i < colorChangeList.Length; i++) {
			for (int j = 0; j < colorChangeList [i].colored_ParticleSystem.Length; j++) {
				var col = colorChangeList [i].colored_ParticleSystem [j].colorOverLifetime;
				col.color = colorChangeList [i].customer_Gradient;
			}
		}
	}
}
