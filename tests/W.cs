/*
 * Holds the test harness shared by every test class. Start builds a new world, routes every
 * printed line into Out and runs commands; the finders and checks then read objects and the log
 * back. Out, Engine and the game's statics are shared, so tests must run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh world from the example's scenes, driven by its commands; every printed line kept.
static class W {
	/// <summary>
	/// Run splits this at newlines into three commands, which end on the make page.
	/// </summary>
	public const string Play = "wait 8\ntap IntroPlayButton\nwait 1.5";
	public static List<string> Out = new List<string>();

	public static void Start(params string[] _cmds){
		Out = new List<string>();
		Engine.output = Out.Add;
		Info.itemCateIndex = -1;	// a game static that Commands.Start keeps from the last world
		Commands.Start();
		Run(_cmds);
	}
	public static void Run(params string[] _cmds){
		foreach(string _c in _cmds)foreach(string _l in _c.Split('\n'))Commands.Run(_l);
	}
	/// <summary>
	/// Formats with the invariant culture, so move arguments such as 0.5 keep a dot in any culture.
	/// </summary>
	public static string F(FormattableString _s){ return FormattableString.Invariant(_s); }
	public static void Drag(string _name, float _x, float _y){ Run("press " + _name, F($"move {_x} {_y}"), "release"); }

	public static GameObject Go(string _n){ return GameObject.Find(_n) ?? Engine.Find(_n, true); }
	public static Transform T(string _n){ return Go(_n).transform; }
	public static bool On(string _n){ return GameObject.Find(_n) != null; }
	/// <summary>
	/// Returns the first name GameObject.Find sees, and throws when none is found.
	/// </summary>
	public static string Vis(params string[] _n){ return _n.First(On); }
	public static string Anim(string _n){ return Go(_n).GetComponent<SkeletonAnimation>().state.ToString(); }
	public static string Attach(string _n, string _slot){ return Go(_n).GetComponent<SkeletonAnimation>().skeleton.Attachments[_slot]; }
	public static float Alpha(string _n){ return Go(_n).GetComponent<Renderer>().material.color.a; }
	public static string Text(string _n){ return Go(_n).GetComponent<UnityEngine.UI.Text>().text; }
	// The parental gate's digits, read from its number words.
	public static string Pass(){
		string[] _words = { "ZERO", "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN", "EIGHT", "NINE" };
		// An unknown word gives -1; THREE, ZERO, SEVEN, ONE gives 3071.
		return string.Concat(Text("NumberText").Split(", ").Select(w => Array.IndexOf(_words, w)));
	}
	public static AudioSource Bgm(){ return Go("SndCtrlBG").GetComponent<AudioSource>(); }

	public static int Mark { get { return Out.Count; } }
	public static int Count(string _s, int _from = 0){ return Out.Skip(_from).Count(l => l.Contains(_s)); }
	public static bool Has(string _s, int _from = 0){ return Count(_s, _from) > 0; }
	public static float[] Times(string _s){
		// A line's stamp is the text between its first character and the first ], so [2.42] video
		// play gives 2.42.
		return Out.Where(l => l.Contains(_s)).Select(l => float.Parse(l.Substring(1, l.IndexOf(']') - 1), CultureInfo.InvariantCulture)).ToArray();
	}
	/// <summary>
	/// Uses the first match only, and throws when there is none.
	/// </summary>
	public static float At(string _s){ return Times(_s)[0]; }
	public static void Near(float _e, float _a, float _tol = .01f){ Assert.InRange(_a, _e - _tol, _e + _tol); }
	public static void Pos(string _n, float _x, float _y, float _tol = .01f){ Pos(T(_n), _x, _y, _tol); }
	public static void Pos(Transform _t, float _x, float _y, float _tol = .01f){
		Vector3 _p = _t.position;
		Near(_x, _p.x, _tol);
		Near(_y, _p.y, _tol);
	}
	/// <summary>
	/// Fails when Engine counted an error, listing every logged line that mentions Exception.
	/// </summary>
	public static void Clean(){ Assert.True(Engine.errors == 0, string.Join("\n", Out.Where(l => l.Contains("Exception")))); }
}
