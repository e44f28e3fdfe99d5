/*
 * Typed views of the strings that UserConfiguration stores: an integer such as a column width, or
 * a rectangle such as a window's bounds, written as "x,y,width,height".
 */
using System.Drawing;

namespace DentoriKun
{
    public class ValueType
    {
        private string str = "";

        public string Str
        {
            get { return str; }
            set { str = value ?? ""; }
        }

        public bool HasValue
        {
            get { return Str.Length > 0; }
        }

        public int? Int
        {
            get
            {
                int i;
                return int.TryParse(Str, out i) ? i : (int?)null;
            }
            set { Str = value.HasValue ? value.Value.ToString() : ""; }
        }

        public Rectangle? Rect
        {
            get
            {
                var parts = Str.Split(',');
                int x, y, w, h;
                if (parts.Length == 4 && int.TryParse(parts[0], out x) && int.TryParse(parts[1], out y)
                    && int.TryParse(parts[2], out w) && int.TryParse(parts[3], out h))
                {
                    return new Rectangle(x, y, w, h);
                }
                return null;
            }
            set { Str = value.HasValue ? string.Format("{0},{1},{2},{3}", value.Value.X, value.Value.Y, value.Value.Width, value.Value.Height) : ""; }
        }
    }

    /// <summary>
    /// A window's bounds, as MainForm stores them.
    /// </summary>
    public class RectObject : ValueType
    {
    }
}
