// Stand-in for the Spine runtime (Spine.AnimationState): tracks of named animations, each entry with a queue behind it.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace Spine {
	public delegate void TrackDelegate(AnimationState state, int trackIndex);
	public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

	public class AnimationState {
		const double eps = 1e-6;

		class Entry {
			public Animation animation;
			public bool loop;
			public float delay;	// > 0: takes over once the entry before has played this long; else at the end of its pass
			public double time;	// played since it began
			public int passes;	// passes completed
			public Entry next;
		}

		enum Kind { start, end, complete, everyStart }

		struct Fired {
			public Kind kind;
			public int track;
			public int count;
			public Entry entry;
		}

		// Start: an entry begins. End: an entry is replaced or cleared (a non-looping one that reached its end is cleared).
		public event TrackDelegate Start, End;
		// Complete: a pass reached the animation's end (count 1, 2, ...). everyStart: a looping entry begins its next pass (1, 2, ...).
		public event CompleteDelegate Complete, everyStart;

		public float TimeScale { get; set; } = 1f;

		readonly SkeletonData data;
		readonly List<Entry> tracks = new List<Entry>();
		readonly Queue<Fired> pending = new Queue<Fired>();
		bool draining;
		// While a handler runs, ToString shows the entry its event is about, until the handler changes the tracks.
		Entry shown;
		int shownTrack;

		public AnimationState(SkeletonData _data) {
			data = _data;
		}

		public void SetAnimation(int _trackIndex, string _animationName, bool _loop) {
			setCurrent(_trackIndex, new Entry { animation = data.animation(_animationName), loop = _loop });
			drain();
		}

		// Queued after the last entry of the track; starts at once on an empty track.
		public void AddAnimation(int _trackIndex, string _animationName, bool _loop, float _delay) {
			Entry _e = new Entry { animation = data.animation(_animationName), loop = _loop, delay = _delay };
			Entry _last = current(_trackIndex);
			if (_last == null) {
				setCurrent(_trackIndex, _e);
				drain();
				return;
			}
			while (_last.next != null) _last = _last.next;
			_last.next = _e;
		}

		public void ClearTrack(int _trackIndex) {
			if (current(_trackIndex) == null) return;
			setCurrent(_trackIndex, null);
			drain();
		}

		public void Update(float _delta) {
			double _d = _delta * TimeScale;
			if (_d <= 0) return;
			for (int i = 0; i < tracks.Count; i++) {
				if (tracks[i] == null) continue;
				tracks[i].time += _d;
				advance(i, tracks[i]);
			}
			drain();
		}

		// Events are queued while the track changes and fired afterwards, so a handler may set or clear tracks.
		void advance(int _track, Entry _e) {
			while (tracks[_track] == _e) {
				Entry _n = _e.next;
				double _len = _e.animation.Duration;
				double _at = _n != null && _n.delay > 0 ? _n.delay : double.MaxValue;
				double _end = !_e.loop && _e.passes > 0 ? double.MaxValue : (_e.passes + 1) * _len;
				if (_e.time + eps < Math.Min(_at, _end)) return;
				if (_at <= _end) {
					_n.time = Math.Max(0, _e.time - _at);
					setCurrent(_track, _n);
					_e = _n;
					continue;
				}
				_e.passes++;
				fire(Kind.complete, _track, _e.passes);
				if (_n != null && _n.delay <= 0) {
					_n.time = Math.Max(0, _e.time - _end);
					setCurrent(_track, _n);
					_e = _n;
				} else if (_e.loop) {
					fire(Kind.everyStart, _track, _e.passes);
				} else if (_n == null) {
					setCurrent(_track, null);
				}
			}
		}

		Entry current(int _track) {
			return _track >= 0 && _track < tracks.Count ? tracks[_track] : null;
		}

		void setCurrent(int _track, Entry _e) {
			while (tracks.Count <= _track) tracks.Add(null);
			shown = null;
			if (tracks[_track] != null) fire(Kind.end, _track, 0);
			tracks[_track] = _e;
			if (_e != null) fire(Kind.start, _track, 0);
		}

		void fire(Kind _kind, int _track, int _count) {
			pending.Enqueue(new Fired { kind = _kind, track = _track, count = _count, entry = tracks[_track] });
		}

		// A throwing handler does not stop the others; the first exception is rethrown at the end.
		// everyStart is dropped when an earlier handler already replaced its entry.
		void drain() {
			if (draining) return;
			draining = true;
			Exception _error = null;
			while (pending.Count > 0) {
				Fired _f = pending.Dequeue();
				if (_f.kind == Kind.everyStart && current(_f.track) != _f.entry) continue;
				shown = _f.entry;
				shownTrack = _f.track;
				try {
					switch (_f.kind) {
						case Kind.start: if (Start != null) Start(this, _f.track); break;
						case Kind.end: if (End != null) End(this, _f.track); break;
						case Kind.complete: if (Complete != null) Complete(this, _f.track, _f.count); break;
						case Kind.everyStart: if (everyStart != null) everyStart(this, _f.track, _f.count); break;
					}
				} catch (Exception _x) {
					if (_error == null) _error = _x;
				}
				shown = null;
			}
			draining = false;
			if (_error != null) ExceptionDispatchInfo.Capture(_error).Throw();
		}

		// The animations on the tracks, e.g. "happy_l"; "<none>" when nothing plays.
		public override string ToString() {
			List<string> _names = new List<string>();
			for (int i = 0; i < tracks.Count; i++) {
				Entry _e = shown != null && i == shownTrack ? shown : tracks[i];
				if (_e != null) _names.Add(_e.animation.Name);
			}
			return _names.Count == 0 ? "<none>" : string.Join(", ", _names);
		}
	}
}
