using System;

namespace ZalreRen.Models
{
    /// <summary>
    /// Editor category of a model member, such as "01基础". The leading number orders the
    /// categories.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category)
        {
            Category = category;
        }

        public string Category { get; }
    }
}
