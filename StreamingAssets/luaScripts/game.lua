-- Boots the game once every script is loaded.
Game = { FirstScene = "Main" }

function Game.Log(msg)
	if sluaAux.luaSvrManager:GetLogState() then
		print("[lua] " .. msg)
	end
end

function Game.Start()
	ConfigDataMgr:initialize()
	Game.Log("config loaded: " .. tostring(ConfigDataMgr:IsAllConfigLoaded()))
	Scene.GameSceneManager:ChangeToScene(Game.FirstScene)
	Game.Log("changing to " .. Scene.GameSceneManager.changeToSence)
end
