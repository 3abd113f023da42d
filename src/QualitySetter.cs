/*
 * Selects a Unity quality level by name at startup, caps the frame rate at 120, and derives shader
 * LOD limits and effect settings from that level's name. UpdateQualitySetup reads the active
 * level's name, so Awake selects the level before calling it. Two LOD values are kept, one for
 * game scenes and one for all other scenes. Init hooks the loader's level-loaded event so that
 * Shader.globalMaximumLOD is reapplied with the matching value after each load.
 */
using System;
using System.Linq;
using UnityEngine;

public class QualitySetter : MonoBehaviourExt
{
	public bool tempFlag1 = true;

	/// <summary>
	/// Values for Shader.globalMaximumLOD. UpdateQualitySetup overwrites both, and UpdateShaderLOD
	/// picks one of them by scene type.
	/// </summary>
	private int _shaderLODGame = 600;

	private int _shaderLODHome = 600;

	public bool PostEffects { get; set; }

	public bool VREffect { get; set; }

	public bool EyeCandyOnScene { get; set; }

	public float DecalLayerCullDistance { get; private set; }

	public float EyeCandyLayerCullDistance { get; private set; }

	public bool DecalsOnScene { get; set; }

	public bool HitEffectsOnScene { get; set; }

	public bool ShellEffectsOnScene { get; set; }

	public bool ComplexShadows { get; set; }

	public bool HitSoundsOnScene { get; set; }

	public bool PrecacheSoundEffects { get; set; }

	public bool MuzzleFireLightEnabled { get; set; }

	public bool MuzzleFireFlaresEnabled { get; set; }

	public bool ElectroShockLightEnabled { get; set; }

	public bool ProjectedTexturesEnabled { get; set; }

	public bool AdvancedUIAnimations { get; set; }

	public bool ClearUICacheOnLoading { get; set; }

	public bool simplifiedHudUI { get; set; }

	public bool isTablet { get; private set; }

	public bool canSetMaxAntiAliasingOnMenu { get; private set; }

	public bool smokeInMainMenu { get; set; }

	public bool canCreateTutorialDarkEffect { get; private set; }

	public static bool PlayHavenEnabled = true;

	public static bool BurstlyEnabled = true;

	public static bool TapjoyVideoEnabled = true;

	public static bool FacebookEnabled = true;

	private void Awake()
	{
		LogTo("Other.Quality");
		Application.targetFrameRate = 120;
		SetupQualitySettings();
		UpdateQualitySetup();
	}

	public void Init(Loader loader)
	{
		loader.onLevelLoaded += OnLevelLoaded;
	}

	private void OnLevelLoaded(string l)
	{
		UpdateShaderLOD();
	}

	private void UpdateShaderLOD()
	{
		Shader.globalMaximumLOD = Loader.IsGameScene() ? _shaderLODGame : _shaderLODHome;
	}

	private void SetupQualitySettings()
	{
		SetupQualitySettingsAndroid();
	}

	private bool ContainsQuality(params string[] list)
	{
		// Compares each given name exactly and case-sensitively with the active level's name. An
		// empty list gives false.
		string currentName = QualitySettings.names[QualitySettings.GetQualityLevel()];
		for (int i = 0; i < list.Length; i++)
		{
			if (list[i] == currentName)
			{
				return true;
			}
		}
		return false;
	}

	private bool OffForQualities(params string[] list)
	{
		return !ContainsQuality(list);
	}

	private bool OnForQualities(params string[] list)
	{
		return ContainsQuality(list);
	}

	public void UpdateQualitySetup()
	{
		PostEffects = OnForQualities("PC&Mac");
		TimeControl.PhysicsFixedTimestep = 0.025f;
		DecalLayerCullDistance = 30f;
		EyeCandyLayerCullDistance = 30f;
		canCreateTutorialDarkEffect = true;
		// For example, "AndroidHigh" gives 500 in game scenes and 600 elsewhere, and any name not
		// listed gives 600 for both.
		string qualityName = QualitySettings.names[QualitySettings.GetQualityLevel()];
		if (qualityName == "iPad3" || qualityName == "iPhone5" || qualityName == "AndroidHigh" || qualityName == "AndroidHigh_NoVr" || qualityName == "PC&Mac")
		{
			_shaderLODGame = 500;
			_shaderLODHome = 600;
		}
		else
		{
			_shaderLODGame = 600;
			_shaderLODHome = 600;
		}
		// This check runs after the name-based choice, so a device whose model string contains
		// this text gets 500 for both limits, whatever the quality level.
		if (SystemInfo.deviceModel.Contains("SGH-I337"))
		{
			_shaderLODGame = 500;
			_shaderLODHome = 500;
		}
		// Applied at once so that the current scene gets the limit without waiting for the next
		// level load.
		UpdateShaderLOD();
	}

	private void SetupQualitySettingsEditor()
	{
		SetQualitySettingByName("PC&Mac");
		isTablet = false;
		canSetMaxAntiAliasingOnMenu = true;
	}

	private void SetupQualitySettingsAndroid()
	{
		if (AndroidQualitySettings.Quality == AndroidQuality.High)
		{
			SetQualitySettingByName("AndroidHigh");
		}
		else
		{
			SetQualitySettingByName("AndroidHigh");
		}
		isTablet = false;
		canSetMaxAntiAliasingOnMenu = false;
	}

	private void SetQualitySettingByName(string qualitySettingName)
	{
		// Linear search over QualitySettings.names. A name that is not found falls back to index
		// 0; for example, names [Low, AndroidHigh] give 1 for "AndroidHigh" and 0 for an unknown
		// name. Passing true lets Unity apply expensive changes as well.
		int index = 0;
		while (index < QualitySettings.names.Length && !QualitySettings.names[index].Equals(qualitySettingName))
		{
			index++;
		}
		if (index >= QualitySettings.names.Length)
		{
			index = 0;
		}
		QualitySettings.SetQualityLevel(index, true);
	}
}
