// Plain stand-in for the Unity engine (not Unity): the renderer, the sound device, the mixer and the
// UI stand in here; they print what they are told and keep it for a test to read back.
namespace UnityEngine {
    public class SpriteRenderer : Component {
        public int sortingOrder;
    }

    public class Animator : Behaviour {
        public Dictionary<string, bool> Bools { get; } = new Dictionary<string, bool>();
        public List<string> Triggers { get; } = new List<string>();

        /// <summary>
        /// SetBool and SetTrigger only print and record; there is no state machine here, so nothing
        /// moves between states as it would in Unity's Animator.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            if (!Bools.TryGetValue(name, out var old) || old != value)
                Debug.Log($"Animator {gameObject.transform.parent?.name}/{gameObject.name}: {name} = {value}");
            Bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            Debug.Log($"Animator {gameObject.transform.parent?.name}/{gameObject.name}: trigger {name}");
            Triggers.Add(name);
        }
    }

    public class AudioClip : Object {}

    public class AudioSource : Behaviour {
        public List<(string clip, float volume)> Played { get; } = new List<(string, float)>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Debug.Log($"Sound {clip.name} at {volumeScale}");
            Played.Add((clip.name, volumeScale));
        }
    }
}

namespace UnityEngine.Audio {
    public class AudioMixerSnapshot : Object {
        public static AudioMixerSnapshot Current { get; private set; }

        /// <summary>
        /// The snapshot becomes current at once and timeToReach is ignored; Unity blends towards it
        /// over that many seconds.
        /// </summary>
        public void TransitionTo(float timeToReach)
        {
            Debug.Log("Mixer snapshot " + name);
            Current = this;
        }
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0> {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void Invoke(T0 arg0) { foreach (var call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI {
    public class Image : Behaviour {
        float fill = 1f;

        public float fillAmount
        {
            get => fill;
            set
            {
                if (fill != value)
                    Debug.Log($"Image {name}: fill {value:F2}");
                fill = value;
            }
        }
    }

    public class Button : Behaviour {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {}

    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler {
        void OnPointerUp(PointerEventData eventData);
    }
}
