// Stand-in for the Spine runtime: a blank placeholder skeleton (slots record attachments, any animation lasts 1 s).
using System;
using System.Collections.Generic;

namespace Spine {
	// A list whose Items array is exactly Count long.
	public class ExposedList<T> {
		public T[] Items = new T[0];

		public void Add(T _item) {
			Array.Resize(ref Items, Items.Length + 1);
			Items[Items.Length - 1] = _item;
		}
	}

	public class Animation {
		public readonly string Name;
		public readonly float Duration;

		public Animation(string _name, float _duration) {
			Name = _name;
			Duration = _duration;
		}
	}

	public class SkeletonData {
		public readonly ExposedList<Animation> Animations = new ExposedList<Animation>();

		// Placeholder data: an animation asked for by name is added on first use, 1 s long.
		internal Animation animation(string _name) {
			foreach (Animation _a in Animations.Items) {
				if (_a.Name == _name) return _a;
			}
			Animation _new = new Animation(_name, 1f);
			Animations.Add(_new);
			return _new;
		}
	}

	public class Skeleton {
		public readonly SkeletonData Data;
		// Slot name -> attachment name, in the order first set.
		public readonly Dictionary<string, string> Attachments = new Dictionary<string, string>();

		public Skeleton(SkeletonData _data = null) {
			Data = _data ?? new SkeletonData();
		}

		public void SetAttachment(string _slotName, string _attachmentName) {
			if (_attachmentName == null) Attachments.Remove(_slotName);
			else Attachments[_slotName] = _attachmentName;
		}
	}

	public class Event {
	}

	public class AtlasPage {
	}
}

namespace Spine.Unity {
	// src/ names this namespace; nothing in it is used.
	internal static class SpineUnity {
	}
}
