// The game's scenes, built in code as the editor would have laid them out: the objects that src/ looks up, blank art.
// World units: camera at z -10, ortho size 5, 16:9 (x -8.89..8.89, y -5..5); smaller z is nearer the camera.
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;

public static class Scenes {

	public static void Register(){
		Engine.RegisterScene("IntroSplash", introSplash);
		Engine.RegisterScene("Main", main);
		Engine.RegisterScene("Samples", samples);
	}

	// ---- helpers

	// An object at local x, y, z under _parent (null: the scene root).
	static GameObject make(string _name, GameObject _parent = null, float _x = 0, float _y = 0, float _z = 0){
		GameObject _go = new GameObject(_name);
		if(_parent != null)_go.transform.SetParent(_parent.transform);
		_go.transform.localPosition = new Vector3(_x, _y, _z);
		return _go;
	}
	// Blank art of _w x _h world units (100 pixels a unit).
	static GameObject art(GameObject _go, float _w = 1, float _h = 1){
		int _pw = (int)(_w * 100), _ph = (int)(_h * 100);
		_go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(_pw, _ph), new Rect(0, 0, _pw, _ph), new Vector2(.5f, .5f));
		return _go;
	}
	static BoxCollider box3(GameObject _go, float _w, float _h, bool _trigger = false){
		BoxCollider _c = _go.AddComponent<BoxCollider>();
		_c.size = new Vector3(_w, _h, 1);
		_c.isTrigger = _trigger;
		return _c;
	}
	static BoxCollider2D box2(GameObject _go, float _w, float _h, bool _trigger = false){
		BoxCollider2D _c = _go.AddComponent<BoxCollider2D>();
		_c.size = new Vector2(_w, _h);
		_c.isTrigger = _trigger;
		return _c;
	}
	static SkeletonAnimation skel(GameObject _go, string _start = null, bool _loop = true){
		SkeletonAnimation _s = _go.AddComponent<SkeletonAnimation>();
		_s.AnimationName = _start;
		_s.loop = _loop;
		return _s;
	}
	static ParticleSystem particle(string _name, GameObject _parent, float _x = 0, float _y = 0){
		return make(_name, _parent, _x, _y).AddComponent<ParticleSystem>();
	}
	static T button<T>(string _name, GameObject _parent, float _x, float _y, float _z = 0) where T : Component {
		GameObject _b = art(make(_name, _parent, _x, _y, _z));
		box3(_b, 1, 1);
		return _b.AddComponent<T>();
	}
	static void camera(){
		GameObject _c = make("Main Camera", null, 0, 0, -10);
		_c.tag = "MainCamera";
		_c.AddComponent<Camera>();
	}

	// ---- IntroSplash

	static void introSplash(){
		camera();
		GameObject _s = art(make("Splash"), 17.8f, 10);
		IntroSplash _splash = _s.AddComponent<IntroSplash>();
		_splash.player = _s.AddComponent<MediaPlayer>();
		_splash.nextScene = "Main";
	}

	// ---- Main

	static void main(){
		camera();
		make("SndCtrl").AddComponent<SndCtrl>();
		make("SndCtrlBG").AddComponent<SndCtrlBG>();
		effects();

		Info _info = make("Info").AddComponent<Info>();
		_info._emptyobject = make("emptyobject").transform;
		// Instantiated by the editors; a prefab, so it is not in the world.
		GameObject _cursor = make("EditCursor", null, 0, -20);
		box2(_cursor, .3f, .3f, true);
		_cursor.AddComponent<ItemEditCursor>();
		make("onBody", _cursor);
		make("offBody", _cursor).SetActive(false);
		Engine.MakeAsset(_cursor);
		_info._EditCursor = _cursor.transform;

		GameObject _intro = introPage();
		_info._IntroPage = _intro.transform;
		GameObject _link = linkPage();
		_info._LinkPage = _link.transform;
		GameObject _page = make("MonsterPage");
		_info._MonsterPage = _page.transform;

		// child 0: the table the stickers land on
		GameObject _bg = art(make("BG", _page, 0, 0, .5f), 17.8f, 10);
		box3(_bg, 17.8f, 10);
		_bg.tag = "collBG";
		_info._BG = _bg.transform;
		// child 1: the buttons
		GameObject _ui = uiMain(_page);

		// The book: pages 6.44 apart, [1] below [0] (the first page turned to), [2] above. A page passing a
		// "Respawn" bar (centre 10 to 12.5 units out) is sent round to the other end.
		GameObject _book = make("PaperMain", _page, 0, 0, 1.5f);
		_book.AddComponent<PaperMain>();
		for(int i = 0; i < 3; i++){
			GameObject _paper = art(make("Paper" + i, _book, 0, i == 2 ? 6.44f : -6.44f * i), 12, 6);
			box3(_paper, 4, .2f, true).size = new Vector3(4, .2f, .2f);
			_paper.AddComponent<Paper>();
		}
		_info._Paper = _book.transform;
		for(int i = 0; i < 2; i++){
			GameObject _r = make(i == 0 ? "RespawnTop" : "RespawnBottom", _page, 0, (1 - 2 * i) * 11.25f, 1.5f);
			box3(_r, 4, 2.3f, true);
			_r.tag = "Respawn";
		}

		GameObject _mons = make("MonstersMain", _page);
		_mons.AddComponent<MonstersMain>();
		monster(_mons, 1);
		monster(_mons, 2);

		itemsMain(_page);

		// Eight drawer slots, four each side.
		GameObject _pos = make("ItemPositions", _page);
		ItemPositions _positions = _pos.AddComponent<ItemPositions>();
		for(int i = 0; i < 8; i++){
			_positions.list[i] = art(make("Pos" + i, _pos, (i % 4 < 2 ? -1 : 1) * (i % 2 == 0 ? 6f : 4.3f), i < 4 ? 1.3f : -1.3f)).transform;
		}
		GameObject _walls = make("ItemLimitColls", _page);
		for(int i = 0; i < 4; i++){
			GameObject _w = make("Wall" + i, _walls, i < 2 ? (i * 2 - 1) * 9.4f : 0, i < 2 ? 0 : (i * 2 - 5) * 5.4f, .5f);
			box3(_w, i < 2 ? 1 : 18, i < 2 ? 10 : 1);
			_w.AddComponent<ItemLimitColls>();
		}

		// Play mode: a backdrop that fades in, the way back and the animation button.
		GameObject _play = make("PlaymodeMain", _page);
		PlaymodeMain _playMain = _play.AddComponent<PlaymodeMain>();
		_playMain.bg = art(make("bg", _play, 0, 0, .8f), 17.8f, 10).transform;
		GameObject _back = art(make("ToMakeModeButton", _play, -7.9f, 4.3f, -6));
		box2(_back, 1, 1).enabled = false;
		ToMakeModeButton _toMake = _back.AddComponent<ToMakeModeButton>();
		button<SimulButton>("SimulButton", _play, 7.9f, -4.3f, -6).playModeui = _playMain;
		_ui.GetComponentInChildren<ToPlayModeButton>().playModeui = _playMain;

		BackInterface _backs = make("BackInterface").AddComponent<BackInterface>();
		_backs.backInterlist = new BackInterSuper[]{
			_intro.GetComponentInChildren<IntroPlayButton>(),
			_ui.GetComponentInChildren<HomeButt>(),
			_link.GetComponentInChildren<LinkPageHomeButton>(true),
			_toMake
		};
	}

	// Particle templates for EffCtrl, and the play-mode effects.
	static void effects(){
		EffCtrl _eff = make("EffCtrl").AddComponent<EffCtrl>();
		_eff.shine = asset("shine");
		_eff.shineAll = asset("shineAll");
		_eff.smoke = asset("smoke");
		_eff.smokeBack = asset("smokeBack");
		GameObject _p = make("PlaymodeEff", null, 0, 0, -5);
		PlaymodeEff _play = _p.AddComponent<PlaymodeEff>();
		_play.eff1 = particle("eff1", _p);
		_play.eff2 = particle("eff2", _p);
		_play.eff3 = particle("eff3", _p);
		_play.effSurprise = particle("effSurprise", _p);
		_play.effAngry = particle("effAngry", _p);
	}
	static ParticleSystem asset(string _name){
		ParticleSystem _p = particle(_name, null);
		Engine.MakeAsset(_p.gameObject);
		return _p;
	}

	static GameObject introPage(){
		GameObject _intro = make("IntroPage", null, 0, 0, -6);
		GameObject _play = make("IntroPlayButton", _intro, 0, -3.5f);
		skel(_play, "idle");
		box2(_play, 2, 1);
		_play.AddComponent<IntroPlayButton>();
		art(make("Logo", _intro, 0, 3.2f), 6, 1.5f);
		GameObject _mons = make("IntroMons", _intro);
		box2(_mons, 8, 3);
		_mons.AddComponent<IntroMons>();
		for(int i = 0; i < 3; i++)skel(make("IntroMon" + i, _mons, -3 + 3 * i, 0), "loop");
		for(int i = 0; i < 3; i++)particle("IntroParticle" + i, _mons, 0, -1);
		skel(make("IntroObj", _intro, -6, 3)).gameObject.AddComponent<IntroObj>();
		GameObject _star = make("StarObj", _intro, 6, 3);
		skel(_star, "star", false);
		StarObj _s = _star.AddComponent<StarObj>();
		_s.aniName = "star";
		_s.maxSec = 2;
		return _intro;
	}

	// The promotion page: icon, list and the parental gate.
	static GameObject linkPage(){
		// At z -2, where LinkPageSubIcon keeps the list while it is dragged.
		GameObject _link = make("LinkPage", null, 0, 0, -2);
		LinkPageMain _main = _link.AddComponent<LinkPageMain>();
		GameObject _icon = make("LinkPageIcon", _link, 6.9f, 3.9f);
		box3(_icon, 1.5f, 1.5f).enabled = false;
		_main.icon = _icon.AddComponent<LinkPageIcon>();

		GameObject _sub = make("LinkPageSub", _link);
		LinkPageSub _list = _sub.AddComponent<LinkPageSub>();
		_main.subpage = _list;
		_list.subListContainer = make("subListContainer", _sub).transform;
		_list.BG = art(make("BG", _sub, 0, 0, .5f), 17.8f, 10);
		GameObject _home = art(make("LinkPageHomeButton", _sub, -7.9f, 4.3f, -.5f));
		box2(_home, 1, 1).enabled = false;
		_list.linkPageHomeButt = _home.AddComponent<LinkPageHomeButton>();

		GameObject _gate = make("ParentPage", _sub, 0, 0, -1);
		_list.parent_popup = _gate.AddComponent<ParentPopup>();
		ParentPage _page = _gate.AddComponent<ParentPage>();
		for(int i = 0; i < 2; i++){
			GameObject _b = art(make("SubIcon" + i, _gate, i * 12 - 6, 3.5f));
			box2(_b, 1, 1);
			_b.AddComponent<UI_subIcon>();
			make("pressed", _b);
		}
		_page.NumberText = make("NumberText", _gate, 0, 2).AddComponent<Text>();
		_page.L_Number = make("L_Number", _gate, 0, .5f);
		for(int i = 0; i < 4; i++)make("NumberB" + i, _page.L_Number, i - 1.5f, 0).AddComponent<Text>().gameObject.AddComponent<NumberB>();
		for(int i = 0; i < 4; i++)make("Question" + i, _page.L_Number, i - 1.5f, 0);
		_page.R_Number = make("R_Number", _gate, 0, -2.5f);
		for(int i = 0; i < 10; i++){
			GameObject _n = make("NumberA" + i, _page.R_Number, i * 1.2f - 5.4f, 0);
			_n.AddComponent<Text>().text = i.ToString();
			box2(_n, 1, 1);
			_n.AddComponent<NumberA>();
		}
		_list.parent_popup.popupkeyImgComtainer = art(make("popupkeyImgComtainer", _gate, 0, -.8f)).transform;
		return _link;
	}

	static GameObject uiMain(GameObject _page){
		GameObject _ui = make("UImain", _page, 0, 0, -6);
		UImain _main = _ui.AddComponent<UImain>();
		// The drawers come first: their sibling index is their category; 0 and 1 open upward.
		for(int i = 0; i < 4; i++){
			ItemButton _b = button<ItemButton>("ItemButton" + i, _ui, i % 2 == 0 ? -7.9f : 7.9f, i < 2 ? 1.3f : -1.3f);
			art(make("opened", _b.gameObject)).SetActive(false);
		}
		// ArrButtons: [1] goes to the next page (the book moves up).
		_main.arrDown = button<ArrButton>("ArrDown", _ui, 0, 4.4f).transform;
		ArrButton _up = button<ArrButton>("ArrUp", _ui, 0, -4.4f);
		_up.isUp = true;
		_main.arrUp = _up.transform;
		_main.buttPlay = button<ToPlayModeButton>("PlayButt", _ui, 7.9f, -4.3f).transform;
		_main.buttReset = button<ResetButton>("ResetButt", _ui, -7.9f, -4.3f).transform;
		_main.homeButt = button<HomeButt>("HomeButt", _ui, -7.9f, 4.3f).transform;
		art(make("confirm", _main.homeButt.gameObject));
		return _ui;
	}

	// A monster: skeletons, guides, its slots (each a body area) and a body area for paint, pattern and events.
	static void monster(GameObject _parent, int _n){
		GameObject _m = make("Monster" + _n, _parent);
		box2(_m, 4, 5.5f).enabled = false;
		MonsterSpine _spine = _m.AddComponent<MonsterSpine>();
		_spine.Body = skel(make("Body", _m));
		_spine.ArmL = skel(make("ArmL", _m, -1.8f, 0));
		_spine.ArmR = skel(make("ArmR", _m, 1.8f, 0));
		_spine.effY = -1;
		make("Animator", _m).AddComponent<Animator>();

		MonsterInfo _info = _m.AddComponent<MonsterInfo>();
		// Hat and horn guides sit on their areas: a sticker held at the centre shows straight on top.
		_info.Guide_Hat = guide(_m, "Guide_Hat", 2.9f, 1, .2f);
		_info.Guide_Horn = guide(_m, "Guide_Horn", 2.3f, 1, .2f);
		_info.Guide_Wing = guide(_m, "Guide_Wing", 0, 2.5f, 2.5f);
		_info.sun = new Vector2(4, 3.5f);
		_info.angel = new Vector2(-4, 3.5f);
		_info.fly = new Vector2(3.5f, .5f);
		_info.cloud = new Vector2(-3.5f, .5f);
		// y offsets tuned so a sticker held at an area's centre shows there (preview y = y * offset + 0.5)
		_info.eye_y = .706f;
		_info.glass_y = .545f;
		_info.nose_y = 0;
		_info.musta_y = 3.5f;
		_info.mouth_y = 1.556f;
		_info.tie_y = 1.278f;

		BodyPartParent _parts = _m.AddComponent<BodyPartParent>();
		GameObject _p = make("Parts", _m, 0, 0, .5f);
		_parts.addScaleTarget = _p.transform;
		_parts.hat = area("hat", _p, 0, 2.9f, 2, .8f, "collHat");
		_parts.horn = area("horn", _p, 0, 2.3f, 2, .5f, "collHorn");
		_parts.eyes = area("eyes", _p, 0, 1.7f, 2, .6f, "collEye");
		_parts.glasses = area("glasses", _p, 0, 1.1f, 2, .5f, "collGlass");
		_parts.nose = area("nose", _p, 0, .5f, 1, .6f, "collNose");
		_parts.musta = area("musta", _p, 0, -.2f, 1.6f, .5f, "collMusta");
		_parts.mouth = area("mouth", _p, 0, -.9f, 1.6f, .6f, "collMouth");
		_parts.tie = area("tie", _p, 0, -1.8f, 1.6f, .8f, "collTie");
		_parts.wingL = area("wing_l", _p, -2.3f, 0, 1, 2, "collWing");
		_parts.wingR = make("wing_r", _p, 2.3f, 0).transform;
		area("body", _m, 0, 0, 4, 5.5f, "collBody").localPosition = new Vector3(0, 0, .6f);
		_m.AddComponent<MonsterTouch>();
		_m.SetActive(false);
	}
	static Transform area(string _name, GameObject _parent, float _x, float _y, float _w, float _h, string _tag){
		GameObject _a = make(_name, _parent, _x, _y);
		box2(_a, _w, _h, true);
		_a.tag = _tag;
		return _a.transform;
	}
	// A curve of half-width _w and height _h over the point, with the child that MGMoveCurvesCustom turns.
	static MGMoveCurvesCustom guide(GameObject _m, string _name, float _y, float _w, float _h){
		GameObject _g = make(_name, _m, 0, _y);
		_g.AddComponent<MGCurve>().points = new Vector3[]{ new Vector3(-_w, 0), new Vector3(-_w, _h), new Vector3(_w, _h), new Vector3(_w, 0) };
		make("target", _g);
		return _g.AddComponent<MGMoveCurvesCustom>();
	}

	// Four drawers (categories) whose groups cover every item type; at most eight stickers open in one.
	static void itemsMain(GameObject _page){
		GameObject _main = make("ItemsMain", _page);
		_main.AddComponent<ItemsMain>();
		GameObject _face = cate(_main, "CateFace");
		group(_face, Items.Itemtype.Eyes, 1, "collEye", "Eyes1", "Eyes2");
		group(_face, Items.Itemtype.Eyes_Double, 1, "collEye", "EyesDouble1", "EyesDouble2");
		group(_face, Items.Itemtype.Glasses, 1, "collGlass", "Glasses1");
		group(_face, Items.Itemtype.Nose, 1, "collNose", "Nose1", "Nose2");
		group(_face, Items.Itemtype.Mouth, 1, "collMouth", "Mouth1", "Mouth2");
		group(_face, Items.Itemtype.Mouthtip, 1, "collMouth", "Mouthtip1");
		GameObject _musta = group(_face, Items.Itemtype.Musta, 1, "collMusta", "Musta1");
		group(_face, Items.Itemtype.Tie, 1, "collTie", "Tie1");
		GameObject _head = cate(_main, "CateHead");
		group(_head, Items.Itemtype.Hat, 2, "collHat", "Hat1", "Hat2", "Hat3");
		group(_head, Items.Itemtype.Horn, 2, "collHorn", "Horn1", "Horn2");
		group(_head, Items.Itemtype.Wings, 2, "collWing", "Wings1", "Wings2");
		GameObject _paint = cate(_main, "CatePaint");
		group(_paint, Items.Itemtype.Paint, 4, "collBody", "Paint0", "Paint1", "Paint2", "Paint3", "Paint4");
		group(_paint, Items.Itemtype.Pattern, 4, "collBody", "Pattern0", "Pattern1", "Pattern2", "Pattern3", "Pattern4", "Pattern5");
		GameObject _event = cate(_main, "CateEvent");
		GameObject _events = group(_event, Items.Itemtype.Event, 2, "collBody", "Event200", "Event201", "Event202");
		GameObject _cloud = group(_event, Items.Itemtype.EventCloud, 1, "collBody", "Event203");

		// Sounds as the inspector sets them: one sticker with ItemSnd, the events with EventSnd and EventNum.
		ItemSnd _snd = _musta.transform.GetChild(0).gameObject.AddComponent<ItemSnd>();
		_snd.angry = sounds("musta_grr");
		_snd.happy = sounds("musta_laugh", "musta_giggle");
		_snd.surprise = sounds("musta_oh");
		_snd.tada = sounds("musta_yay");
		_snd.loop = sounds("musta_hum");
		string[] _evSnd = { "sun", "fly", "angel", "cloud" };
		for(int i = 0; i < 4; i++){
			Transform _e = i < 3 ? _events.transform.GetChild(i) : _cloud.transform.GetChild(0);
			_e.gameObject.AddComponent<EventNum>().index = 200 + i;
			_e.GetChild(0).gameObject.AddComponent<EventSnd>().sndName = _evSnd[i];
			// their starting animation, as the inspector sets it: a placed copy keeps playing it
			_e.GetChild(0).GetComponent<SkeletonAnimation>().AnimationName = "loop";
		}
	}
	static GameObject cate(GameObject _main, string _name){
		GameObject _c = make(_name, _main);
		_c.AddComponent<Item_cate>();
		return _c;
	}
	// Sounds played 0.5 s apart (delay counts 50ths of a second).
	static sndFormat sounds(params string[] _names){
		sndFormat _f = new sndFormat();
		_f.sndList = new sndType[_names.Length];
		for(int i = 0; i < _names.Length; i++)_f.sndList[i] = new sndType{ sndName = _names[i], delay = i * 25 };
		return _f;
	}
	// An Items group and its stickers: sprite, 3D box and Rigidbody; skeleton children (previews, inactive);
	// an ItemChker with the area's tag.
	static GameObject group(GameObject _cate, Items.Itemtype _type, int _open, string _tag, params string[] _names){
		GameObject _g = make(_type.ToString(), _cate);
		Items _items = _g.AddComponent<Items>();
		_items.itemtype = _type;
		_items.positionNum = _open;
		int _skels = _type == Items.Itemtype.Paint || _type == Items.Itemtype.Pattern ? 0
			: _type == Items.Itemtype.Eyes_Double || _type == Items.Itemtype.Glasses || _type == Items.Itemtype.Wings || _type == Items.Itemtype.Horn ? 2 : 1;
		foreach(string _name in _names){
			GameObject _s = art(make(_name, _g));
			box3(_s, 1, 1);
			_s.AddComponent<Rigidbody>();
			for(int i = 0; i < _skels; i++){
				GameObject _k = make(_skels == 1 ? "skel" : i == 0 ? "skel_l" : "skel_r", _s);
				skel(_k);
				box2(_k, 1, 1);
				_k.SetActive(false);
			}
			if(_type == Items.Itemtype.Glasses)art(make("bridge", _s, 0, .1f), .5f, .2f).SetActive(false);
			GameObject _c = make("chk", _s);
			box2(_c, .5f, .5f, true);
			_c.AddComponent<ItemChker>().colltag = _tag;
		}
		return _g;
	}

	// ---- Samples

	static void samples(){
		camera();
		art(make("JPGLoader", null, -5, 2, -9), 2, 2).AddComponent<JPGLoader>();
		GameObject _snd = art(make("SndLoadTest", null, 5, 2, -9));
		box3(_snd, 1, 1);
		_snd.AddComponent<SndLoadTest>().audioSrc = _snd.AddComponent<AudioSource>();
		make("TestServer").AddComponent<TestServer>();
		make("CoroutineExam").AddComponent<CoroutineExam>();
		make("CoroutineExamStop").AddComponent<CoroutineExam>().isStop = true;
		GameObject _curve = make("Curve", null, 0, -2);
		MGMoveCurves _follow = make("Follower").AddComponent<MGMoveCurves>();
		_follow.mgcurves = _curve.AddComponent<MGCurve>();
		_follow.cursor = make("Cursor", null, 0, -4).transform;
	}
}
