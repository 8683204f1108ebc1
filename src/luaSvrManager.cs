using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using SLua;
using UI.Controller;
using UnityEngine;

namespace sluaAux
{
	/// <summary>
	/// The Lua service: builds the Lua state, loads the listed scripts a few a frame, and keeps the
	/// window, proto message and dynamic-mono tables the scripts define.
	/// </summary>
	public class luaSvrManager : Utils.Singleton<luaSvrManager>
	{
		public static int _loadLuaPercent = 0;

		// The entry script lists the scripts to load and defines the tables below.
		private const string EntryScript = "main.lua";
		private const int LoadPerTick = 2;

		public bool IsLoaded = false;

		private LuaSvr _luaSvr;
		private LuaTable _luaProtoDefTbl;
		private LuaTable _luaWinsDef;
		private LuaTable _dynLuaMonoTbl;
		private List<string> _luaFiles = new List<string>();
		private int _loadIndex = 0;
		private string _ftpUrl = "";
		private bool _logState = false;

		public LuaSvr luaSvr { get { return _luaSvr; } }
		public LuaTable LuaProtoDefTbl { get { return _luaProtoDefTbl; } }
		public LuaTable LuaWinsDef { get { return _luaWinsDef; } }

		public void Awake()
		{
			initialize();
		}

		public void Update()
		{
			if (_luaSvr != null && !IsLoaded)
			{
				LoadLuaTick(LoadPerTick);
			}
		}

		public void initialize()
		{
			ReadSettings();
			if (string.IsNullOrEmpty(_ftpUrl))
				LuaState.loaderDelegate = scriptLoaderTool;
			else
				LuaState.loaderDelegate = scriptLoaderFromFTP;
			_luaSvr = new LuaSvr();
			_luaSvr.init(null, svrInitComplete);
		}

		// StreamingAssets/settings.txt: ftp=<address of the script server, empty for disk>, log=<true|false>
		private void ReadSettings()
		{
			_ftpUrl = "";
			_logState = false;
			foreach (string line in File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "settings.txt")))
			{
				string[] pair = line.Split(new char[] { '=' }, 2);
				if (pair.Length < 2 || line.StartsWith("#"))
					continue;
				if (pair[0].Trim() == "ftp")
					_ftpUrl = pair[1].Trim();
				else if (pair[0].Trim() == "log")
					_logState = pair[1].Trim() == "true";
			}
		}

		public LuaState GetLuaState()
		{
			return _luaSvr == null ? null : _luaSvr.luaState;
		}

		public void svrInitComplete()
		{
			loadLuaFile(EntryScript);
			_luaFiles.Clear();
			_loadIndex = 0;
			LuaTable files = GetLuaState()["LuaFiles"] as LuaTable;
			for (int i = 1; files != null && i <= files.length(); i++)
			{
				_luaFiles.Add((string)files[i]);
			}
		}

		/// <summary>
		/// Loads the next count listed scripts; after the last one the tables are taken and main runs.
		/// </summary>
		public void LoadLuaTick(int count)
		{
			for (int i = 0; i < count && _loadIndex < _luaFiles.Count; i++)
			{
				loadLuaFile(_luaFiles[_loadIndex]);
				_loadIndex++;
			}
			_loadLuaPercent = _luaFiles.Count == 0 ? 100 : _loadIndex * 100 / _luaFiles.Count;
			if (_loadIndex >= _luaFiles.Count && !IsLoaded)
			{
				InitLuaData();
				SetLuaLoaded();
			}
		}

		public void InitLuaData()
		{
			_luaWinsDef = GetLuaState()["WinsDef"] as LuaTable;
			_luaProtoDefTbl = GetLuaState()["ProtoMsgDef"] as LuaTable;
			_dynLuaMonoTbl = GetLuaState()["DynLuaMono"] as LuaTable;
		}

		public void SetLuaLoaded()
		{
			IsLoaded = true;
			LuaFunction main = GetLuaState().getFunction("main");
			if (main != null)
				main.call();
		}

		/// <summary>
		/// The script bound to that object name, "" when none.
		/// </summary>
		public string getDynLuaMono(string objectName)
		{
			object script = _dynLuaMonoTbl == null ? null : _dynLuaMonoTbl[objectName];
			return script == null ? "" : (string)script;
		}

		public LuaTable getLuaProtoMsgDef(string name)
		{
			return _luaProtoDefTbl[name] as LuaTable;
		}

		public LuaTable getLuaProtoMsgDef(int id)
		{
			foreach (KeyValuePair<object, object> pair in _luaProtoDefTbl)
			{
				LuaTable def = pair.Value as LuaTable;
				if (def != null && Convert.ToInt32(def["id"]) == id)
					return def;
			}
			return null;
		}

		public LuaTable getLuaWinDef(string name)
		{
			LuaTable def = _luaWinsDef[name] as LuaTable;
			if (def == null)
				throw new ArgumentException("unknown window " + name);
			return def;
		}

		public WindowLevel GetLuaWinLevel(string name)
		{
			return (WindowLevel)Convert.ToInt32(getLuaWinDef(name)["level"]);
		}

		public string GetLuaWinPrefabPath(string name)
		{
			return (string)getLuaWinDef(name)["prefab"];
		}

		public bool GetLuaAddScene(string name)
		{
			return true.Equals(getLuaWinDef(name)["addScene"]);
		}

		public void loadLuaFile(string path)
		{
			GetLuaState().doFile(path);
		}

		/// <summary>
		/// Runs a skill script and returns the table it defines under name.
		/// </summary>
		public LuaTable loadSkillLuaFile(string file, string name)
		{
			loadLuaFile(file);
			return GetLuaState()[name] as LuaTable;
		}

		public LuaTable getLuaModuleData(string module)
		{
			return GetLuaState()[module] as LuaTable;
		}

		/// <summary>
		/// Every script passes here before it runs. The shipped scripts are plain text and go on
		/// unchanged; no decoder is written for hidden ones.
		/// </summary>
		public byte[] getEncryptBytes(byte[] bytes)
		{
			return bytes;
		}

		public byte[] scriptLoaderTool(string file)
		{
			string path = Path.Combine(Application.streamingAssetsPath, "luaScripts", file);
			if (!File.Exists(path))
				return null;
			return getEncryptBytes(File.ReadAllBytes(path));
		}

		public byte[] scriptLoaderFromFTP(string file)
		{
#pragma warning disable SYSLIB0014
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(new Uri(_ftpUrl), file));
#pragma warning restore SYSLIB0014
			request.Method = WebRequestMethods.Ftp.DownloadFile;
			using (WebResponse response = request.GetResponse())
			using (MemoryStream bytes = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(bytes);
				return getEncryptBytes(bytes.ToArray());
			}
		}

		/// <summary>
		/// Fetches the file from the FTP server, runs it and returns what it returns.
		/// </summary>
		public object doHotScript(string file)
		{
			object ret;
			GetLuaState().doBuffer(scriptLoaderFromFTP(file), "@" + file, out ret);
			return ret;
		}

		public bool GetLogState()
		{
			return _logState;
		}

		public void reload()
		{
			clear();
			initialize();
		}

		public void clear()
		{
			if (_luaSvr != null)
				_luaSvr.luaState.Dispose();
			_luaSvr = null;
			_luaProtoDefTbl = null;
			_luaWinsDef = null;
			_dynLuaMonoTbl = null;
			_luaFiles.Clear();
			_loadIndex = 0;
			IsLoaded = false;
			_loadLuaPercent = 0;
		}
	}
}
