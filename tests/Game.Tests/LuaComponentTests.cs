/*
 * Drives components from Lua through the SLua bindings. Each test gets a fresh Lua state from
 * StartLua, places GameObjects or components in globals through the state's indexer, runs scripts
 * with Run and checks the results from C#. Lua numbers return as double, so expected numbers are
 * written as 5.0 or 1.0.
 */
using System;
using System.IO;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LuaComponentTests : EngineTest
{
	private readonly LuaState _lua = StartLua();

	private object Run(string script) { return _lua.doString(script); }

	[Fact]
	public void SortingOrderFromLuaThenReset()
	{
		GameObject effect = Make("effect", typeof(SpriteRenderer));
		GameObject child = new GameObject("ui", typeof(Canvas));
		child.transform.SetParent(effect.transform);
		child.GetComponent<Canvas>().sortingOrder = 2;
		GameObject window = Make("window", typeof(Canvas));
		window.GetComponent<Canvas>().sortingOrder = 10;
		_lua["effect"] = effect;
		_lua["window"] = window;

		// The renderer and the child canvas both end at 18, counting from the window's 10, and the
		// child gets overrideSorting. offset reads back as 5, which the next asserts equal
		// Level.Middle.
		Assert.Equal(5.0, Run("local s = SortingOrderMono.Get(effect) s.offset = 5 s:SetOffset(3, window) return SortingOrderMono.Get(effect).offset"));
		Assert.Equal(18, effect.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(18, child.GetComponent<Canvas>().sortingOrder);
		Assert.True(child.GetComponent<Canvas>().overrideSorting);
		Assert.Equal(SortingOrderMono.Level.Middle, effect.GetComponent<SortingOrderMono>().offset);

		Run("SortingOrderMono.Get(effect):SetOffset(1, window) SortingOrderMono.Get(effect):Reset()");
		// Reset restores the orders from before SetOffset: 0 for the renderer and 2 for the child
		// canvas.
		Assert.Equal(0, effect.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(2, child.GetComponent<Canvas>().sortingOrder);
	}

	[Fact]
	public void ClockRunsPausesAndRestartsFromLua()
	{
		GameObject label = Make("clock", typeof(Text));
		_lua["clock"] = label.AddComponent<Timekeeping>();
		Run("clock.reservedDecimal = 2 clock:SetCurrentTime(1.234) clock:Play()");
		// With two decimals, 1.234 shows as "1.23". Five 0.1 s frames then give 1.73.
		Assert.Equal("1.23", label.GetComponent<Text>().text);
		Frames(5, 0.1f);
		Assert.Equal(1.73, (double)Run("return clock:GetCurrentTime()"), 2);
		Assert.Equal("1.73", label.GetComponent<Text>().text);

		// Paused, five frames add nothing; one more frame after Play moves 1.73 to 1.83.
		Run("clock:Pasue()");
		Frames(5, 0.1f);
		Run("clock:Play()");
		Frames(1, 0.1f);
		Assert.Equal(1.83, (double)Run("return clock:GetCurrentTime()"), 2);

		Run("clock:ReStart() clock.reservedDecimal = 0");
		Frames(3, 0.25f);
		Assert.Equal(1.0, Run("return clock:GetCurrentTime()"));
		Assert.Equal(0.0, Run("return clock.reservedDecimal"));
	}

	// Plays heard over the frames: a blank clip plays for the frame it starts in.
	private static int Plays(AudioSource source, int frames)
	{
		// A source already playing counts as one play, so a three-play loop counts 3 over 30
		// frames.
		int plays = source.isPlaying ? 1 : 0;
		for (int i = 0; i < frames; i++)
		{
			Frames(1, 0.1f);
			if (source.isPlaying)
				plays++;
		}
		return plays;
	}

	[Fact]
	public void SoundEffectsPlayLoopAndCloseFromLua()
	{
		string bell = Path.Combine(AppContext.BaseDirectory, "Resources/Sounds/test/Bell.wav");
		Directory.CreateDirectory(Path.GetDirectoryName(bell));
		// An empty Bell.wav next to the test binaries gives a second clip that loads as
		// "Sounds/test/Bell".
		File.WriteAllBytes(bell, new byte[0]);
		_lua["click"] = Make("click").AddComponent<sound.PellaViaGame_SoundEffect>();
		_lua["bell"] = Make("bell").AddComponent<sound.PellaViaGame_SoundEffect>();
		AudioSource clickSource = ((Component)_lua["click"]).GetComponent<AudioSource>();
		AudioSource bellSource = ((Component)_lua["bell"]).GetComponent<AudioSource>();

		// PlayLoop with a count of 3 and a 0.5 s interval plays exactly three times over 3 s.
		Run("click:PlayLoop('Sounds/audio/ClickSound', 3, 0.5)");
		Assert.Equal(3, Plays(clickSource, 30));

		// A 0.35 s Delay keeps the source silent after 0.3 s and playing after 0.4 s. Volume is
		// applied to the AudioSource.
		Run("click.Delay = 0.35 click.Volume = 0.25 click:Play('Sounds/audio/ClickSound')");
		Assert.False(clickSource.isPlaying);
		Frames(3, 0.1f);
		Assert.False(clickSource.isPlaying);
		Frames(1, 0.1f);
		Assert.True(clickSource.isPlaying);
		Assert.Equal(0.25f, clickSource.volume);

		Run("click.Delay = 0 click:PlayLoop('Sounds/audio/ClickSound', 5, 0.2) bell:PlayLoop('Sounds/test/Bell', 5, 0.2)");
		// CloseAudio stops only sources playing that path. The bell loop runs on and plays 4 more
		// times over the next 1.2 s.
		Run("sound.PellaViaGame_SoundEffect.CloseAudio('Sounds/audio/ClickSound')");
		Assert.False(clickSource.isPlaying);
		Assert.True(bellSource.isPlaying);
		int clicks = 0, bells = 0;
		for (int i = 0; i < 12; i++)
		{
			Frames(1, 0.1f);
			clicks += clickSource.isPlaying ? 1 : 0;
			bells += bellSource.isPlaying ? 1 : 0;
		}
		Assert.Equal(0, clicks);
		Assert.Equal(4, bells);

		Run("bell:PlayLoop('Sounds/test/Bell', 5, 0.2) sound.PellaViaGame_SoundEffect.CloseAllAudio()");
		// CloseAllAudio also stops the bell's remaining loop.
		Assert.Equal(0, Plays(bellSource, 10));
	}

	[Fact]
	public void WrongArgumentTypeIsCaughtByPcall()
	{
		_lua["click"] = Make("click").AddComponent<sound.PellaViaGame_SoundEffect>();
		// SLua reports bad arguments as Lua errors that pcall catches. Methods count self as
		// argument 1, so 'three' is argument 3 of PlayLoop.
		Assert.Equal("argument 3: number expected, got string", Run(
			"local ok, e = pcall(function() click:PlayLoop('Sounds/audio/ClickSound', 'three', 1) end) return e:match('argument.*')"));
		Assert.Equal("argument 1: object expected, got table", Run(
			"local ok, e = pcall(click.Stop, {}) return e:match('argument.*')"));
		Assert.Equal("argument 1: GameObject expected, got number", Run(
			"local ok, e = pcall(SortingOrderMono.Get, 3) return e:match('argument.*')"));
	}
}
