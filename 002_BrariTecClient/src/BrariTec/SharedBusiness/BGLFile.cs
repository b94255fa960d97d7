/*
 * Holds a parsed BGL header and its section list, which starts out empty.
 */
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
    public class BGLFile
    {
        public BGLHeader Header;
        public List<BGLSection> Sections;

        public BGLFile()
        {
            Sections = new List<BGLSection>();
        }
    }
}
