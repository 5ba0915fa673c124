// Stand-in for CrazyMinnow SALSA's Salsa3D lip-sync component: plays its clip on the object's AudioSource.
using UnityEngine;

namespace CrazyMinnow.SALSA
{
	public class Salsa3D : MonoBehaviour
	{
		public void SetAudioClip(AudioClip clip) { GetComponent<AudioSource>().clip = clip; }
		public void Play() { GetComponent<AudioSource>().Play(); }
	}
}
