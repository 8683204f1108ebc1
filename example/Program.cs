// The host's part: plays Unity loading the start scene, one GameObject with StartUpScene, and
// runs frames until the first scene is current.
using System;
using UnityEngine;

GameObject startUp = new GameObject("StartUp");
startUp.AddComponent<Scene.StartUpScene>();
for (int frame = 0; frame < 300 && Scene.GameSceneManager.getInstance().CurSceneObject == null; frame++)
{
	Engine.RunFrame(1f / 30);
	Debug.Log("frame " + Time.frameCount + ": lua " + sluaAux.luaSvrManager._loadLuaPercent + "%, scene load " + Scene.GameSceneManager.getInstance().LoadProcess);
}
Debug.Log("current scene: " + Scene.GameSceneManager.sCurSenceName);
return Scene.GameSceneManager.sCurSenceName == "" ? 1 : 0;
