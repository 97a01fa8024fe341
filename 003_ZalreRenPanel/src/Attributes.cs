/*
 * Defines Unity PropertyAttribute markers that only carry data for inspector drawers to read: a
 * label, a title with an HTML colour string, and an enum display name with an ordering. None of
 * them has any behaviour of its own.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class InspectorShow : PropertyAttribute
{
    public string label;

    public InspectorShow(string label)
    {
        this.label = label;
    }

}

public class TitleAttribute : PropertyAttribute
{
    public string title;
    public string htmlColor;

    //title 标题   htmlColor 颜色
    public TitleAttribute(string title, string htmlColor = "#FFFFFF")
    {
        this.title = title;
        this.htmlColor = htmlColor;
    }
}



[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class EnumNameAttribute : PropertyAttribute
{
    public string name;
    /// <summary>
    /// Starts as an empty array, so readers get an empty array rather than null when the
    /// one-argument constructor is used.
    /// </summary>
    public int[] order = new int[0];
    public EnumNameAttribute(string name)
    {
        this.name = name;
    }
    public EnumNameAttribute(string label, params int[] order)
    {
        this.name = label;
        this.order = order;
    }
}
