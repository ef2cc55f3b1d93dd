/*
 * Records and plays back a level. While the game is PLAYING, FixedUpdate samples every object in
 * ReplayObjectList into a ReplayFrame, at most once per frameSpan of level time, and keeps a
 * rolling buffer of up to 2700 frames. During replay, FixedUpdate advances replayTime and applies
 * the frame at replayIndex to each object, rewinding through InitReplay at the end. InitReplay has
 * to run first, because it picks the start frame, pauses time, swaps weather for replay versions
 * and gathers the ReplayCamera list used by the camera methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level_Replay : Level
{
	protected float replayTime;

	protected float lastReplayFrame;

	public int replayIndex;

	protected List<ReplayCamera> replayCameras;

	protected float lastFrame;

	/// <summary>
	/// The value -2 means no camera has been chosen yet, -1 means the follow view on MainCamera,
	/// and 0 or more indexes replayCameras.
	/// </summary>
	protected int replayCameraIndex = -2;

	/// <summary>
	/// Seconds between recorded or applied frames, roughly 30 per second, which matches the
	/// division by 30 in InitReplay.
	/// </summary>
	protected float frameSpan = 0.0334f;

	protected List<ReplayFrame> replayFrames = new List<ReplayFrame>();

	public int ReplayFrameCount
	{
		get
		{
			return this.replayFrames.Count;
		}
	}

	public ReplayCamera ActiveReplayCamera
	{
		get
		{
			// Returns null for the follow view.
			if (this.replayCameraIndex == -1)
			{
				return null;
			}
			return this.replayCameras[this.replayCameraIndex];
		}
	}

	protected override void FixedUpdate()
	{
		if (Master.Replay)
		{
			this.replayTime += Time.deltaTime;
			// A frame is applied only once more than frameSpan of replayTime has passed since the
			// last applied frame.
			if (this.replayTime - this.lastReplayFrame > this.frameSpan)
			{
				this.lastReplayFrame = this.replayTime;
				foreach (GameObject replayObject in this.ReplayObjectList)
				{
					// Objects that have no entry in this frame keep their current state.
					if (this.replayFrames[this.replayIndex].ObjectFrames.ContainsKey(replayObject))
					{
						replayObject.GetComponent<ReplayObject>().SetReplayFrame(this.replayFrames[this.replayIndex].ObjectFrames[replayObject]);
					}
				}
				// On the last frame, playback rewinds to the first frame, and if the replay menu
				// is the active view it is sent RecStop.
				if (this.replayIndex == this.replayFrames.Count - 1)
				{
					this.InitReplay(0);
					MenuViewReplay menuViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
					if (menuViewReplay != null)
					{
						menuViewReplay.RecStop();
					}
				}
				else
				{
					this.replayIndex++;
				}
				if (this.replayCameraIndex > -1)
				{
					this.replayCameras[this.replayCameraIndex].AnimationStep();
				}
			}
		}
		else if (Master.GameState == eGameState.PLAYING)
		{
			if (this.levelTime - this.lastFrame > this.frameSpan)
			{
				this.lastFrame = this.levelTime;
				// The buffer rolls: once 2700 frames are held, the oldest is dropped before a new
				// one is added. At 0.0334 s per frame, that keeps about the last 90 seconds.
				if (this.replayFrames.Count == 2700)
				{
					this.replayFrames.RemoveAt(0);
				}
				ReplayFrame replayFrame = new ReplayFrame();
				foreach (GameObject replayObject in this.ReplayObjectList)
				{
					replayFrame.ObjectFrames.Add(replayObject, replayObject.GetComponent<ReplayObject>().RecordReplayFrame());
				}
				this.replayFrames.Add(replayFrame);
			}
			// The base level update runs only while playing, never during replay.
			base.FixedUpdate();
		}
	}

	public int GetReplayFramesCount()
	{
		return this.replayFrames.Count;
	}

	public override void InitReplay(int index)
	{
		// The index selects a fifth of the recording. With 2700 frames and index 2, replayIndex is
		// floor(2700 / 5 * 2) = 1080.
		this.replayIndex = Mathf.FloorToInt((float)this.ReplayFrameCount / 5f * (float)index);
		this.GUIMessage.Stop();
		// Live weather effects, found by their clone names, are destroyed and replaced with replay
		// prefabs loaded from Resources.
		GameObject weather = GameObject.Find("Rain(Clone)");
		if (weather != null)
		{
			UnityEngine.Object.Destroy(weather);
			UnityEngine.Object.Instantiate(Resources.Load("Scene/RainReplay"));
		}
		weather = GameObject.Find("Snow(Clone)");
		if (weather != null)
		{
			UnityEngine.Object.Destroy(weather);
			UnityEngine.Object.Instantiate(Resources.Load("Scene/SnowReplay"));
		}
		weather = GameObject.Find("Storm(Clone)");
		if (weather != null)
		{
			UnityEngine.Object.Destroy(weather);
			UnityEngine.Object.Instantiate(Resources.Load("Scene/StormReplay"));
		}
		// Time is frozen here even when there are no frames. StartReplay or PlayPauseReplay sets
		// it back to 1.
		Time.timeScale = 0f;
		if (this.replayFrames.Count == 0)
		{
			return;
		}
		this.ActiveAircraft.enabled = false;
		foreach (GameObject replayObject in this.ReplayObjectList)
		{
			if (this.replayFrames[this.replayIndex].ObjectFrames.ContainsKey(replayObject))
			{
				replayObject.GetComponent<ReplayObject>().InitReplay(this.replayFrames[this.replayIndex].ObjectFrames[replayObject]);
			}
		}
		if (!WeatherSet.ActiveWeatherSet.Lights)
		{
			foreach (GameObject landingLight in GameObject.FindGameObjectsWithTag("LandingLights"))
			{
				landingLight.SetActive(false);
			}
		}
		if (QualitySettings.GetQualityLevel() == 0)
		{
			foreach (GameObject landingLight in GameObject.FindGameObjectsWithTag("LandingLights"))
			{
				foreach (Light light in landingLight.GetComponentsInChildren<Light>())
				{
					light.enabled = false;
				}
			}
		}
		this.replayCameras = new List<ReplayCamera>();
		foreach (UnityEngine.Object cameraObject in UnityEngine.Object.FindObjectsOfType(typeof(ReplayCamera)))
		{
			this.replayCameras.Add(cameraObject as ReplayCamera);
		}
		for (int j = 0; j < this.replayCameras.Count; j++)
		{
			// An Important camera is auto-selected only while the index still holds its initial
			// -2, so later calls keep the current choice. If no camera is Important, -2 reaches
			// SetReplayCamera and falls through to the follow view.
			if (this.replayCameras[j].Important && this.replayCameraIndex == -2)
			{
				this.replayCameraIndex = j;
				break;
			}
		}
		this.SetReplayCamera(this.replayCameraIndex);
		InputManager.ActiveInputManager.ResetView(true);
		// Converts the frame index to seconds at 30 frames per second, so index 1080 starts at 36
		// s. Setting both fields equal makes the next frame wait a full frameSpan.
		this.lastReplayFrame = (float)this.replayIndex / 30f;
		this.replayTime = (float)this.replayIndex / 30f;
	}

	public void SetReplayCamera(string cameraName)
	{
		// If no camera has the given name, replayCameraIndex is unchanged and the current camera
		// is applied again.
		for (int i = 0; i < this.replayCameras.Count; i++)
		{
			if (this.replayCameras[i].ReplayCameraName == cameraName)
			{
				this.replayCameraIndex = i;
				break;
			}
		}
		this.SetReplayCamera(this.replayCameraIndex);
	}

	public override void StartReplay()
	{
		if (this.replayFrames.Count == 0)
		{
			return;
		}
		this.ActiveAircraft.ReplayPauseChanged(false);
		Time.timeScale = 1f;
	}

	public override void PlayPauseReplay()
	{
		if (this.replayFrames.Count == 0)
		{
			return;
		}
		// Inside a replay, this toggles between paused (timeScale 0) and running (timeScale 1) and
		// tells the aircraft which state it is in. Outside a replay it does nothing.
		if (Master.Replay)
		{
			if (Time.timeScale == 1f)
			{
				Time.timeScale = 0f;
				this.ActiveAircraft.ReplayPauseChanged(true);
			}
			else
			{
				if (!Master.Replay)
				{
					Level.ActiveLevel.InitReplay(0);
				}
				Time.timeScale = 1f;
				this.ActiveAircraft.ReplayPauseChanged(false);
			}
		}
	}

	public override void StopReplay()
	{
		if (this.replayFrames.Count == 0)
		{
			return;
		}
		if (Master.Replay)
		{
			Time.timeScale = 0f;
			this.ActiveAircraft.ReplayPauseChanged(true);
		}
	}

	public override void SetReplayCamera(int Index)
	{
		// Every replay camera is disabled first, so at most the chosen one ends up enabled.
		foreach (ReplayCamera replayCamera in this.replayCameras)
		{
			replayCamera.enabled = false;
		}
		if (Index >= 0)
		{
			this.replayCameraIndex = Index;
			this.replayCameras[this.replayCameraIndex].enabled = true;
			if (QualitySet.RealtimeShadows)
			{
				base.Shadow.GetComponent<ShadowFollow>().SetLowShadow(this.replayCameras[this.replayCameraIndex].UseLowShadows);
			}
		}
		else
		{
			// A negative index selects the follow view. MainCamera is reparented to CameraGroup
			// with a zeroed local transform, a 60 degree field of view, a 0.5 near plane and the
			// full culling mask.
			if (QualitySet.RealtimeShadows)
			{
				base.Shadow.GetComponent<ShadowFollow>().SetLowShadow(false);
			}
			this.MainCamera.transform.parent = this.CameraGroup.transform;
			this.MainCamera.transform.localPosition = Vector3.zero;
			this.MainCamera.transform.localEulerAngles = Vector3.zero;
			this.MainCamera.camera.fieldOfView = 60f;
			this.replayCameraIndex = -1;
			this.MainCamera.camera.nearClipPlane = 0.5f;
			this.MainCamera.camera.cullingMask = Manager.instance.MainCameraFullMask;
			this.AircraftCamera.SetActive(false);
			MenuViewReplay menuViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
			if (menuViewReplay != null)
			{
				menuViewReplay.CameraTitle.text = "FOLLOW";
			}
		}
		GameObject.Find("Sun").light.enabled = false;
		GameObject.Find("Sun").light.enabled = true;
		InputManager.ActiveInputManager.ResetView(true);
	}

	public override void NextReplayCamera()
	{
		int mask = 40960;
		if (this.replayFrames.Count == 0)
		{
			return;
		}
		bool found = false;
		// The search covers only cameras after the current one. From the follow view (-1) it
		// starts at 0, so repeated calls cycle through the cameras and back to follow.
		for (int i = this.replayCameraIndex + 1; i < this.replayCameras.Count; i++)
		{
			ReplayCamera replayCamera = this.replayCameras[i];
			float distance = Vector3.Distance(replayCamera.transform.position, this.replayFrames[this.replayIndex].ObjectFrames[this.ActiveAircraft.gameObject].Position);
			// A camera qualifies when it is under 2000 units from the aircraft's position in the
			// current frame, or when it is marked AlwaysInclude.
			if (replayCamera != null && (distance < 2000f || replayCamera.AlwaysInclude))
			{
				Ray ray = new Ray(replayCamera.transform.position, this.replayFrames[this.replayIndex].ObjectFrames[this.ActiveAircraft.gameObject].Position - replayCamera.transform.position);
				RaycastHit hit;
				// Within 100 units a camera is accepted outright. Farther away, it is accepted
				// only if a raycast on the mask layers hits nothing before reaching the aircraft.
				if (distance < 100f || !Physics.Raycast(ray, out hit, distance, mask))
				{
					this.SetReplayCamera(i);
					found = true;
					break;
				}
			}
		}
		// If no qualifying camera follows the current one, the view falls back to follow.
		if (!found)
		{
			this.SetReplayCamera(-1);
		}
	}
}
