/*
 * Helpers that assign a new value through a ref only when it differs from the current one,
 * returning true on a change so callers can react only to real updates. Colors compare channel by
 * channel, structs use Equals, and for classes two nulls count as equal.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	internal static class SetPropertyUtility
	{
		public static bool SetColor(ref Color currentValue, Color newValue)
		{
			if (
				currentValue.r == newValue.r &&
				currentValue.g == newValue.g &&
				currentValue.b == newValue.b &&
				currentValue.a == newValue.a)
				return false;
			
			currentValue = newValue;
			return true;
		}
		
		public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
		{
			if (currentValue.Equals(newValue))
				return false;
			
			currentValue = newValue;
			return true;
		}
		
		public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
		{
			if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
				return false;
			
			currentValue = newValue;
			return true;
		}
	}
}
