using System;
using AdProvider = AndroidPlugin.Adskit.AdProvider;
using AdType = AndroidPlugin.Adskit.AdType;
using AdPos = AndroidPlugin.Adskit.AdPos;

/// <summary>
/// What a store sells; PluginScript registers it in lower case and fills price from the store.
/// </summary>
[Serializable]
public class InApp
{
	public string identifier;
	public string price;
}

/// <summary>
/// The number before the '/' in the store's "type/identifier" answers.
/// </summary>
public enum InAppType
{
	Consumable,
	NonConsumable,
	Subscription
}

/// <summary>
/// An iOS banner; nothing reads it on Android.
/// </summary>
[Serializable]
public class Pub
{
}

/// <summary>
/// One banner; PluginScript adds it only on the device class that its type suits.
/// </summary>
[Serializable]
public class PubAndroid
{
	public string identifier;
	public AdProvider provider;
	public AdType type;
	public AdPos posX;
	public AdPos posY;
}

[Serializable]
public class Achievement
{
	public string idIOS;
	public string idAndroid;
}

[Serializable]
public class Leaderboard
{
	public string idIOS;
	public string idAndroid;
}
