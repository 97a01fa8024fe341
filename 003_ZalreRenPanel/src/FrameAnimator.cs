using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;

/// <summary>
/// Called when a frame animation has shown its last frame; the value is always 1.
/// </summary>
public delegate void OnFrameAnimatorEnd(int value);

/// <summary>
/// Plays a sprite frame sequence on this object's Image (or SpriteRenderer), one frame every
/// FrameTime seconds. The frames are set on the prefab, or loaded by PlayActFrame. When the last
/// frame has been shown, a looping animator starts again and any other stops and calls EndCall.
/// </summary>
public class FrameAnimator : MonoBehaviour
{
    public List<Sprite> Frames = new List<Sprite>();
    public float FrameTime = 0.1f;
    public bool Loop;

    public OnFrameAnimatorEnd EndCall;

    private int _frame;
    private float _time;
    private bool _isPlaying;

    public bool IsPlaying => _isPlaying;

    /// <summary>
    /// Stops the animation and shows the first frame again; EndCall is kept.
    /// </summary>
    public void ReInit()
    {
        _isPlaying = false;
        _frame = 0;
        _time = 0;
        ShowFrame(0);
    }

    /// <summary>
    /// Plays the frames from the first one.
    /// </summary>
    public void Play()
    {
        _frame = 0;
        _time = 0;
        _isPlaying = true;
        ShowFrame(0);
    }

    /// <summary>
    /// Loads the frames path_0 ... path_(count-1) and plays them once, then calls endCall.
    /// Frames that fail to load are left out.
    /// </summary>
    public void PlayActFrame(string path, int count, OnFrameAnimatorEnd endCall)
    {
        EndCall = endCall;
        Loop = false;
        if (count <= 0)
        {
            Frames = new List<Sprite>();
            Play();
            return;
        }
        var frames = new Sprite[count];
        int loaded = 0;
        for (int i = 0; i < count; i++)
        {
            int index = i;
            ResHelper.LoadAssetAsyncSprite($"{path}_{index}", sprite =>
            {
                frames[index] = sprite;
                loaded++;
                if (loaded < count)
                    return;
                Frames = new List<Sprite>();
                foreach (var frame in frames)
                {
                    if (frame != null)
                        Frames.Add(frame);
                }
                Play();
            });
        }
    }

    void Update()
    {
        if (!_isPlaying)
            return;
        _time += Time.deltaTime;
        while (_isPlaying && FrameTime > 0 && _time >= FrameTime)
        {
            _time -= FrameTime;
            if (_frame + 1 < Frames.Count)
            {
                _frame++;
                ShowFrame(_frame);
            }
            else if (Loop && Frames.Count > 0)
            {
                _frame = 0;
                ShowFrame(0);
            }
            else
            {
                _isPlaying = false;
                EndCall?.Invoke(1);
            }
        }
    }

    private void ShowFrame(int index)
    {
        if (Frames == null || index < 0 || index >= Frames.Count)
            return;
        var image = GetComponent<Image>();
        if (image != null)
        {
            image.sprite = Frames[index];
            return;
        }
        var spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
            spriteRenderer.sprite = Frames[index];
    }
}
