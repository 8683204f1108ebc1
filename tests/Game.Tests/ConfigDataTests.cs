/*
 * Checks ConfigDataMgr, the singleton that loads the game's config tables from files under the
 * streaming assets path, and the typed item classes it fills. FreshMgr destroys and recreates the
 * singleton so each test starts with nothing loaded. Items parse SecurityElement rows whose
 * attributes hold the column values. Tests cover load progress, typed fields, missing and
 * malformed values, culture, clearing, reloading and access from Lua.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using UnityEngine;
using Xunit;

public class ConfigDataTests : EngineTest
{
	private static ConfigDataMgr FreshMgr()
	{
		ConfigDataMgr.getInstance().DestroyInstance();
		return ConfigDataMgr.getInstance();
	}

	[Fact]
	public void LoadsEveryTableWithTypedValues()
	{
		ConfigDataMgr mgr = FreshMgr();
		// Progress is 0 before initialize and 1 after it, so initialize loads every table before
		// returning.
		Assert.Equal(0f, mgr.GetConfigLoadProcess());
		Assert.False(mgr.IsAllConfigLoaded());
		mgr.initialize();
		Assert.Equal(1f, mgr.GetConfigLoadProcess());
		Assert.True(mgr.IsAllConfigLoaded());

		HeroBaseConfigItem hero = ((HeroBaseConfig)mgr.GetData(ConfigDataType.HeroBase)).GetItem("1");
		Assert.Equal("Knight", hero.name);
		Assert.Equal("A sworn guard & shield", hero.desc);
		Assert.Equal(101, hero.mode1);
		Assert.Equal(1.25f, hero.scale);
		// The item's indexer also reads a column by name, here as a float.
		Assert.Equal(3.5f, hero["move_speed"]);

		MagicConfigItem magic = ((MagicConfig)mgr.GetData(ConfigDataType.Magic)).GetItem("1002");
		Assert.Equal("Ice shard", magic.desc);
		Assert.Equal(0.75f, magic.hurt_skill);
		Assert.Equal(100, magic.status_pro);

		SkillBaseConfigItem skill = ((SkillBaseConfig)mgr.GetData(ConfigDataType.SkillBase)).GetItem("2001");
		Assert.Equal("Volley", skill.name);
		Assert.Equal(12f, skill.view);
		Assert.Equal(5, skill.cooling);

		ElementConfig elements = (ElementConfig)mgr.GetData(ConfigDataType.Element);
		Assert.Equal(3, elements.Count);
		Assert.Equal("water", elements.GetItem("water").key);
	}

	[Fact]
	public void LuaLoadsAndReadsTheTables()
	{
		FreshMgr();
		SLua.LuaState lua = StartLua();
		SLua.LuaTable result = (SLua.LuaTable)lua.doString(@"
			local before = ConfigDataMgr:IsAllConfigLoaded()
			ConfigDataMgr:initialize()
			return { ConfigDataMgr:IsAllConfigLoaded(), ConfigDataMgr:GetConfigLoadProcess(), ConfigDataMgr:GetData(1), before }");
		// Lua numbers come back as double, so progress reads as 1.0. GetData(1) in Lua returns the
		// very MagicConfig that C# gets for ConfigDataType.Magic.
		Assert.Equal(true, result[1]);
		Assert.Equal(1.0, result[2]);
		Assert.IsType<MagicConfig>(result[3]);
		Assert.Equal(false, result[4]);
		Assert.Same(ConfigDataMgr.getInstance().GetData(ConfigDataType.Magic), result[3]);
	}

	[Fact]
	public void MissingIntegerReadsZeroAndNonIntegerFails()
	{
		SecurityElement row = new SecurityElement("item");
		row.AddAttribute("key", "9");
		row.AddAttribute("scale", "2.5");
		HeroBaseConfigItem hero = new HeroBaseConfigItem();
		hero.Parse(row);
		// Columns missing from the row leave ints and floats at 0 and strings null. An integer
		// column holding "1.5" makes the whole Parse throw FormatException.
		Assert.Equal(0, hero.isopen);
		Assert.Equal(0f, hero.BattleScore_Weight);
		Assert.Null(hero.name);

		row.AddAttribute("goal", "1.5");
		Assert.Throws<FormatException>(() => new MagicConfigItem().Parse(row));
	}

	[Fact]
	public void DecimalsReadTheSameUnderAnyCulture()
	{
		CultureInfo before = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// With a comma as the decimal mark, "2.5" must still read as 2.5, so parsing cannot depend
		// on the current culture. The finally restores the thread's culture for later tests.
		CultureInfo.CurrentCulture = comma;
		try
		{
			SecurityElement row = new SecurityElement("item");
			row.AddAttribute("scale", "2.5");
			row.AddAttribute("hurt_skill", "0.75");
			row.AddAttribute("view", "12.5");
			HeroBaseConfigItem hero = new HeroBaseConfigItem();
			hero.Parse(row);
			MagicConfigItem magic = new MagicConfigItem();
			magic.Parse(row);
			SkillBaseConfigItem skill = new SkillBaseConfigItem();
			skill.Parse(row);
			Assert.Equal(2.5f, hero.scale);
			Assert.Equal(0.75f, magic.hurt_skill);
			Assert.Equal(12.5f, skill.view);
		}
		finally
		{
			CultureInfo.CurrentCulture = before;
		}
	}

	[Fact]
	public void ClearAllThenGetDataGivesNothing()
	{
		ConfigDataMgr mgr = FreshMgr();
		mgr.initialize();
		mgr.ClearAll();
		// ClearAll drops every table and sets progress back to 0.
		Assert.Null(mgr.GetData(ConfigDataType.HeroBase));
		Assert.Equal(0f, mgr.GetConfigLoadProcess());
	}

	[Fact]
	public void ReloadReadsChangedFiles()
	{
		string file = Path.Combine(Application.streamingAssetsPath, "export_xml/element_config.bytes");
		string original = File.ReadAllText(file);
		try
		{
			ConfigDataMgr mgr = FreshMgr();
			mgr.initialize();
			// The file changes after loading. ReloadConfigData then refreshes the ElementConfig
			// object fetched earlier in place, not a new one. The finally puts the shared file
			// back.
			File.WriteAllText(file, original.Replace("wind", "earth"));
			ElementConfig elements = (ElementConfig)mgr.GetData(ConfigDataType.Element);
			Assert.NotNull(elements.GetItem("wind"));
			mgr.ReloadConfigData();
			Assert.Null(elements.GetItem("wind"));
			Assert.NotNull(elements.GetItem("earth"));
		}
		finally
		{
			File.WriteAllText(file, original);
		}
	}
}
