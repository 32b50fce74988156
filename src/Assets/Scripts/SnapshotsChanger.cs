/*
 * On entering a 2D trigger tagged inner_radio, middle_radio or outer_radio, moves the mixer to the
 * matching snapshot in 0.01 seconds; any other tag is ignored.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SnapshotsChanger : MonoBehaviour
{

	public AudioMixerSnapshot inner;
	public AudioMixerSnapshot middle;
	public AudioMixerSnapshot outer;

	void OnTriggerEnter2D (Collider2D trg)
	{
		if (trg.tag == "inner_radio") {
			inner.TransitionTo (0.01f);
		} else if (trg.tag == "middle_radio") {
			middle.TransitionTo (0.01f);
		} else if (trg.tag == "outer_radio") {
			outer.TransitionTo (0.01f);
		}
	}
}
