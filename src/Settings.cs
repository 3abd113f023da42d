/*
 * Holds player options in a serializable SavedData record that is stored as XML, plus runtime-only
 * debug flags. Most setters write into _data and raise onSettingsChanged, but none of them call
 * Save. Awake loads the file, writes it straight back, and then pushes the volumes to the sound
 * manager. Several control options are derived from AlternativeControls instead of from their own
 * stored fields, and some options return fixed values.
 */
using System;
using Zenmetor.Localization;
using Zenmetor.SoundManager;
using ProtoTiles;
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class Settings : MonoBehaviourExt
{
	[Serializable]
	public class SavedData
	{
		public bool MiniZombieControls;

		public bool InvertYAxis;

		public bool TapToCover;

		public bool HoldToCover;

		public bool AutoFire;

		public bool AutoRotate;

		public bool SwipeToChangeCover;

		public bool AutoChangeCovers;

		public bool AutoSnap;

		public bool TwoZonesControls;

		public bool MaintainSignIn;

		public string MainLocale;

		public float Sensitivity = 1f;

		public float SoundVolume = 1f;

		public float MusicVolume = 0.5f;

		public bool Notifications = true;

		public float FireStateFov = 30f;

		public bool LimitedActivePauseTime = true;

		/// <summary>
		/// Not stored in the XML, so a freshly built SavedData keeps its initializer value of true.
		/// </summary>
		[XmlIgnore]
		public bool AlternativeControls = true;
	}

	public bool InvulnerablePlayer;

	public bool ZombieAnimations = true;

	public bool ZombieRender = true;

	public bool ZombieUpdate = true;

	public int ZombieSkinQuality;

	/// <summary>
	/// Starts with the field defaults. Load replaces it only if reading succeeds.
	/// </summary>
	private SavedData _data = new SavedData();

	public bool SwipeBlocksInput;

	public float DragFilterDamping = 0.32f;

	public float DragFilterStart = 0.25f;

	public float Sensitivity
	{
		get
		{
			return _data.Sensitivity;
		}
		set
		{
			_data.Sensitivity = value;
		}
	}

	public float SoundVolume
	{
		get
		{
			return _data.SoundVolume;
		}
		set
		{
			_data.SoundVolume = value;
			this.onSettingsChanged();
		}
	}

	public float MusicVolume
	{
		get
		{
			return _data.MusicVolume;
		}
		set
		{
			_data.MusicVolume = value;
			this.onSettingsChanged();
		}
	}

	public bool Notifications
	{
		get
		{
			return _data.Notifications;
		}
		set
		{
			_data.Notifications = value;
			// Besides storing the value, this toggles the notification manager and logs the change
			// to both analytics loggers on every set, including when the value is unchanged.
			ANotificationManager.SetEnabled(value);
			string eventName = "NOTIFICATION_SETTING_CHANGED";
			AStats.Kontagent.LogEvent(eventName, new string[]
			{
				"DCP",
				null,
				null,
				null,
				null
			});
			AStats.Nanigans.LogEvent(eventName, string.Empty);
			this.onSettingsChanged();
		}
	}

	public float FireStateFov
	{
		get
		{
			return _data.FireStateFov;
		}
		set
		{
			_data.FireStateFov = value;
			this.onSettingsChanged();
		}
	}

	public bool InvertYAxis
	{
		get
		{
			return _data.InvertYAxis;
		}
		set
		{
			_data.InvertYAxis = value;
			this.onSettingsChanged();
		}
	}

	public bool TapToCover
	{
		get
		{
			// TapToCover and HoldToCover are computed from AlternativeControls and not from their
			// stored fields, so they are always opposites.
			return !_data.AlternativeControls;
		}
	}

	public bool HoldToCover
	{
		get
		{
			return _data.AlternativeControls;
		}
	}

	public bool AutoFire
	{
		get
		{
			return _data.AlternativeControls;
		}
	}

	public bool AutoRotate
	{
		get
		{
			// True only when both the stored flag and HoldToCover (that is, AlternativeControls)
			// are true.
			return _data.AutoRotate && HoldToCover;
		}
		set
		{
			_data.AutoRotate = value;
			this.onSettingsChanged();
		}
	}

	public bool SwipeToChangeCover
	{
		get
		{
			return false;
		}
	}

	public bool AutoChangeCovers
	{
		get
		{
			return _data.AutoChangeCovers;
		}
		set
		{
			_data.AutoChangeCovers = value;
			this.onSettingsChanged();
		}
	}

	public bool HoldToUseActivePause
	{
		get
		{
			return false;
		}
	}

	public bool LimitedActivePauseTime
	{
		get
		{
			return true;
		}
	}

	public bool AlternativeControls
	{
		get
		{
			return _data.AlternativeControls;
		}
		set
		{
			_data.AlternativeControls = value;
			this.onSettingsChanged();
		}
	}

	public bool AutoSnap
	{
		get
		{
			return !AlternativeControls;
		}
	}

	public bool TwoZonesControls
	{
		get
		{
			return AlternativeControls;
		}
	}

	public bool MaintainSignIn
	{
		get
		{
			return _data.MaintainSignIn;
		}
		set
		{
			_data.MaintainSignIn = value;
			this.onSettingsChanged();
		}
	}

	public string MainLocale
	{
		get
		{
			// Filled lazily from Strings.Locale when the value is null or empty. Because it is
			// kept in _data, a later Save writes it out.
			if (string.IsNullOrEmpty(_data.MainLocale))
			{
				_data.MainLocale = Strings.Locale;
			}
			return _data.MainLocale;
		}
	}

	/// <summary>
	/// Starting with an empty delegate lets setters invoke the event without a null check when
	/// nothing has subscribed.
	/// </summary>
	public event Action onSettingsChanged = delegate
	{
	};

	public float GetCameraSensitivity()
	{
		float sensitivity = _data.Sensitivity;
		// Values s and 2−s map to reciprocals around 1. For example, 1.5 gives 1 + 0.5·4 = 3, 0.5
		// gives 1/(1 + 0.5·4) = 1/3, and 1 gives 1.
		return sensitivity > 1f ? 1f + (sensitivity - 1f) * 4f : 1f / (1f + (1f - sensitivity) * 4f);
	}

	private void Load()
	{
		try
		{
			string path = Path.Combine(StorageManager.PersistentDataPath, Const.SettingsFileName);
			// Any exception is swallowed and _data keeps its previous values. In that case the
			// notification state is not applied here.
			_data = (SavedData)StorageManager.ReadXmlFromLocation(path, _data.GetType());
			ANotificationManager.SetEnabled(_data.Notifications);
		}
		catch (Exception)
		{
		}
	}

	public void Save()
	{
		StorageManager.WriteXml(Const.SettingsFileName, _data);
	}

	private void Awake()
	{
		LogTo("Other.Settings");
		Load();
		// Writing straight back after Load creates the file with default values when none could be
		// read.
		Save();
		this.onSettingsChanged += UpdateVolume;
		// Called once directly, because subscribing alone would apply volumes only at the next
		// change. UpdateVolume does nothing if no SoundManager instance exists yet.
		UpdateVolume();
	}

	private void UpdateVolume()
	{
		if (SoundManager.Instance != null)
		{
			SoundManager.Instance.VolumeSounds = SoundVolume;
			SoundManager.Instance.VolumeMusic = MusicVolume;
		}
	}
}
