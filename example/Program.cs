// The start: does Unity's part (loads the scenes, runs the frames, feeds touches and keys) and reads commands,
// one a line, from the file given as argument or from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main(string[] _args){
		TextReader _in = _args.Length > 0 ? new StreamReader(_args[0]) : Console.In;
		Commands.Start();
		string _line;
		while(!Engine.quit && (_line = _in.ReadLine()) != null)Commands.Run(_line);
	}
}

public static class Commands {
	static Vector2 finger;

	// A fresh world with the first scene loaded.
	public static void Start(){
		Engine.Reset();
		Scenes.Register();
		finger = new Vector2(Engine.screenWidth / 2, Engine.screenHeight / 2);
		Engine.LoadScene("IntroSplash");
	}

	// One command; blank and # lines are skipped, a wrong one prints an error line.
	public static void Run(string _line){
		_line = _line.Trim();
		if(_line.Length == 0 || _line.StartsWith("#") || Engine.quit)return;
		Engine.Print("> " + _line);
		string[] _w = _line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string _arg = _line.Substring(_w[0].Length).Trim();
		try{
			switch(_w[0]){
				case "wait": Engine.Run(num(_w, 1)); break;
				case "tap": press(_arg); Engine.TouchUp(); Engine.Step(); break;
				case "press": press(_arg); break;
				case "move": move(num(_w, 1), num(_w, 2)); break;
				case "release": Engine.TouchUp(); Engine.Step(); break;
				case "key":
					if(_arg != "escape")throw new ArgumentException("unknown key " + _arg);
					Engine.KeyDown(KeyCode.Escape);
					Engine.Step();
					break;
				case "click": Engine.Click(_arg); Engine.Step(); break;
				case "focus": Engine.SetFocus(onOff(_arg)); Engine.Step(); break;
				case "net": Engine.reachability = onOff(_arg) ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; break;
				case "load":
					try{ Engine.LoadScene(_arg); }
					catch(System.Collections.Generic.KeyNotFoundException){ throw new ArgumentException("no scene " + _arg); }
					break;
				case "put":
					Transform _t = find(_w.Length > 1 ? _w[1] : "").transform;
					_t.position = new Vector3(num(_w, 2), num(_w, 3), _t.position.z);
					break;
				case "show":
					// show NAME [DEPTH]: DEPTH levels of children (all by default)
					int _depth;
					if(_w.Length > 2 && int.TryParse(_w[_w.Length - 1], out _depth))_arg = _arg.Substring(0, _arg.LastIndexOf(' ')).Trim();
					else _depth = 99;
					show(find(_arg).transform, 0, _depth);
					break;
				default: throw new ArgumentException("unknown command " + _w[0]);
			}
		}catch(ArgumentException _e){
			Engine.Print("error: " + _e.Message);
		}
	}

	static float num(string[] _w, int _i){
		float _f;
		if(_w.Length <= _i || !float.TryParse(_w[_i], NumberStyles.Float, CultureInfo.InvariantCulture, out _f))throw new ArgumentException("a number is missing in: " + string.Join(" ", _w));
		return _f;
	}
	static bool onOff(string _s){
		if(_s != "on" && _s != "off")throw new ArgumentException("say on or off");
		return _s == "on";
	}

	// By name or path; active objects first, then (unless _active) inactive ones.
	static GameObject find(string _name, bool _active = false){
		GameObject _go = _name.Length == 0 ? null : GameObject.Find(_name) ?? (_active ? null : Engine.Find(_name, true));
		if(_go == null)throw new ArgumentException(_name.Length == 0 ? "say which object" : "no " + (_active ? "active " : "") + "object " + _name);
		return _go;
	}

	// Touch down at the centre of the object's collider (its position if it has none), then one frame.
	static void press(string _name){
		GameObject _go = find(_name, true);
		Vector3 _at = _go.transform.position;
		Collider _c = _go.GetComponent<Collider>();
		Collider2D _c2 = _go.GetComponent<Collider2D>();
		if(_c != null)_at = _c.bounds.center;
		else if(_c2 != null)_at = _c2.bounds.center;
		finger = Camera.main.WorldToScreenPoint(_at);
		Engine.TouchDown(finger);
		Engine.Step();
	}

	// Drags the finger to world x, y over ten frames.
	static void move(float _x, float _y){
		Vector2 _from = finger, _to = Camera.main.WorldToScreenPoint(new Vector3(_x, _y, 0));
		for(int i = 1; i <= 10; i++){
			finger = _from + (_to - _from) * (i / 10f);
			Engine.TouchMove(finger);
			Engine.Step();
		}
	}

	// The object and its children, indented: state, world position, scale, rotation, sorting, alpha, animations, text.
	static void show(Transform _t, int _depth, int _max){
		StringBuilder _s = new StringBuilder(new string(' ', 2 * _depth + 2) + _t.name);
		if(!_t.gameObject.activeSelf)_s.Append(" (inactive)");
		if(_t.tag != "Untagged")_s.Append(" tag " + _t.tag);
		Vector3 _p = _t.position;
		_s.Append(" pos " + f(_p.x) + " " + f(_p.y) + " " + f(_p.z) + " scale " + f(_t.localScale.x) + " " + f(_t.localScale.y));
		Func<float, float> _deg = _v => _v > 180 ? _v - 360 : _v;
		float _rx = _deg(_t.eulerAngles.x), _ry = _deg(_t.eulerAngles.y), _rz = _deg(_t.eulerAngles.z);
		// Only z for a flat turn; x y z where the object is turned out of the plane (as LookAt turns it).
		if(Mathf.Abs(_rx) > .05f || Mathf.Abs(_ry) > .05f)_s.Append(" rot " + f(_rx) + " " + f(_ry) + " " + f(_rz));
		else if(Mathf.Abs(_rz) > .05f)_s.Append(" rot " + f(_rz));
		Renderer _r = _t.GetComponent<Renderer>();
		if(_r != null){
			_s.Append(" sort " + _r.sortingLayerName + "/" + _r.sortingOrder + (_r.enabled ? "" : " hidden") + " alpha " + f(_r.material.color.a));
			if(_r.material.mainTexture != null)_s.Append(" texture " + _r.material.mainTexture.width + "x" + _r.material.mainTexture.height);
		}
		Collider _c = _t.GetComponent<Collider>();
		Collider2D _c2 = _t.GetComponent<Collider2D>();
		if((_c != null && !_c.enabled) || (_c2 != null && !_c2.enabled))_s.Append(" collider off");
		SkeletonAnimation _a = _t.GetComponent<SkeletonAnimation>();
		if(_a != null){
			_s.Append(" anim [" + _a.state + "]" + (_a.timeScale == 0 || _a.state.TimeScale == 0 ? " paused" : ""));
			foreach(var _kv in _a.skeleton.Attachments)_s.Append(" " + _kv.Key + "=" + _kv.Value);
		}
		Text _text = _t.GetComponent<Text>();
		if(_text != null)_s.Append(" text \"" + _text.text + "\"");
		foreach(AudioSource _src in _t.GetComponents<AudioSource>()){
			if(_src.clip != null)_s.Append(" sound " + _src.clip.name + " vol " + f(_src.volume) + (_src.isPlaying ? " playing" : ""));
		}
		ParticleSystem _ps = _t.GetComponent<ParticleSystem>();
		if(_ps != null && _ps.isPlaying)_s.Append(" particles playing");
		Engine.output(_s.ToString());
		if(_depth < _max)foreach(Transform _child in _t)show(_child, _depth + 1, _max);
	}
	static string f(float _v){
		_v = (float)Math.Round(_v, 2);
		if(_v == 0)_v = 0;
		return _v.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
