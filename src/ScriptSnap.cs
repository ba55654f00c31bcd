/*
 * Pages a horizontal ScrollRect with next and previous buttons, sliding the content rect to the x
 * positions in stations, indexed by buttonPressCounter. Start runs its setup only when the
 * ScrollRect is horizontal: it takes the content as the first child of the first child, collects
 * that content's children as pages and finds both buttons by name. Each press disables both
 * buttons for the move, and AfterSnapping re-enables them, hiding previous on the first page and
 * next on the last. OnEnable returns the content to the first station.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using BE;

public class ScriptSnap : MonoBehaviour
{
	/// <summary>
	/// usingButtons is set true in Start, so TouchDown and TouchUp return early until the first
	/// AfterSnapping clears it.
	/// </summary>
	bool touching = false;
	bool usingButtons = false;

	public float duration = 0.7f;
	public List<GameObject> elements;
	/// <summary>
	/// Anchored x position for each page in page order; it needs an entry for every element, and
	/// index 0 is the start position.
	/// </summary>
	public List<float> stations;

	float containerWidth;
	float elementWidth;
	float scrollWidth;
	float containerPos;

	RectTransform containerRect;
	public float minimumVelocity;
	ScrollRect scrollRect;

	GameObject nextBtn, prevBtn;
	float snapToPos;
	int buttonPressCounter = 0;

	void Start ()
	{

		scrollRect = GetComponent<ScrollRect> ();
		usingButtons = true;
		if (scrollRect.horizontal) {

			containerRect = transform.GetChild (0).GetChild (0).GetComponent<RectTransform> ();

			containerWidth = transform.GetChild (0).GetChild (0).GetComponent<RectTransform> ().sizeDelta.x;
			for (int i = 0; i < transform.GetChild (0).GetChild (0).transform.childCount; i++) {
				elements.Add (transform.GetChild (0).GetChild (0).transform.GetChild (i).gameObject);
			}
			nextBtn = transform.FindChild ("nextButton").gameObject;
			prevBtn = transform.FindChild ("prevButton").gameObject;

			prevBtn.SetActive (false);

			snapToPos = stations [0];
			scrollWidth = transform.GetChild (0).GetChild (0).GetComponent<RectTransform> ().sizeDelta.x - transform.GetChild (0).GetChild (0).GetComponent<HorizontalLayoutGroup> ().padding.right - transform.GetChild (0).GetChild (0).GetComponent<HorizontalLayoutGroup> ().padding.left - elementWidth;
			elementWidth = scrollWidth / elements.Count;
		}
	}

	void OnEnable(){
		// containerRect is assigned only in Start, which Unity runs after the first OnEnable, so
		// this reset applies from the second enable on.
		if (containerRect) {
			containerRect.anchoredPosition = new Vector2 (stations [0], containerRect.anchoredPosition.y);
			prevBtn.SetActive (false);
			nextBtn.SetActive (true);
			nextBtn.GetComponent<Button>().interactable = true;
			snapToPos = stations [0];
			buttonPressCounter = 0;
		}
	}

	public void TouchDown ()
	{

		if (usingButtons)
			return;
		touching = true;
	}

	public void TouchUp ()
	{

		if (usingButtons)
			return;
		touching = false;
	}

	public void Next ()
	{
		SceneSlotGame.instance.PlayThisSound (SceneSlotGame.instance.BUTTONCLICK);
		// Both buttons stay disabled until AfterSnapping, so a second press cannot change
		// buttonPressCounter mid-move; Next does not bound the counter itself and relies on the
		// next button being hidden on the last page.
		nextBtn.GetComponent<Button>().interactable = false;
		prevBtn.GetComponent<Button>().interactable = false;

		buttonPressCounter++;

		StartCoroutine(Helper.SmoothMove(containerRect, containerRect.anchoredPosition3D, 
			new Vector3 (stations [buttonPressCounter], containerRect.anchoredPosition3D.y,containerRect.anchoredPosition3D.z), duration, new List<Action> { () => {	AfterSnapping(); } }));
	}

	private void AfterSnapping(){
		nextBtn.GetComponent<Button>().interactable = true;
		prevBtn.GetComponent<Button>().interactable = true;
		if (buttonPressCounter > 0) {
			prevBtn.SetActive (true);
		} else {
			prevBtn.SetActive (false);
		}

		// With four pages the last index is 3, and at that index the next button is hidden.
		if (buttonPressCounter == elements.Count - 1) {
			nextBtn.SetActive (false);
		} else {
			nextBtn.SetActive (true);
		}
		usingButtons = false;
	}

	public void Previous ()
	{
		SceneSlotGame.instance.PlayThisSound (SceneSlotGame.instance.BUTTONCLICK);
		nextBtn.GetComponent<Button>().interactable = false;
		prevBtn.GetComponent<Button>().interactable = false;

		buttonPressCounter--;

		StartCoroutine(Helper.SmoothMove(containerRect, containerRect.anchoredPosition3D, 
			new Vector3 (stations [buttonPressCounter], containerRect.anchoredPosition3D.y,containerRect.anchoredPosition3D.z), duration, new List<Action> { () => {	AfterSnapping(); } }));
	}

	/// <summary>
	/// Lerps from the current position toward the current station by elapsed / duration, then sets
	/// the exact position and applies the same button state as AfterSnapping.
	/// </summary>
	IEnumerator PreviousNext ()
	{
		float elapsed = 0f;

		while (elapsed < duration) {
			containerRect.anchoredPosition = Vector2.Lerp (containerRect.anchoredPosition, new Vector2(stations [buttonPressCounter], containerRect.anchoredPosition.y), elapsed / duration);
			elapsed += Time.deltaTime;
			yield return null;
		}


		containerRect.anchoredPosition3D = new Vector2 (stations [buttonPressCounter], containerRect.anchoredPosition.y);
		yield return null;
		nextBtn.GetComponent<Button>().interactable = true;
		prevBtn.GetComponent<Button>().interactable = true;
		if (buttonPressCounter > 0) {
			prevBtn.SetActive (true);
		} else {
			prevBtn.SetActive (false);
		}

		if (buttonPressCounter == elements.Count - 1) {
			nextBtn.SetActive (false);
		} else {
			nextBtn.SetActive (true);
		}
		usingButtons = false;
		yield return null;
	}
}
