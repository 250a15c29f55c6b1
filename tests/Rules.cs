/*
 * Checks single rules that the jobs rest on, grouped by class. The groups are the transform
 * helpers and array removal, the book's page ring and item slots, the parental gate's entry,
 * monster scale and part exclusion, sound choice, the link list's spring and the layout refit.
 * Each game test starts its own world with W.Start and reads it back through W's finders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static W;

// The rules the jobs rest on, by part.
public class Utils {
	/// <summary>
	/// The parent is at (1,2,3) with scale 2, so the child's world position is the parent's plus
	/// twice its local (1,1,1), that is (3,4,5).
	/// </summary>
	static Transform child(){
		Engine.Reset();
		Transform _p = new GameObject("p").transform, _c = new GameObject("c").transform;
		_p.position = new Vector3(1, 2, 3);
		_p.localScale = new Vector3(2, 2, 2);
		_c.SetParent(_p, false);
		_c.localPosition = new Vector3(1, 1, 1);
		_c.localScale = new Vector3(1, 2, 3);
		return _c;
	}
	/// <summary>
	/// Vectors match within a thousandth; the actual value labels a failure.
	/// </summary>
	static void same(Vector3 _e, Vector3 _a){
		Assert.True((_e - _a).magnitude < .001f, _a.ToString());
	}

	[Fact]
	public void Position9999KeepsAxisLocalOrWorld(){
		Transform _c = child();
		// 9999 leaves an axis alone, so local x and z stay 1. With false the next call works in
		// world space: x stays at world 3, and world (3,0,9) is local ((3-1)/2,(0-2)/2,(9-3)/2) =
		// (1,-1,3).
		PositionUtil.setPosition(_c, 9999, 5);
		same(new Vector3(1, 5, 1), _c.localPosition);
		PositionUtil.setPosition(_c, 9999, 0, 9, false);
		same(new Vector3(3, 0, 9), _c.position);
		// Adding world x 2 gives world x 5, which is local (5-1)/2 = 2. The last call adds 1 to
		// local y, taking -1 to 0.
		PositionUtil.addPosition(_c, 2, 9999, 9999, false);
		same(new Vector3(2, -1, 3), _c.localPosition);
		PositionUtil.addPosition(_c, 9999, 1);
		same(new Vector3(2, 0, 3), _c.localPosition);
	}

	[Fact]
	public void Scale9999KeepsAxisAlwaysLocal(){
		// Scales are local and ignore the parent's scale of 2. Unnamed axes and 9999 keep their
		// value, and addScale adds 0.5 to x and 1 to z.
		Transform _c = child();
		ScaleUtil.setScale(_c, 4);
		same(new Vector3(4, 2, 3), _c.localScale);
		ScaleUtil.setScale(_c, 9999, 5, 9999);
		same(new Vector3(4, 5, 3), _c.localScale);
		ScaleUtil.addScale(_c, .5f, 9999, 1);
		same(new Vector3(4.5f, 5, 4), _c.localScale);
	}

	[Fact]
	public void RemoveTakesFirstMatchOnly(){
		// remove drops only the first match into a new array, so the original keeps length 3; with
		// no match it returns the same instance.
		string[] _l = { "a", "b", "a" };
		Assert.Equal(new[]{ "b", "a" }, ArrUtil.remove(_l, "a"));
		Assert.Equal(3, _l.Length);
		Assert.Same(_l, ArrUtil.remove(_l, "c"));
	}
}

public class Book {
	[Fact]
	public void TurnsOnAndOnWrapAndRing(){
		Start(Play);
		string _mons = "";
		// Three ups and then four downs alternate Monster1 and Monster2 with no end to the ring.
		// After every turn the current paper is at y 0, and the three papers sit at -6.44, 0 and
		// 6.44.
		foreach(string _k in new[]{ "Up", "Up", "Up", "Down", "Down", "Down", "Down" }){
			Run("tap Arr" + _k, "wait 1");
			Transform _page = Info.CurrentPaper.transform;
			Near(0, _page.position.y);
			// Substring(7) keeps what follows Monster in the name.
			_mons += _page.GetComponentInChildren<MonsterSpine>().name.Substring(7);
			float[] _ys = T("PaperMain").Cast<Transform>().Select(t => t.position.y).OrderBy(y => y).ToArray();
			for(int i = 0; i < 3; i++)Near(6.44f * (i - 1), _ys[i]);
		}
		Assert.Equal("1212121", _mons);
		Clean();
	}

	[Fact]
	public void SlotsRunOutAfterEight(){
		Start("wait 8");
		ItemPositions _p = Info.itemposition;
		_p.resetPosition();
		List<Vector3> _slots = Enumerable.Range(0, 8).Select(i => T("Pos" + i).position).ToList();
		// Each of eight picks must return a different slot; the ninth throws
		// IndexOutOfRangeException.
		for(int i = 0; i < 8; i++)Assert.True(_slots.Remove(_p.pickPosition()));
		Assert.Throws<IndexOutOfRangeException>(() => _p.pickPosition());
	}
}

public class Gate {
	/// <summary>
	/// Opens the parental gate through the link page's second entry.
	/// </summary>
	static ParentPage open(){
		Start("wait 8", "tap LinkPageIcon", "wait 1", "tap subList_1", "wait 1");
		return Go("ParentPage").GetComponent<ParentPage>();
	}

	[Fact]
	public void LeadingZeroCounts(){
		ParentPage _g = open();
		// Reopens the gate up to 300 times until the code starts with 0, then checks that the
		// leading ZERO is shown and accepted.
		for(int i = 0; i < 300 && !Pass().StartsWith("0"); i++)_g.open();
		string _pass = Pass();
		Assert.StartsWith("ZERO", Text("NumberText"));
		foreach(char _d in _pass)Run("tap NumberA" + _d);
		Run("wait 1");
		Assert.True(Has("open URL"));
	}

	[Fact]
	public void RemoveAndEmptySlots(){
		ParentPage _g = open();
		// removeNum on an empty entry keeps it empty. Two digits fill NumberB0 and NumberB1 and
		// hide their question marks; each removal drops the last digit and shows its mark again.
		_g.removeNum();
		Assert.Equal("", _g.touchNumber);
		Run("tap NumberA0", "tap NumberA2");
		Assert.Equal(new[]{ "0", "2", "" }, new[]{ Text("NumberB0"), Text("NumberB1"), Text("NumberB2") });
		Assert.False(On("Question0") || On("Question1"));
		_g.removeNum();
		Assert.Equal("0", _g.touchNumber);
		Assert.Equal("", Text("NumberB1"));
		Assert.True(On("Question1"));
		_g.removeNum();
		_g.removeNum();
		Assert.Equal("", _g.touchNumber);
		Assert.True(On("Question0"));
	}
}

public class Monster {
	[Fact]
	public void ScaleAllReplacesUnderPoint3(){
		Start(Play);
		MonsterInfo _i = Go("Monster1").GetComponent<MonsterInfo>();
		// When Monster1's page becomes current, sizes below 0.3 take ScaleAll: the eye at 0.3
		// stays, and the hat at 0.29 becomes 0.8, as does the nose.
		_i.ScaleAll = .8f;
		_i.eyeScale = .3f;
		_i.hatScale = .29f;
		Run("tap ArrUp", "wait 1");
		Assert.Same(_i, Info.CurrentMonsInfo);
		Assert.Equal(new[]{ .3f, .8f, .8f }, new[]{ _i.eyeScale, _i.hatScale, _i.noseScale });
	}

	[Fact]
	public void MouthtipAndNoseExclude(){
		// A mouth tip removes the nose, and a nose removes the mouth tip, so only one of the two
		// keeps a child.
		Start(Play, "tap ItemButton0", "wait 1");
		Drag(Vis("Mouth1", "Mouth2"), 0, -.9f);
		Drag(Vis("Nose1", "Nose2"), 0, .5f);
		Run("wait 0.5");
		Assert.Equal(new[]{ 1, 1 }, new[]{ T("mouth").childCount, T("nose").childCount });
		Drag("Mouthtip1", 0, -.9f);
		Run("wait 0.5");
		Assert.Equal(new[]{ 1, 0 }, new[]{ T("mouth").childCount, T("nose").childCount });
		Drag(Vis("Nose1", "Nose2"), 0, .5f);
		Run("wait 0.5");
		Assert.Equal(new[]{ 0, 1 }, new[]{ T("mouth").childCount, T("nose").childCount });
		Clean();
	}

	/// <summary>
	/// Each row gives the event number, its x, its y at the start and after 2.5 s, and its starting
	/// scale. Event 203 is added as EventCloud and starts at scale 0.1; the others are added as
	/// Event.
	/// </summary>
	[Theory]
	[InlineData(200, 4f, 1f, 3.5f, 1f)]
	[InlineData(201, 3.5f, .5f, .5f, 1f)]
	[InlineData(202, -4f, 6.5f, 3.5f, 1f)]
	[InlineData(203, -3.5f, .5f, .5f, .1f)]
	public void EventPlacedAtItsPoint(int _n, float _x, float _y0, float _y1, float _s0){
		Start(Play);
		Transform _skel = T("Event" + _n + "/skel");
		_skel.gameObject.SetActive(true);
		Info.CurrentPaper.addItem(_n < 203 ? "Event" : "EventCloud", new[]{ _skel.GetComponent<SkeletonAnimation>() }, 1, null, _n);
		Transform _e = T("Monster2/Parts/wing_r").GetChild(0);
		Pos(_e, _x, _y0);
		Near(_s0, _e.localScale.x);
		Run("wait 2.5");
		Pos(_e, _x, _y1);
		Near(1, _e.localScale.x);
		Clean();
	}
}

public class Sound {
	[Fact]
	public void ItemSndCutsSideSuffix(){
		Start(Play, "tap ItemButton0", "wait 1");
		Drag("Musta1", 0, -.2f);
		Run("wait 1");
		// Within 0.1 s, surprise_l yields eff/musta_oh and tada yields eff/musta_yay.
		ItemSnd _snd = T("musta").GetChild(0).GetComponent<ItemSnd>();
		int _m = Mark;
		_snd.playSnd("surprise_l");
		_snd.playSnd("tada");
		Run("wait 0.1");
		Assert.True(Has("sound eff/musta_oh", _m) && Has("sound eff/musta_yay", _m));
		Clean();
	}

	[Fact]
	public void BgmTrackCycle(){
		Start("wait 9");
		// Repeated play(1) gives make_02, make_03 and then make_01, and play(2) gives home at 0.3.
		// The next play(1) gives make_02 again, and play(7) gives home at 0.7.
		foreach(var (_i, _name, _vol) in new[]{ (1, "make_02", .3f), (1, "make_03", .3f), (1, "make_01", .3f), (2, "home", .3f), (1, "make_02", .3f), (7, "home", .7f) }){
			Info.BGsnd.play(_i);
			Run("wait 1.5");
			Assert.Equal("bgm/" + _name, Bgm().clip.name);
			Near(_vol, Bgm().volume);
		}
		Clean();
	}
}

public class LinkList {
	[Fact]
	public void SpringsBackPastEitherEnd(){
		Start("wait 8", "tap LinkPageIcon", "wait 1");
		Transform _list = T("subListContainer");
		// Pulled down past the top, the list drops below 2.5 and springs back to 2.95 within half
		// a second. A flick up keeps moving at least 1 after release, up to 8.2, without opening
		// the gate. Put beyond the end at 9, a tap sends it back to 8.2.
		Run("press subList_0", "move 0 0.2", "release");
		Assert.True(_list.position.y < 2.5f);
		Run("wait 0.5");
		Near(2.95f, _list.position.y);
		Run("press subList_1", "move 0 0.83", "release");
		float _released = _list.position.y;
		Run("wait 1");
		Assert.InRange(_list.position.y, _released + 1, 8.2f);
		Assert.False(On("ParentPage"));
		Run("put subListContainer 0 9", "press subList_5", "release", "wait 0.5");
		Near(8.2f, _list.position.y);
	}
}

public class Layout {
	// Laid out for 16:9; on a 20:9 screen TR3 keeps the distance to the side edge, TR4 the x in proportion.
	[Fact]
	public void RefitOnlyOnAnotherAspect(){
		Start();
		// In the 20:9 case, HomeButt moves out by 5*4/9 ≈ 2.22, to about -10.12, and ItemButton0
		// scales by 20/16, to -9.875. After a restart both are back at their 16:9 places.
		Engine.screenWidth = 2400;
		Run("wait 8", "tap IntroPlayButton", "wait 1.5");
		Pos("HomeButt", -7.9f - 5 * 4 / 9f, 4.3f);
		Pos("ItemButton0", -7.9f * 1.25f, 1.3f);
		Start(Play);
		Pos("HomeButt", -7.9f, 4.3f);
		Pos("ItemButton0", -7.9f, 1.3f);
	}
}
