/*
 * Moves this UI element between two set positions each frame, depending on a static flag that
 * marks whether a banner is shown.
 */
using System;
using UnityEngine;


public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

public class HeaderAnimation : MonoBehaviour
{
	public static bool banner_Vissible = false;
	public Vector2 normalPosition;
	public Vector2 AdsPosition;
  
	void Update()
	{

		if (banner_Vissible) {
			transform.localPosition = AdsPosition;
		} else {
			transform.localPosition = normalPosition;
		}



	}



}
