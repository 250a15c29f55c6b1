/*
 * Plays each job of the game end to end through W's command runner. Every test starts a fresh
 * world, drives it with taps, drags, presses, waits and keys, then checks objects, animations,
 * positions and the printed log. Tests that start with Play begin on the make page, where Monster2
 * stands at the origin. Mark records the log length before an action, so a later Has or Count sees
 * only lines printed after it. Most tests end with Clean, which fails if any exception was logged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static W;

// One test a job of JOBS.md, through the example's scenes and commands.
public class Jobs {
	[Fact]
	public void Splash(){
		Start("wait 1");
		Assert.Equal(1, Alpha("Splash"), 2);
		// Log stamps put the video start near 2.42 s and the main scene near 7.42 s, so Main is
		// still absent after 7 s and loaded after 8. By then the intro scene and the video are
		// closed and the splash object is gone.
		Run("wait 6");
		Assert.False(Has("scene Main loaded"));
		Run("wait 1");
		Near(2.42f, At("video play"), .05f);
		Near(7.42f, At("scene Main loaded"), .05f);
		Assert.True(Has("scene IntroSplash unloaded") && Has("video close"));
		Assert.Null(Engine.Find("Splash", true));
		Run("wait 2");
		Assert.Equal("bgm/home", Bgm().clip.name);
		Clean();
	}

	[Fact]
	public void IntroPage(){
		Start("wait 8");
		Assert.Equal("in", Anim("IntroObj"));
		Run("wait 3.5");
		// Times reads the stamp of every box-open line; the two must come 3.3 s apart, give or
		// take 0.02.
		float[] _t = Times("sound UI/box-open_c");
		Assert.Equal(2, _t.Length);
		Near(3.3f, _t[1] - _t[0], .02f);
		Assert.Equal(2, Count("sound eff/"));
		// Before the tap the monsters stand at (3,0) and (0,-4). Tapping the group moves them on,
		// as the checks on IntroMon0 and IntroMon2 show, and plays one more effect sound.
		Pos("IntroMon2", 3, 0);
		Pos("IntroMon1", 0, -4);
		Run("tap IntroMons", "wait 0.5");
		Pos("IntroMon0", -3, 0);
		Pos("IntroMon2", 3, -4);
		Assert.Equal(3, Count("sound eff/"));
		Assert.Equal("loop", Anim("IntroObj"));
		Assert.Equal("star", Anim("StarObj"));
		Clean();
	}

	[Fact]
	public void PlayButton(){
		Start("wait 8", "tap IntroPlayButton", "wait 0.6");
		// Half a second into the press the button has shrunk below 0.3, the logo has risen above y
		// 5 and the intro page is still up; after another half second only the monster page is
		// left.
		Assert.True(Has("sound UI/start-button"));
		Assert.True(T("IntroPlayButton").localScale.x < .3f);
		Assert.True(T("Logo").position.y > 5);
		Assert.True(On("IntroPage"));
		Run("wait 0.5");
		Assert.False(On("IntroPage") || On("LinkPage"));
		Assert.True(On("MonsterPage"));
		// With PaperMain 6.44 above the origin, Monster2 on Paper1 stands at the origin.
		Pos("PaperMain", 0, 6.44f);
		Assert.Equal("Paper1", T("Monster2").parent.name);
		Pos("Monster2", 0, 0);
		Clean();
	}

	[Fact]
	public void PageTurn(){
		Start(Play, "tap ItemButton3", "wait 1");
		// Mark is taken here so that the page-transition check ignores sounds from opening the
		// drawer.
		int _m = Mark;
		Run("tap ArrUp", "wait 1");
		// One page up moves PaperMain a further 6.44, to 12.88, which brings Monster1 on Paper2 to
		// the origin. The drawer stays open with its three event items, and the music moves to
		// make_03.
		Pos("PaperMain", 0, 12.88f);
		Assert.True(On("Monster1") && !On("Monster2"));
		Assert.Equal("Paper2", T("Monster1").parent.name);
		Pos("Monster1", 0, 0);
		Assert.True(Has("sound UI/page-transition", _m));
		Assert.Equal("bgm/make_03", Bgm().clip.name);
		Assert.True(On("ItemButton3/opened"));
		Assert.Equal(3, Go("CateEvent").GetComponentsInChildren<Item>().Length);
		// Two taps 0.25 s apart still end with Monster1 in view and Monster2 gone.
		Run("tap ArrUp", "wait 0.25", "tap ArrUp", "wait 1");
		Assert.True(On("Monster1") && !On("Monster2"));
		Clean();
	}

	/// <summary>
	/// Each Items group must show exactly positionNum items. Each item must stand on one of the
	/// slots Pos0 to Pos7 that no earlier item took, because a matched slot is removed from the
	/// list. The item's name labels a failure.
	/// </summary>
	static void opened(string _cate){
		List<Vector3> _slots = Enumerable.Range(0, 8).Select(i => T("Pos" + i).position).ToList();
		foreach(Items _g in Go(_cate).GetComponentsInChildren<Items>()){
			Item[] _shown = _g.GetComponentsInChildren<Item>();
			Assert.Equal(_g.positionNum, _shown.Length);
			foreach(Item _i in _shown)Assert.True(_slots.Remove(_i.transform.position), _i.name);
		}
	}

	[Fact]
	public void Drawers(){
		Start(Play, "tap ItemButton0", "wait 1");
		opened("CateFace");
		Assert.True(On("ItemButton0/opened"));
		Assert.Empty(Go("CateHead").GetComponentsInChildren<Item>());
		// Vis takes whichever of the two noses is shown.
		string _n = Vis("Nose1", "Nose2");
		Vector3 _slot = T(_n).position;
		// Dropped off the body at (3,-3), the nose stays there until the drawer is closed, which
		// sends it back to its slot.
		Drag(_n, 3, -3);
		Run("wait 1");
		Pos(_n, 3, -3);
		Run("tap ItemButton0", "wait 0.5");
		Pos(_n, _slot.x, _slot.y);
		// Opening another drawer closes the first and empties its category.
		Run("tap ItemButton1", "wait 1");
		Assert.False(On("ItemButton0/opened"));
		Assert.Empty(Go("CateFace").GetComponentsInChildren<Item>());
		opened("CateHead");
		Clean();
	}

	[Fact]
	public void StickerDrag(){
		Start(Play, "tap ItemButton0", "wait 1");
		string _n = Vis("Nose1", "Nose2"), _other = _n == "Nose1" ? "Nose2" : "Nose1";
		Vector3 _slot = T(_n).position;
		// While held, the sticker grows to 1.2 and fades to 0.3, and its skeleton preview appears
		// at the pointer over the body. Moving off the body hides the preview and restores full
		// alpha.
		Run("press " + _n, "move 0 0.5");
		Assert.True(Has("sound UI/sticker-select"));
		Near(1.2f, T(_n).localScale.x);
		Near(.3f, Alpha(_n));
		Assert.True(On(_n + "/skel"));
		Pos(_n + "/skel", 0, .5f);
		Run("move 3 -3");
		Assert.False(On(_n + "/skel"));
		Near(1, Alpha(_n));
		int _m = Mark;
		// Released off the body, it bounces back with a put sound, and nothing is attached to the
		// nose.
		Run("release", "wait 1");
		Assert.True(Has("sound UI/bounce", _m) && Has("sound UI/put", _m));
		Assert.Equal(0, T("nose").childCount);
		_m = Mark;
		// Dropped on the nose point, it becomes a clone under nose at scale 0.6. The sticker
		// leaves the drawer, and the other nose moves into its slot.
		Drag(_n, 0, .5f);
		Run("wait 1");
		Assert.True(Has("sound UI/magical-twinkle", _m));
		Pos("nose/skel(Clone)", 0, .5f);
		Near(.6f, T("nose/skel(Clone)").localScale.x);
		Assert.False(On(_n));
		Pos(_other, _slot.x, _slot.y);
		// The glasses go on after the eyes; the glasses part then holds the left, right and bridge
		// pieces in that order.
		Drag(Vis("EyesDouble1", "EyesDouble2"), 0, 1.7f);
		Drag("Glasses1", 0, 1.1f);
		Run("wait 1");
		Pos("eyes/skel_l(Clone)", -.7f, 1.7f);
		Pos("eyes/skel_r(Clone)", .7f, 1.7f);
		Assert.Equal(new[]{ "skel_l(Clone)", "skel_r(Clone)", "bridge(Clone)" }, T("glasses").Cast<Transform>().Select(t => t.name));
		Clean();
	}

	[Fact]
	public void PaintAndPattern(){
		Start(Play, "tap ItemButton2", "wait 1");
		string _p = Vis("Paint0", "Paint1", "Paint2", "Paint3", "Paint4"), _q = Vis("Pattern0", "Pattern1", "Pattern2", "Pattern3", "Pattern4", "Pattern5");
		// The digit after Paint picks the colour and the digit after Pattern a letter counted from
		// a. So Paint3 with Pattern2 gives 2c_red on both the body and the arm.
		string _color = new[]{ "blue", "green", "pink", "red", "yellow" }[_p[5] - '0'];
		foreach(string _s in new[]{ _p, _q }){
			// A press, a move to the origin and a release apply the item, which then leaves the
			// drawer.
			Run("press " + _s, "move 0 0", "release", "wait 1");
			Assert.False(On(_s));
		}
		string _look = "2" + (char)('a' + _q[7] - '0') + "_" + _color;
		Assert.Equal(_look, Attach("Monster2/Body", "body"));
		Assert.Equal(_look, Attach("Monster2/ArmL", "arm_l"));
		// Exactly two slot sounds are played, one for each applied item.
		Assert.Equal(2, Count("sound eff/slot_j_"));
		Clean();
	}

	[Fact]
	public void EventSticker(){
		Start(Play, "tap ItemButton3", "wait 1");
		Assert.True(On("Event200"));
		// After 2.5 s the sun event's first child under wing_r has risen to y 3.5.
		Run("press Event200", "move 0 0", "release", "wait 2.5");
		Assert.True(Has("sound event/sun"));
		Transform _e = T("wing_r").GetChild(0);
		Near(3.5f, _e.position.y);
		Assert.False(On("Event200"));
		Clean();
	}

	[Fact]
	public void EditPlaced(){
		Start(Play, "tap ItemButton0", "wait 1");
		Drag(Vis("Nose1", "Nose2"), 0, .5f);
		Drag(Vis("EyesDouble1", "EyesDouble2"), 0, 1.7f);
		Run("tap ItemButton1", "wait 1");
		Drag(Vis("Hat1", "Hat2", "Hat3"), 0, 2.9f);
		Drag(Vis("Horn1", "Horn2"), .6f, 2.3f);
		// Wings dropped on one side come as a mirrored pair at x ±2.5, both under wing_l; the
		// horns likewise come as a pair at ±0.69.
		Drag(Vis("Wings1", "Wings2"), -2.3f, 0);
		Run("wait 1");
		Pos("hat/skel(Clone)", 0, 3.05f);
		Pos("horn/skel_l(Clone)", -.69f, 2.41f);
		Pos("horn/skel_r(Clone)", .69f, 2.41f);
		Pos("wing_l/skel_l(Clone)", -2.5f, 0);
		Pos("wing_l/skel_r(Clone)", 2.5f, 0);
		// Dragging a placed part edits it, but not to the pointer: the nose pressed and moved to
		// (0.3,0.6) ends at (0.09,0.5), and the hat ends at (0.6,3.02).
		Run("press nose/skel(Clone)", "move 0.3 0.6", "release", "press hat/skel(Clone)", "move 0.5 3", "release", "wait 0.5");
		Pos("nose/skel(Clone)", .09f, .5f);
		Pos("hat/skel(Clone)", .6f, 3.02f);
		// Far off the body the edit cursor switches to offBody; releasing there removes the eyes
		// and the cursor.
		Run("press eyes/skel_l(Clone)", "move 5 3");
		Assert.True(On("EditCursor(Clone)/offBody") && !On("EditCursor(Clone)/onBody"));
		Run("release", "wait 1");
		Assert.Equal(0, T("eyes").childCount);
		Assert.Null(GameObject.Find("EditCursor(Clone)"));
		Clean();
	}

	[Fact]
	public void ResetButton(){
		Start(Play, "tap ItemButton0", "wait 1");
		Drag(Vis("Nose1", "Nose2"), 0, .5f);
		Drag("Musta1", 0, -.2f);
		Run("wait 1.5");
		// The moustache hums once it is placed.
		Assert.True(Has("sound eff/musta_hum"));
		// Reset shrinks both placed parts to scale 0 within a second, and no moustache line
		// follows in the next two seconds.
		Run("tap ResetButt", "wait 1");
		Assert.True(Has("sound UI/reset_button"));
		Transform[] _placed = T("Monster2/Parts").GetComponentsInChildren<SkeletonAnimation>().Select(s => s.transform).ToArray();
		Assert.Equal(2, _placed.Length);
		foreach(Transform _t in _placed)Near(0, _t.localScale.x);
		int _m = Mark;
		Run("wait 2");
		Assert.False(Has("musta", _m));
		Clean();
	}

	[Fact]
	public void PlayMode(){
		// The play button moves Monster2 under PlaymodeMain with a tada and particles. It hides
		// the background and the paper, closes the drawer, disables the make buttons and puts the
		// body on the mode_play layer.
		Start(Play, "tap ItemButton0", "wait 1", "tap PlayButt", "wait 1.5");
		Assert.Equal("PlaymodeMain", T("Monster2").parent.name);
		Assert.True(Has("sound tada/") && Has("particles eff2 play"));
		Assert.Equal(1, Alpha("PlaymodeMain/bg"), 2);
		Assert.False(Info.BG.gameObject.activeSelf || Info.Paper.gameObject.activeSelf);
		Assert.False(On("ItemButton0/opened") || Go("PlayButt").GetComponent<Collider>().enabled || Go("ItemButton0").GetComponent<Collider>().enabled);
		Assert.Equal("mode_play", Go("Monster2/Body").GetComponent<Renderer>().sortingLayerName);
		string[] _seen = new string[4];
		// Taps show happy and then surprise; a press shows happy and turns angry when held three
		// more seconds.
		Run("tap Monster2");
		_seen[0] = Anim("Monster2/Body");
		Run("wait 1.2", "tap Monster2");
		_seen[1] = Anim("Monster2/Body");
		Run("wait 1.2", "press Monster2", "wait 0.3");
		_seen[2] = Anim("Monster2/Body");
		Run("wait 3");
		_seen[3] = Anim("Monster2/Body");
		Assert.Equal(new[]{ "happy", "surprise", "happy", "angry" }, _seen);
		// A held monster follows the pointer, and on release it springs back to the origin with a
		// boing.
		Run("move 2 1");
		Pos("Monster2", 2, 1);
		Run("release", "wait 1.5");
		Assert.True(Has("sound UI/boing_a"));
		Pos("Monster2", 0, 0);
		// Each SimulButton tap moves on, in the order angry, happy, surprise.
		foreach(string _a in new[]{ "angry", "happy", "surprise" }){
			Run("tap SimulButton");
			Assert.Equal(_a, Anim("Monster2/Body"));
		}
		// Back in make mode the paper parent, the loop animation, the Default layer, the
		// background and the button place are all restored.
		Run("tap ToMakeModeButton", "wait 2");
		Assert.Equal("Paper1", T("Monster2").parent.name);
		Assert.Equal("loop", Anim("Monster2/Body"));
		Assert.Equal("Default", Go("Monster2/Body").GetComponent<Renderer>().sortingLayerName);
		Assert.False(On("PlaymodeMain"));
		Assert.True(Info.BG.gameObject.activeSelf);
		Pos("ItemButton0", -7.9f, 1.3f);
		Clean();
	}

	[Fact]
	public void HomeButton(){
		// A first tap on home only shows a confirm sign and hides the button's sprite; the sign
		// goes after 3.5 s. Two taps half a second apart return to the intro, with the drawer
		// closed, the play button restored and the home music on.
		Start(Play, "tap ItemButton0", "wait 1", "tap HomeButt");
		Assert.True(On("HomeButt/confirm"));
		Assert.False(Go("HomeButt").GetComponent<SpriteRenderer>().enabled);
		Run("wait 3.5");
		Assert.False(On("HomeButt/confirm"));
		Run("tap HomeButt", "wait 0.5", "tap HomeButt", "wait 2");
		Assert.True(On("IntroPage") && On("LinkPage") && !On("MonsterPage"));
		Assert.False(Go("ItemButton0").GetComponent<ItemButton>().isOpen);
		Near(1, T("IntroPlayButton").localScale.x);
		Assert.True(Go("IntroPlayButton").GetComponent<Collider2D>().enabled);
		Assert.Equal("bgm/home", Bgm().clip.name);
		Clean();
	}

	[Fact]
	public void BackKey(){
		// Escape in play mode returns to make mode. With a drawer open, escape goes home, and on
		// the intro page it quits.
		Start(Play, "wait 1", "tap PlayButt", "wait 1.5", "key escape", "wait 2");
		Assert.False(On("PlaymodeMain") || On("IntroPage"));
		Run("tap ItemButton0", "wait 1");
		Assert.True(On("ItemButton0/opened"));
		Run("key escape", "wait 2");
		Assert.True(On("IntroPage") && !On("MonsterPage"));
		Assert.False(Engine.quit);
		Run("key escape");
		Assert.True(Engine.quit && Has("application quit"));
		Clean();

		// On the link page, escape returns to the intro without quitting.
		Start("wait 8", "tap LinkPageIcon", "wait 1", "key escape", "wait 1");
		Assert.True(On("IntroPage") && !On("LinkPageSub"));
		Assert.False(Engine.quit);
		Clean();
	}

	[Fact]
	public void Promotion(){
		Start("wait 8");
		Transform _icons = T("LinkPageIcon");
		Assert.Equal(2, _icons.childCount);
		// The two promotion icons alternate: at 8 s the first is shown, and 4 s later the second.
		bool[] _shown = { _icons.GetChild(0).GetComponent<Renderer>().enabled, _icons.GetChild(1).GetComponent<Renderer>().enabled };
		Run("wait 4");
		Assert.Equal(new[]{ true, false, false, true }, _shown.Concat(new[]{ _icons.GetChild(0).GetComponent<Renderer>().enabled, _icons.GetChild(1).GetComponent<Renderer>().enabled }));
		Run("tap LinkPageIcon", "wait 1");
		Assert.False(On("IntroPage"));
		float[] _ys = { 1.22f, -.67f, -2.55f };
		for(int i = 0; i < 3; i++)Pos("subList_" + i, 0, _ys[i]);
		Run("tap subList_1", "wait 1");
		ParentPage _gate = Go("ParentPage").GetComponent<ParentPage>();
		string _pass = Pass();
		Assert.Equal(4, _pass.Length);
		// The code's first digit plus one, mod 10, can never start the code, so four taps of it
		// are a wrong entry; for code 3071 that means four taps of 4. A wrong entry is cleared,
		// the gate stays put and no URL opens.
		for(int i = 0; i < 4; i++)Run("tap NumberA" + (_pass[0] - '0' + 1) % 10);
		Run("wait 0.5");
		Assert.Equal("", _gate.touchNumber);
		Near(0, _gate.transform.localPosition.x);
		Assert.False(Has("open URL"));
		foreach(char _d in _pass)Run("tap NumberA" + _d);
		Run("wait 1");
		Assert.True(Has("open URL https://play.example/store/apps/details?id=com.example.app2"));
		Assert.False(On("ParentPage"));
		Run("tap LinkPageHomeButton", "wait 1");
		Assert.False(On("LinkPageSub"));
		Assert.True(On("IntroPage"));
		// The XML list was loaded twice, and three seconds back on the intro the box-open sound
		// plays again.
		Assert.Equal(2, Count("Loaded following XML"));
		int _m = Mark;
		Run("wait 3");
		Assert.True(Has("sound UI/box-open_c", _m));
		Clean();
		// Offline, losing and regaining focus closes the link page; a world started offline loads
		// no XML and shows no icons.
		Run("net off", "focus off", "focus on");
		Assert.False(On("LinkPage"));

		Start("net off", "wait 8");
		Assert.False(Has("Loaded following XML"));
		Assert.Equal(0, T("LinkPageIcon").childCount);
	}

	[Fact]
	public void Music(){
		// Home music plays at 0.7. It is still home 0.85 s after the play tap but fading, between
		// 0.1 and 0.6, and a second later make_02 plays at 0.3. Play mode brings back the home
		// track at 0.3.
		Start("wait 9");
		Assert.Equal("bgm/home", Bgm().clip.name);
		Near(.7f, Bgm().volume);
		Run("tap IntroPlayButton", "wait 0.85");
		Assert.Equal("bgm/home", Bgm().clip.name);
		Assert.InRange(Bgm().volume, .1f, .6f);
		Run("wait 1");
		Assert.Equal("bgm/make_02", Bgm().clip.name);
		Near(.3f, Bgm().volume);
		Assert.True(Bgm().isPlaying);
		Run("tap PlayButt", "wait 1.5");
		Assert.Equal("bgm/home", Bgm().clip.name);
		Near(.3f, Bgm().volume);
		Clean();
	}

	[Fact]
	public void Samples(){
		Start("load Samples", "wait 0.5");
		// The sample JPG loads as a 320 by 240 texture.
		Texture _tex = Go("JPGLoader").GetComponent<Renderer>().material.mainTexture;
		Assert.Equal(new[]{ 320, 240 }, new[]{ _tex.width, _tex.height });
		// The GUI click starts the server with 32 connections on port 25002 and registers it with
		// the master server, as the log shows.
		Run("tap SndLoadTest", "click Start Server");
		Assert.True(Has("sound sound/stage_bgm") && Go("SndLoadTest").GetComponent<AudioSource>().isPlaying);
		Assert.True(Has("server started: 32 connections on port 25002"));
		Assert.True(Has("master server: registered MyUniqueGameType"));
		// Moving the cursor to (1,-4) carries the follower along the curve to (-0.568,-1.37).
		Run("put Cursor 1 -4", "wait 0.1");
		Pos("Follower", -.568f, -1.37f);
		// It faces along the curve's tangent there.
		Vector3 _fwd = T("Follower").rotation * new Vector3(0, 0, 1), _tan = Go("Curve").GetComponent<MGCurve>().GetDirection(.3f);
		Near(_tan.x, _fwd.x);
		Near(_tan.y, _fwd.y);
		Run("put Cursor 2.5 -4", "wait 0.1");
		Pos("Follower", .6875f, -1.4375f);
		Run("wait 5");
		Assert.Equal(new[]{ 2, 1, 1 }, new[]{ Count("del---1"), Count("del---2"), Count("del---5") });
		Clean();
	}

	[Fact]
	public void Utilities(){
		Engine.Reset();
		Transform _a = new GameObject("a").transform, _b = new GameObject("b").transform;
		_a.position = new Vector3(3, 4, 0);
		_b.position = new Vector3(0, 4, 9);
		// (3,4,0) is 5 from the origin. Against (0,4,9) the distance is 3, because z is left out
		// rather than taking the 3D root of 90.
		Near(5, Distance.Between2DPosition(_a));
		Near(3, Distance.Between2DPosition(_a, _b));
		// negativeInt gives 1 for zero and -1 for a negative value.
		Assert.Equal(new[]{ 1, -1 }, new[]{ Distance.negativeInt(0), Distance.negativeInt(-.1f) });
		// In 200 tries, percent(0) never and percent(100) always returns true.
		for(int i = 0; i < 200; i++)Assert.True(!RandomUtil.percent(0) && RandomUtil.percent(100));
		int[] _arr = { 1, 2, 3, 4, 5 };
		// Shuffle works in place: it returns the same instance, and the sorted contents are
		// unchanged.
		Assert.Same(_arr, ArrUtil.Shuffle(_arr));
		Assert.Equal(new[]{ 1, 2, 3, 4, 5 }, _arr.OrderBy(x => x));
		Assert.Equal(new[]{ 1, 2, 3, 4, 5, 6 }, ArrUtil.add(new[]{ 1, 2, 3, 4, 5 }, 6));
		List<int> _list = new List<int>{ 1, 2, 3 };
		Assert.Same(_list, ListUtil.Shuffle(_list));
		Assert.Equal(new[]{ 1, 2, 3 }, _list.OrderBy(x => x));
		SkeletonAnimation _s = new GameObject("s").AddComponent<SkeletonAnimation>();
		SpineUtil.setAnimationString(_s, "walk");
		SpineUtil.setAnimationString(_s, "run");
		// The state reports the last animation set, while getNameList keeps both names in order.
		Assert.Equal("run", _s.state.ToString());
		Assert.Equal(new[]{ "walk", "run" }, SpineUtil.getNameList(_s));
		SpineUtil.setSlot(_s, "body", "2a_red");
		Assert.Equal("2a_red", _s.skeleton.Attachments["body"]);
		SpriteRenderer _r = new GameObject("r").AddComponent<SpriteRenderer>();
		_r.material.color = new Color(.2f, .4f, .6f, 1);
		// alpha changes only the alpha of the material colour and keeps the RGB.
		SpriteUtil.alpha(_r.transform, .5f);
		Assert.Equal(new Color(.2f, .4f, .6f, .5f), _r.material.color);
		// Carrier data counts as connected, as well as a local network.
		Engine.reachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(WifiConnection.chk());
		Engine.reachability = NetworkReachability.NotReachable;
		Assert.False(WifiConnection.chk());
	}
}
