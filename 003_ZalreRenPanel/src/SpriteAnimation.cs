using System.Collections.Generic;
using UnityEngine;
using ZalreRen.ClientHelper;

/// <summary>
/// Plays a looping frame animation on this object's SpriteRenderer: SetKeys gives the frames by
/// sprite resource name (each loaded once) and the tint, and starts it at FrameRate frames a
/// second; Stop ends it and leaves the current frame.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class SpriteAnimation : MonoBehaviour
{
    public float FrameRate = 10f;

    readonly List<string> _keys = new List<string>();
    readonly Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();
    Color _color = Color.white;
    bool _playing;
    float _time;
    int _frame = -1;

    public bool IsPlaying => _playing;

    public void SetKeys(List<string> keys, Color color)
    {
        _keys.Clear();
        if (keys != null)
        {
            _keys.AddRange(keys);
        }
        _color = color;
        _time = 0;
        _frame = -1;
        _playing = _keys.Count > 0;
        foreach (var key in _keys)
        {
            if (_sprites.ContainsKey(key))
            {
                continue;
            }
            _sprites[key] = null;
            var k = key;
            ResHelper.LoadAssetAsyncSprite(k, sprite => { _sprites[k] = sprite; });
        }
        ShowFrame(0);
    }

    public void Stop()
    {
        _playing = false;
    }

    void Update()
    {
        if (!_playing || _keys.Count == 0 || FrameRate <= 0)
        {
            return;
        }
        _time += Time.deltaTime;
        ShowFrame((int)(_time * FrameRate) % _keys.Count);
    }

    void ShowFrame(int frame)
    {
        if (frame < 0 || frame >= _keys.Count)
        {
            return;
        }
        _sprites.TryGetValue(_keys[frame], out var sprite);
        if (frame == _frame && sprite == null)
        {
            return;
        }
        var renderer = GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            _frame = frame;
            renderer.sprite = sprite;
            renderer.color = _color;
        }
    }
}
