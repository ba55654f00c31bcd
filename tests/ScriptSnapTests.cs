/*
 * Walks the four-station theme carousel to its last station and back. Along the way it checks the
 * state partway through a glide, the button click sound, and the button states at each end. It
 * also checks the reset that comes from turning the carousel off and on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state (PlayerPrefs, singletons): one test at a time, each from Engine.Reset.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScriptSnapTests {

	[Fact]
	public void NextAndPreviousGlideBetweenStations(){
		Engine.Reset ();
		Transform themes = Program.SlotScene ().transform.FindChild ("themes");
		ScriptSnap snap = themes.GetComponent<ScriptSnap> ();
		RectTransform content = themes.GetChild (0).GetChild (0).GetComponent<RectTransform> ();
		GameObject next = themes.FindChild ("nextButton").gameObject, previous = themes.FindChild ("prevButton").gameObject;
		Engine.Frame ();
		Assert.Equal (4, snap.elements.Count);
		Assert.False (previous.activeSelf);

		snap.Next ();
		// Ten frames leave the glide unfinished, so the content sits between stations and Next is
		// blocked until it lands.
		Engine.Frame (10);
		Assert.InRange (content.anchoredPosition.x, -299f, -1f);
		Assert.False (next.GetComponent<Button> ().interactable);
		Assert.Same (BE.SceneSlotGame.instance.BUTTONCLICK, BE.SceneSlotGame.instance.lastSoundPlayed);
		Engine.Frame (60);
		Assert.Equal (-300f, content.anchoredPosition.x);
		Assert.True (previous.activeSelf);

		snap.Next ();
		Engine.Frame (60);
		// Three Next calls from the start reach -900, the last station, where Next is hidden.
		snap.Next ();
		Engine.Frame (60);
		Assert.Equal (-900f, content.anchoredPosition.x);
		Assert.False (next.activeSelf);

		snap.Previous ();
		Engine.Frame (60);
		Assert.Equal (-600f, content.anchoredPosition.x);
		Assert.True (next.activeSelf);

		// Only the switch back on calls OnEnable in the stub, and that call is expected to return
		// the carousel to the first station.
		themes.gameObject.SetActive (false);
		themes.gameObject.SetActive (true);
		Assert.Equal (0f, content.anchoredPosition.x);
		Assert.False (previous.activeSelf);
	}
}
