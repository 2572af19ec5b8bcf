/*
 * Renders a level's grid and environment once into the shared background texture. Loading stops
 * game time, reads the level's JSON from streaming assets, loads it into HexGrid and
 * EnvironmentManager, waits a second, then renders the camera into BackgroundRenderTexture's
 * texture for one frame and detaches it.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace TimeManagerEngine
{
	public class BackTextureManager : wqLocalSingletonBehaviour<BackTextureManager>
	{
		public Camera backTextureCamera;

		public tk2dCamera backTK2dCamera;

		private LDLevel levelData = new LDLevel();

		public void StartCreatingTexture()
		{
			StartCoroutine(Loading());
		}

		private IEnumerator Loading()
		{
			AppTimer.I.gameTimeScale = 0f;
			string json = string.Empty;
			// The D2 format pads to two digits, so level 7 reads Levels/level_07.txt.
			string filePath = Path.Combine(Application.streamingAssetsPath, "Levels/level_" + Player.I.CurrentLevel.ToString("D2") + ".txt");
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (!filePath.Contains("://"))
				{
					filePath = "file://" + filePath;
				}
				WWW www = new WWW(filePath);
				yield return www;
				json = www.text;
			}
			else
			{
				json = File.ReadAllText(filePath);
			}
			levelData.Clear();
			LoadLevel(json);
			yield return new WaitForSeconds(1f);
			backTextureCamera.targetTexture = BackgroundRenderTexture.I.backRTexture;
			backTextureCamera.gameObject.SetActive(true);
			yield return new WaitForEndOfFrame();
			backTextureCamera.Render();
			backTextureCamera.gameObject.SetActive(false);
			backTextureCamera.targetTexture = null;
		}

		private void LoadLevel(string json)
		{
			levelData = JsonConvert.DeserializeObject<LDLevel>(json);
			HexGrid.I.LoadData(levelData.grid_cells);
			EnvironmentManager.I.LoadData(levelData.env_objects);
		}
	}
}
