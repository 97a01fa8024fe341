using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Text with clickable parts: each registered pattern marks the parts of the text that are links
/// (by default &lt;a href=key&gt;name&lt;/a&gt;). A click hands the matched part, tags and all, to
/// the pattern's callback, which reads the key out of it.
/// </summary>
public class HyperlinkText : Text, IPointerClickHandler
{
    public const string HrefPattern = @"<a href=([^>\n\s]+)>(.*?)(</a>)";

    private class LinkEntry
    {
        public Regex Regex;
        /// <summary>
        /// Colour the link is drawn in.
        /// </summary>
        public Color Color;
        public Action<string> Callback;
    }

    private readonly List<LinkEntry> _links = new List<LinkEntry>();

    /// <summary>
    /// Makes the href links of the text clickable, shown in the text's own colour.
    /// </summary>
    public void AddOnClick(Action<string> onClick)
    {
        AddOnClick(onClick, color, HrefPattern);
    }

    /// <summary>
    /// Makes the parts that match any of the patterns clickable, shown in linkColor.
    /// </summary>
    public void AddOnClick(Action<string> onClick, Color linkColor, params string[] patterns)
    {
        if (onClick == null)
        {
            return;
        }
        if (patterns == null || patterns.Length == 0)
        {
            patterns = new[] { HrefPattern };
        }
        foreach (var pattern in patterns)
        {
            _links.Add(new LinkEntry
            {
                Regex = new Regex(pattern, RegexOptions.Singleline),
                Color = linkColor,
                Callback = onClick,
            });
        }
    }

    /// <summary>
    /// Drops every click handler.
    /// </summary>
    public void RemoveListeners()
    {
        _links.Clear();
    }

    /// <summary>
    /// There is no glyph layout to find the link under the pointer, so a click goes to the link
    /// that comes first in the text.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        LinkEntry first = null;
        Match found = null;
        foreach (var link in _links)
        {
            var match = link.Regex.Match(text);
            if (match.Success && (found == null || match.Index < found.Index))
            {
                found = match;
                first = link;
            }
        }
        first?.Callback(found.Value);
    }
}
