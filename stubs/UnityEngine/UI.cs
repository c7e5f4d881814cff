// Part of the plain stand-in for the Unity engine: UnityEngine.UI (Graphic, Image, Text, Selectable,
// Button, ScrollRect), UnityEngine.Events, UnityEngine.EventSystems, renderers, materials and
// Spine.Unity.SkeletonGraphic. They hold the values the game sets; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        // Persistent listeners (set in a prefab): a method by name on an object, called before the
        // runtime ones, as Unity does; Instantiate points them at the copy's objects.
        List<(Object target, string method)> persistent = new List<(Object, string)>();
        public void AddListener(UnityAction call) { if (call != null) listeners.Add(call); }
        public void Invoke()
        {
            foreach (var (t, m) in persistent.ToArray())
                if (!(t is null) && !t.destroyed) ((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), t, m))();
            foreach (var l in listeners.ToArray()) l();
        }
        internal void AddPersistentListener(Object target, string method) => persistent.Add((target, method));
        internal UnityEvent Copy(Func<Object, Object> map)
        {
            var e = (UnityEvent)MemberwiseClone();
            e.listeners = new List<UnityAction>(listeners);
            e.persistent = persistent.ConvertAll(c => (map(c.target), c.method));
            return e;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        /// <summary>
        /// This stub drops the event system argument, whereas Unity keeps it on the event data.
        /// </summary>
        public PointerEventData(EventSystem eventSystem = null) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }
}

namespace UnityEngine
{
    public class Material : Object
    {
        public Material() { }
    }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get => mat ??= new Material { nameField = "Default-Material" }; set => mat = value; }
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing is played in this stub, and isPlaying stays true until Stop, whereas in Unity it
        /// turns false by itself when a non-looping clip ends. Play without a clip leaves it false.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// This stub ignores the clip and the volume; Unity plays the clip on top of whatever the
        /// source is playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class UIBehaviour : MonoBehaviour { }

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public virtual Texture mainTexture => Texture2D.white;
        public RectTransform rectTransform => gameObject.MakeRectTransform();
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
        public override Texture mainTexture => sprite?.texture ?? (Texture)Texture2D.white;
        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        // 20 units per line of text.
        public float preferredHeight => string.IsNullOrEmpty(text) ? 0 : 20f * (text.Split('\n').Length);
    }

    public class Selectable : UIBehaviour
    {
        Image img;
        public bool interactable { get; set; } = true;
        public Image image { get => img ?? GetComponent<Image>(); set => img = value; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        public void Initialize(bool overwrite) { }
    }
}
