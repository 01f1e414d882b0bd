/*
 * Holds per-paper-size page tallies. GroupDocs is a list of these entries, looked up either by
 * paper size type or by numeric size ID.
 */
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;

namespace AbacusMFPAgent
{
    public class GroupDoc
    {
        public PaperSizeType Size;
        public int SizeID;
        /// <summary>
        /// SizeX and SizeY stay at -1 until they are assigned.
        /// </summary>
        public long SizeX = -1;
        public long SizeY = -1;
        public PrintSideType PrintSide;
        public long Count;
        public long ColorCount;
    }
    public class GroupDocs : System.Collections.CollectionBase
    {
        /// <summary>
        /// Scans the list in order and returns the first entry with a matching size, or null when
        /// there is none; duplicates after the first are never reached.
        /// </summary>
        public GroupDoc this[PaperSizeType size]
        {
            get
            {
                foreach (GroupDoc gDoc in this.List)
                {
                    if (gDoc.Size == size)
                        return gDoc;
                }
                return null;
            }
        }

        /// <summary>
        /// Matches on SizeID rather than Size and, like the indexer above, returns the first match
        /// or null.
        /// </summary>
        public GroupDoc this[int size]
        {
            get
            {
                foreach (GroupDoc gDoc in List)
                {
                    if (gDoc.SizeID == size)
                        return gDoc;
                }
                return null;
            }
        }

        public int Add(GroupDoc gDoc)
        {
            return List.Add(gDoc);
        }
    }
}
