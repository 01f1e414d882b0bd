/*
 * Describes one page by its size, plex and color, with value equality so that pages with the same
 * three values match in comparisons and hashed collections. ToString builds a sorted, comma-joined
 * label from the non-default traits plus the size.
 */
using System;
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    public class ObrefenPage
    {
        /// <summary>
        /// Plex uses 1 and 2, and Color uses 3 and 4, so the four constants never share a value. A
        /// new page defaults to simplex, mono and size "Unknown".
        /// </summary>
        public const int DUPLEX = 2;
        public const int SIMPLEX = 1;
        public const int COLOR = 3;
        public const int MONO = 4;

        public string Size { get; set; } = "Unknown";
        public int Plex { get; set; } = SIMPLEX;
        public int Color { get; set; } = MONO;

        public ObrefenPage()
        {
        }

        public ObrefenPage(string size, int color, int plex)
        {
            Color = color;
            Plex = plex;
            Size = size;
        }

        public override string ToString()
        {
            var sa = "";
            var temp = new List<string>();
            if (Color == COLOR)
                temp.Add("Color");
            if (Plex == DUPLEX)
                temp.Add("Duplex");
            temp.Add(Size);

            var sortedStringArray = temp.ToArray();
            // Array.Sort orders the labels with the default string comparer, so the size can land
            // before or after the traits. For example, a color duplex "A4" page gives
            // "A4,Color,Duplex", and a mono simplex "Letter" page gives just "Letter".
            Array.Sort(sortedStringArray);
            for (var i = 0; i < sortedStringArray.Length - 1; i++)
            {
                sa += sortedStringArray[i] + ",";
            }
            // The list always holds at least the size, so a last element exists; it is appended
            // after the loop so the label has no trailing comma.
            sa += sortedStringArray[sortedStringArray.Length - 1];

            return sa;
        }

        public bool Equals(ObrefenPage obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj.Color, Color) && Equals(obj.Plex, Plex) && Equals(obj.Size, Size);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Requires the exact type, so a subclass never equals a ObrefenPage.
            if (obj.GetType() != typeof (ObrefenPage))
                return false;
            return Equals((ObrefenPage)obj);
        }

        public override int GetHashCode()
        {
            // Size must be non-null here because its hash is taken directly. Equal pages share all
            // three values and therefore share this hash.
            return (Size.GetHashCode() * 397) ^ Plex.GetHashCode() ^ Color.GetHashCode();
        }
    }
}
