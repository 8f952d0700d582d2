// Stand-in for 2D Toolkit (tk2d): sprites, text, animators and UI items keep their state and draw
// nothing. tk2dUIItem is how a tap reaches the game.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    [SerializeField] string spriteName = "";
    [SerializeField] Color colorValue = Color.white;
    [SerializeField] Vector3 scaleValue = Vector3.one;
    [SerializeField] int sortingOrder;

    public string CurrentSpriteName { get { return spriteName; } }
    public void SetSprite(string name) { spriteName = name; }
    public Color color { get { return colorValue; } set { colorValue = value; } }
    public Vector3 scale { get { return scaleValue; } set { scaleValue = value; } }
    public int SortingOrder { get { return sortingOrder; } set { sortingOrder = value; } }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Vector2 clipTopRight = Vector2.one;
}

public class tk2dTiledSprite : tk2dBaseSprite
{
    public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

public class tk2dSpriteAnimationClip
{
    public string name;
    public float length = 1f;
    public bool loop;
}

/// <summary>Plays named clips; a clip that does not loop ends after its length and raises AnimationCompleted.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>The clips of the prefab; a name not listed plays a one-second clip.</summary>
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
    public bool playAutomatically;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    tk2dSpriteAnimationClip current;
    float clipTime;
    bool playing;

    public tk2dBaseSprite Sprite { get { return GetComponent<tk2dBaseSprite>(); } }

    public void Play() { Play(clips.Length > 0 ? clips[0].name : name); }
    public void Play(string clipName)
    {
        current = Array.Find(clips, c => c.name == clipName) ?? new tk2dSpriteAnimationClip { name = clipName };
        clipTime = 0f;
        playing = true;
        if (Sprite) Sprite.SetSprite(clipName);
    }

    void Start() { if (playAutomatically) Play(); }

    void Update() { UpdateAnimation(Time.deltaTime); }

    public void UpdateAnimation(float deltaTime)
    {
        if (!playing || current.loop) return;
        clipTime += deltaTime;
        if (clipTime >= current.length)
        {
            playing = false;
            if (AnimationCompleted != null) AnimationCompleted(this, current);
        }
    }
}

public struct tk2dUITouch
{
    public Vector2 position;
}

/// <summary>A button: pressed and clicked, it raises its events and sends the wired messages to its target.</summary>
public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnDownMethodName = "";
    public string SendMessageOnClickMethodName = "";
    public event Action<tk2dUIItem> OnClickUIItem;
    public tk2dUITouch Touch;

    public bool CanTap { get { return this && enabled && gameObject.activeInHierarchy; } }

    /// <summary>A tap at a screen point: press, then click. Returns false for a disabled item.</summary>
    public bool Tap(Vector2 screenPosition)
    {
        if (!CanTap) return false;
        Touch.position = screenPosition;
        Send(SendMessageOnDownMethodName);
        if (!CanTap) return true;
        if (OnClickUIItem != null) OnClickUIItem(this);
        Send(SendMessageOnClickMethodName);
        tk2dUISoundItem sound = GetComponent<tk2dUISoundItem>();
        if (sound && sound.clickButtonSound) Engine.Print("sound: " + sound.clickButtonSound.name);
        return true;
    }

    void Send(string method)
    {
        if (string.IsNullOrEmpty(method) || !sendMessageTarget) return;
        sendMessageTarget.SendMessage(method, this);
    }
}

public class tk2dUIProgressBar : MonoBehaviour
{
    public float Value;
}

public class tk2dUISoundItem : MonoBehaviour
{
    public AudioClip clickButtonSound;
}

public class tk2dCamera : MonoBehaviour
{
    public Camera camera { get { return GetComponent<Camera>(); } }
}
