-- Entry script: the scripts to load, the window, proto message and dynamic-mono tables, and main.
LuaFiles = { "game.lua" }

-- level: UI.Controller.WindowLevel (0 Normal, 1 Popup, 2 Top)
WinsDef = {
	MainWin = { level = 0, prefab = "Prefabs/UI/MainWin", addScene = true },
	TipWin = { level = 2, prefab = "Prefabs/UI/TipWin", addScene = false },
}

ProtoMsgDef = {
	Login = { id = 1001, name = "Login" },
	HeroList = { id = 1002, name = "HeroList" },
}

DynLuaMono = {
	CoinPanel = "CoinPanel",
}

function main()
	Game.Start()
end
