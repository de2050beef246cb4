/*
 * Settings whose property setters store the value and then invoke OnValueChanged. DataManager
 * points that delegate at SaveSetting, so each assignment persists immediately, even when the
 * value is unchanged.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class SettingData
{
	/// <summary>
	/// Excluded from JSON, so after loading it stays null until DataManager reassigns it.
	/// </summary>
	[JsonIgnore]
	public Action OnValueChanged;

	private int _CurrentLevel;
	private bool _hasLikeFanpage;
	/// <summary>
	/// Sound, music and notifications default to on for a new install; the other two default to
	/// false and 0.
	/// </summary>
	private bool _sound = true;
	private bool _music = true;
	private bool _notification = true;

	public int CurrentLevel
	{
		get { return _CurrentLevel; }
		set
		{
			_CurrentLevel = value;
			OnValueChanged?.Invoke();
		}
	}

	public bool HasLikeFanpage
	{
		get { return _hasLikeFanpage; }
		set
		{
			_hasLikeFanpage = value;
			OnValueChanged?.Invoke();
		}
	}

	public bool Sound
	{
		get { return _sound; }
		set
		{
			_sound = value;
			OnValueChanged?.Invoke();
		}
	}

	public bool Music
	{
		get { return _music; }
		set
		{
			_music = value;
			OnValueChanged?.Invoke();
		}
	}

	public bool Notification
	{
		get { return _notification; }
		set
		{
			_notification = value;
			OnValueChanged?.Invoke();
		}
	}
}
