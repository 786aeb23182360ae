/*
 * Classifies the device as a phone, small tablet or big tablet from screen pixels and dpi, for
 * picking ad formats. A screen diagonal of 6 inches or more counts as a tablet, and a tablet whose
 * short side spans at least 728 density-independent units counts as big.
 */
using System;

using UnityEngine;

public static class PubChooser
{
	public enum DeviceType
	{
		BigTablet = 0,
		SmallTablet = 1,
		Phone = 2
	}

	private static float tabletMoPubSize = 728f;
	
	public static DeviceType getDeviceType()
	{		
		// Order matters: isBigTablet alone would accept any screen when dpi is 0, but isTablet
		// rejects that case first.
		if (isTablet())
		{
			if (isBigTablet())
				return DeviceType.BigTablet;
			
			return DeviceType.SmallTablet;
		}
		
		return DeviceType.Phone;
	}

	public static bool isBigTablet()
	{
		try
		{
			float shortSide = Mathf.Min(Screen.width, Screen.height);
			// At 320 dpi one unit is 2 px, so the short side must be at least 1456 px.
			float pixelsPerDp = Screen.dpi / 160.0f;
			return shortSide >= PubChooser.tabletMoPubSize * pixelsPerDp;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public static bool isTablet()
	{
		try
		{
			// An unknown dpi is reported as 0: fall back to a phone.
			if (Screen.dpi <= 0f)
				return false;
			float h_inches = Screen.width / Screen.dpi;
			float v_inches = Screen.height / Screen.dpi;
			double diag = Mathf.Sqrt((h_inches * h_inches) + (v_inches * v_inches));
			
			// Example: 1080x1920 at 440 dpi gives about 2.45 by 4.36 inches, a diagonal near 5.0,
			// so the device counts as a phone.
			return diag >= 6.0;
		}
		catch (Exception)
		{
			return false;
		}
	}
}
