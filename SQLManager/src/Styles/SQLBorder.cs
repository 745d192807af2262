using System;
using SQLManager.CustomizeObject;

namespace SQLManager.Styles
{
    /// <summary>
    /// One side of a border: whether it is drawn, its width in pixels and its colour
    /// </summary>
    [Serializable]
    public class SQLBorder
    {
        public SQLBorder() : this(false, 0, new SQLColor()) { }

        public SQLBorder(bool use, int size, SQLColor color)
        {
            Use = use;
            Size = size;
            Color = color;
        }

        public bool Use { get; set; }
        public int Size { get; set; }
        public SQLColor Color { get; set; }

        public string HTMLValue
        {
            get { return Use ? string.Format("{0}px solid {1}", Size, Color.HTMLValue) : "none"; }
        }
    }

    /// <summary>
    /// The four sides of a border
    /// </summary>
    [Serializable]
    public class SQLBorderSet
    {
        public SQLBorderSet() : this(new SQLBorder(), new SQLBorder(), new SQLBorder(), new SQLBorder()) { }

        public SQLBorderSet(SQLBorder top, SQLBorder bottom, SQLBorder left, SQLBorder right)
        {
            Top = top;
            Bottom = bottom;
            Left = left;
            Right = right;
        }

        public SQLBorder Top { get; set; }
        public SQLBorder Bottom { get; set; }
        public SQLBorder Left { get; set; }
        public SQLBorder Right { get; set; }

        /// <summary>
        /// The CSS declarations of the four sides
        /// </summary>
        public string HTMLValue
        {
            get { return string.Format("border-top: {0}; border-bottom: {1}; border-left: {2}; border-right: {3};", Top.HTMLValue, Bottom.HTMLValue, Left.HTMLValue, Right.HTMLValue); }
        }

        /// <summary>
        /// The same border on all four sides
        /// </summary>
        public static SQLBorderSet All(bool use, int size, SQLColor color)
        {
            return new SQLBorderSet(new SQLBorder(use, size, color), new SQLBorder(use, size, color), new SQLBorder(use, size, color), new SQLBorder(use, size, color));
        }
    }
}
