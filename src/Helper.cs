/*
 * Formats money as whole grouped numbers, and glides a RectTransform frame by frame to a position
 * before running the callbacks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static class Helper {

	public static string FormatCurrency(double figure){
		return figure.ToString ("N0");
	}

	public static IEnumerator SmoothMove(RectTransform rect, Vector3 from, Vector3 to, float duration, List<Action> afterMove){
		float elapsed = 0f;

		while (elapsed < duration) {
			rect.anchoredPosition3D = Vector3.Lerp (from, to, elapsed / duration);
			elapsed += Time.deltaTime;
			yield return null;
		}
		// The loop never reaches the end position, so it is set here; a duration of zero or less
		// jumps straight here.
		rect.anchoredPosition3D = to;

		foreach (Action action in afterMove) {
			action ();
		}
	}
}
